using UnityEngine;
namespace DoodleTool
{
// Rams the target head on; a dead target, one beyond attack range or a chase that goes on too long
// (rams do no harm) sends the car back to patrol.
public class StateAttack : CarState {
	private const float MaxAttackTime = 10;
	public CarState backToPatrol;
	private float mTime;

	public override void Enter(CarStateMachine_Mode1 stateMachine) {
		base.Enter(stateMachine);
		mTime = 0;
	}

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		mTime += Time.deltaTime;
		float range = getAttackBackMag();
		if (target == null || target.GetComponent<GameCarFightData>().life <= 0 || mTime > MaxAttackTime
				|| DoodleMath.DistanceSquare(target.position.x, target.position.z, transform.position.x, transform.position.z) > range * range) {
			stateMachine.changeState(backToPatrol);
			return;
		}
		Vector3 relative = transform.InverseTransformPoint(target.position.x, transform.position.y, target.position.z);
		mThrottleInput = 1;
		mBrakeInput = 0;
		mSteerInput = caculateProperSteerInput(relative, relative.z < 0 ? 0.01f : relative.magnitude);
		checkStuck(stateMachine);
	}
}
}
