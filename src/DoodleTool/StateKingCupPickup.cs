using UnityEngine;
namespace DoodleTool
{
// Drives straight onto the crown; a crown carried by another car rides on it, so this rams the holder.
// A crown moved far away is reached over A* again; with no crown the car goes back to patrol.
public class StateKingCupPickup : StateKingCupDrop {
	public CarState kingCupOnRoad;
	public CarState backToPatrol;

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		if (target == null || !KingCup.KingCupExits) {
			stateMachine.changeState(backToPatrol);
			return;
		}
		Vector3 position = target.position;
		if (transform.InverseTransformPoint(position.x, transform.position.y, position.z).sqrMagnitude > 4 * getAttackSqrMag()) {
			stateMachine.changeState(kingCupOnRoad);
			return;
		}
		driveOnto(stateMachine, position);
	}
}
}
