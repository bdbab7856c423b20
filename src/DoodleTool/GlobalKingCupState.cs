namespace DoodleTool
{
// Crown mode: a new or dropped crown sends the car after it (a carried crown rides on its holder, so
// the others keep after the holder); the crown taken by this car sends it to the destination.
public class GlobalKingCupState : CarState {
	public CarState stateBackToPatrol;
	public CarState stateAttack;
	public StateKingCupDestination kingCupDestination;
	public StateKingCupOnRoad kingCupOnRoad;

	public override bool onMessage(CarStateMachine_Mode1 stateMachine, Telegram telegram) {
		if (telegram.msg == MessageType.BeAttacked) {
			return false;
		}
		if (telegram.msg == MessageType.KingCup_Generation) {
			kingCupOnRoad.target = ((KingCup)telegram.extraInfo).trigger.transform;
			stateMachine.changeState(kingCupOnRoad);
		} else {
			kingCupDestination.info = kingCupDestination.stateKingCupDrop.info = (KingCupInfo)telegram.extraInfo;
			stateMachine.changeState(kingCupDestination);
		}
		return true;
	}
}
}
