using UnityEngine;
namespace DoodleTool
{
// Carries the crown over A* to its destination, then drops it there.
public class StateKingCupDestination : BaseAStarSearchState {
	public KingCupInfo info;

	public StateKingCupDrop stateKingCupDrop {
		get { return (StateKingCupDrop)nextState; }
		set { nextState = value; }
	}

	public override Vector3 getTargetPositon() {
		return info.mDestination;
	}
}
}
