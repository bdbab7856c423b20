/// <summary>
/// Editor gizmo that, whenever gizmos are drawn and prePoint is set, draws a red line from prePoint
/// to this object and stores their distance in distance.
/// </summary>
public class AStarLine : UnityEngine.MonoBehaviour {

	public UnityEngine.Transform prePoint;
	public float distance;

	void OnDrawGizmos() {
		if (prePoint != null) {
			UnityEngine.Gizmos.color = UnityEngine.Color.red;
			UnityEngine.Gizmos.DrawLine(prePoint.position, transform.position);
			distance = (prePoint.position - transform.position).magnitude;
		}
	}
}
