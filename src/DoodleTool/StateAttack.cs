using UnityEngine;
namespace DoodleTool
{
// Rams the target head on; a dead target or one beyond attack range ends the attack.
public class StateAttack : CarState {
	public CarState backToPatrol;

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		if (target == null || target.GetComponent<GameCarFightData>().life <= 0) {
			stateMachine.changeState(backToPatrol);
			return;
		}
		Vector3 position = target.position;
		float range = getAttackBackMag();
		if (DoodleMath.DistanceSquare(position.x, position.z, transform.position.x, transform.position.z) > range * range) {
			stateMachine.changeState(backToPatrol);
			return;
		}
		Vector3 relative = transform.InverseTransformPoint(position.x, transform.position.y, position.z);
		mThrottleInput = 1;
		mBrakeInput = 0;
		mSteerInput = caculateProperSteerInput(relative, relative.z < 0 ? 0.01f : relative.magnitude);
		checkStuck(stateMachine);
	}
}
}
