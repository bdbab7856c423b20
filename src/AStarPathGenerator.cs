/// <summary>
/// Builds a path graph for AI cars from the AStarLine children of this object. Awake creates one
/// DoodleTool.AStar sized to all, and setCarAStarPath hands that same instance to a car controller.
/// On the first Update only, save runs once. For each AStarLine with a prePoint, it reads the
/// AStarPoint index on both ends and stores both x/z positions in an array of length all. It
/// records the pair as an edge and registers it with the AStar together with the positions. It then
/// sets the start and end indices and logs the points and edges as C# array source text. Every
/// AStarPoint index must be below all, and slots that no line touches keep a zero position.
/// </summary>
public class AStarPathGenerator : UnityEngine.MonoBehaviour {
	public int all = 17;

	public int startIndex;
	public int endIndex;
	
	private bool first = true;
	
	private DoodleTool.AStar aStar;

	void Awake() {
		aStar = new DoodleTool.AStar(all);
	}
	void Start () {
	
	}

	public void setCarAStarPath(AICarController controller) {
		controller.setAStar(aStar);
	}
	
	void Update () {
		if (first) { 
			save();
			first = false;
		}
	}

	private void print(UnityEngine.Vector2[] allPointPosition, System.Collections.Generic.List<DoodleTool.Vector2i> allEdge) {
		string positionStr = "public readonly Vector2[] AStarPathPoints = new Vector2[] {\n";
		foreach(UnityEngine.Vector2 point in allPointPosition) {
			positionStr += "new Vector2(" + point.x + "f," + point.y + "f),";
		}
		positionStr += "};";

		string edgeStr = "public readonly Vector2i[] AStarPathEdges = new Vector2i[] {\n";
		foreach(DoodleTool.Vector2i point in allEdge) {
			edgeStr += "new Vector2i(" + point.x +"," + point.y +"),";
		}
		edgeStr += "};";

		UnityEngine.Debug.Log(positionStr);
		UnityEngine.Debug.Log(edgeStr);
	}

	public void save() {
		AStarLine[] aStarPaths = transform.GetComponentsInChildren<AStarLine>();
		UnityEngine.Vector2[] allPointPosition = new UnityEngine.Vector2[all];
		System.Collections.Generic.List<DoodleTool.Vector2i> allEdge = new System.Collections.Generic.List<DoodleTool.Vector2i>();

		foreach (AStarLine line in aStarPaths) {
			if (line.prePoint == null) {
				continue;
			}
			UnityEngine.Transform t = line.transform;
			AStarPoint point = t.GetComponent<AStarPoint>();
			UnityEngine.Transform prePoint = line.prePoint;
			allPointPosition[point.index] = new UnityEngine.Vector2(t.position.x, t.position.z);
			allPointPosition[prePoint.GetComponent<AStarPoint>().index] = new UnityEngine.Vector2(prePoint.position.x, prePoint.position.z);
			allEdge.Add(new DoodleTool.Vector2i(point.index, prePoint.GetComponent<AStarPoint>().index));
			aStar.addEdge(point.index, t.position.x, t.position.z, prePoint.GetComponent<AStarPoint>().index, prePoint.position.x, prePoint.position.z);
		}
		aStar.setEndPointIndx(endIndex);
		aStar.setStartPointIndex(startIndex);
		print(allPointPosition, allEdge);
	}
}
