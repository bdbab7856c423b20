using UnityEngine;
namespace DoodleTool
{
// Drives straight onto the crown's destination.
public class StateKingCupDrop : CarState {
	public KingCupInfo info;

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		driveOnto(stateMachine, info.mDestination);
	}

	protected void driveOnto(CarStateMachine_Mode1 stateMachine, Vector3 position) {
		Vector3 relative = transform.InverseTransformPoint(position.x, transform.position.y, position.z);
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
