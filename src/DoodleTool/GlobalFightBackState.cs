using UnityEngine;
namespace DoodleTool
{
// Hit: attacks the attacker while its own life is over 50, else breaks off.
public class GlobalFightBackState : CarState {
	public CarState stateBackToPatrol;
	public CarState stateAttack;

	public override bool onMessage(CarStateMachine_Mode1 stateMachine, Telegram telegram) {
		GameObject attacker = telegram.extraInfo as GameObject;
		if (telegram.msg != MessageType.BeAttacked || attacker == null) {
			return false;
		}
		if (transform.GetComponent<GameCarFightData>().life > 50) {
			stateAttack.target = attacker.transform;
			stateMachine.changeState(stateAttack);
		} else {
			retreat();
		}
		return true;
	}
}
}
