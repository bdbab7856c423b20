using UnityEngine;
namespace DoodleTool
{
// A* to the crown's trigger, then drive onto it.
public class StateKingCupOnRoad : BaseAStarSearchState {
	public CarState kingCupPickup {
		get { return nextState; }
		set { nextState = value; }
	}

	// No crown yet: the car is there at once and the pickup state sends it back to patrol.
	public override Vector3 getTargetPositon() {
		return target != null ? target.position : transform.position;
	}
}
}
