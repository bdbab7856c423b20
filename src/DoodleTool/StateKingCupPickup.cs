using UnityEngine;
namespace DoodleTool
{
// Drives straight onto the crown; a crown carried by another car rides on it, so this rams the holder.
// A crown moved far away is reached over A* again; with no crown the car goes back to patrol.
public class StateKingCupPickup : CarState {
	public CarState kingCupOnRoad;
	public CarState backToPatrol;

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		if (target == null || !KingCup.KingCupExits) {
			stateMachine.changeState(backToPatrol);
			return;
		}
		Vector3 position = target.position;
		Vector3 relative = transform.InverseTransformPoint(position.x, transform.position.y, position.z);
		if (relative.sqrMagnitude > 4 * getAttackSqrMag()) {
			stateMachine.changeState(kingCupOnRoad);
			return;
		}
		mThrottleInput = 1;
		mBrakeInput = 0;
		// just passed it: it drives on first to get room to turn back
		float magnitude = relative.magnitude;
		mSteerInput = magnitude < 6 && relative.z < 0 ? 0 : caculateProperSteerInput(relative, relative.z < 0 ? 0.01f : magnitude);
		if (checkStuck(stateMachine)) {
			return;
		}
		if (magnitude < 20 && slowDown(30 * 30)) {
			mThrottleInput = 0;
			mBrakeInput = 1;
		}
	}
}
}
