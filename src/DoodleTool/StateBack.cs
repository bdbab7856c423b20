using UnityEngine;
namespace DoodleTool
{
// Stuck: reverses for a second, steering the other way from the state it left, then goes back to that state.
public class StateBack : CarState {
	private const float BackTime = 1;
	public CarState backToPatrol;
	private float mTimer;

	public override void Enter(CarStateMachine_Mode1 stateMachine) {
		base.Enter(stateMachine);
		mTimer = 0;
		mThrottleInput = 0;
		mBrakeInput = 1;
		mSteerInput = preState != null && preState.mSteerInput > 0 ? -1 : 1;
	}

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		mTimer += Time.deltaTime;
		if (mTimer >= BackTime) {
			stateMachine.changeState(preState != null ? preState : backToPatrol);
			return;
		}
		checkStuck(stateMachine);
	}
}
}
