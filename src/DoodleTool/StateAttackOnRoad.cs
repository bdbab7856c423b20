namespace DoodleTool
{
// A* to the target car, then attack it.
public class StateAttackOnRoad : BaseAStarSearchState {
	public CarState attack {
		get { return nextState; }
		set { nextState = value; }
	}

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		// a dead target is given up at once: the attack state sends the car back to patrol
		if (target == null || target.GetComponent<GameCarFightData>().life <= 0) {
			changeToNextState(stateMachine, nextState);
			return;
		}
		base.excute(stateMachine);
	}
}
}
