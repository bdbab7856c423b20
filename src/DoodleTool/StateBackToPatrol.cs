using UnityEngine;
namespace DoodleTool
{
// A* to the patrol point nearest the car, then patrol.
public class StateBackToPatrol : BaseAStarSearchState {
	public Vector3[] path;

	public override Vector3 getTargetPositon() {
		return path[StatePatrol.nearestPoint(path, transform.position)];
	}
}
}
