using UnityEngine;
namespace DoodleTool
{
// Drives straight onto the crown's destination.
public class StateKingCupDrop : CarState {
	public KingCupInfo info;

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		Vector3 destination = info.mDestination;
		Vector3 relative = transform.InverseTransformPoint(destination.x, transform.position.y, destination.z);
		mThrottleInput = 1;
		mBrakeInput = 0;
		mSteerInput = caculateProperSteerInput(relative, relative.z < 0 ? 0.01f : relative.magnitude);
		checkStuck(stateMachine);
	}
}
}
