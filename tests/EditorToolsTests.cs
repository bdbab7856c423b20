/*
 * Tests the editor helper components. The path generator prints its markers as Vector2 and
 * Vector2i array literals. A point marker places a cube above itself, the designer prints weapon
 * positions ordered by index while a flag is set, and the gizmo hooks draw and measure lines. Each
 * test starts with Engine.Reset, builds objects, advances with Engine.Step or Engine.DrawGizmos,
 * and checks console output captured by Log or the components' state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EditorToolsTests {

	/// <summary>
	/// Collects everything written to Console.Out while run executes; the finally block puts the
	/// previous writer back even if run throws, so later output still reaches the real console.
	/// </summary>
	private static string Log(Action run) {
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			run();
		} finally {
			Console.SetOut(old);
		}
		return log.ToString();
	}

	/// <summary>
	/// Builds one marker under parent at (x, 0, z) with the given index; pre becomes the
	/// AStarLine's prePoint, which is how the tests chain P0, P1 and P2.
	/// </summary>
	private static GameObject Marker(GameObject parent, int index, float x, float z, GameObject pre) {
		GameObject go = new GameObject("P" + index);
		go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, 0, z);
		go.AddComponent<AStarPoint>().index = index;
		go.AddComponent<AStarLine>().prePoint = pre == null ? null : pre.transform;
		return go;
	}

	[Fact]
	public void PathGeneratorBuildsTheGraphFromItsMarkersAndPrintsIt() {
		Engine.Reset();
		GameObject root = new GameObject("AStar");
		// The root stays inactive until all three markers exist, so the generator only becomes
		// active with the whole graph in place.
		root.active = false;
		AStarPathGenerator generator = root.AddComponent<AStarPathGenerator>();
		generator.all = 3;
		GameObject p0 = Marker(root, 0, 1, 2, null);
		GameObject p1 = Marker(root, 1, 3, 4, p0);
		Marker(root, 2, 5, 6, p1);
		root.active = true;
		string log = Log(() => Engine.Step());
		Assert.Contains("new Vector2[] {\nnew Vector2(1f,2f),new Vector2(3f,4f),new Vector2(5f,6f),};", log);
		// Edges print as (index, prePoint index): P1 links to 0 and P2 to 1, while P0 has no
		// predecessor, so no edge starts at 0.
		Assert.Contains("new Vector2i[] {\nnew Vector2i(1,0),new Vector2i(2,1),};", log);
		Assert.DoesNotContain("new Vector2i(0,", log);
		// The second step prints nothing, so the graph is printed only once.
		Assert.Equal("", Log(() => Engine.Step()));
	}

	[Fact]
	public void PointPutsACubeThreeUnitsAboveItself() {
		Engine.Reset();
		GameObject point = new GameObject("Point");
		point.transform.position = new Vector3(10, 1, 10);
		point.AddComponent<AStarPoint>();
		RaycastHit hit;
		Assert.False(Physics.Raycast(new Vector3(10, 20, 10), Vector3.down, out hit, 100, 1));
		Engine.Step();
		Assert.True(Physics.Raycast(new Vector3(10, 20, 10), Vector3.down, out hit, 100, 1));
		// The marker sits at y=1, and the ray cast down from y=20 on layer mask 1 first hits the
		// cube at 4.5.
		Assert.Equal(4.5f, hit.point.y, 3);
	}

	[Fact]
	public void DesignerLogsItsMarkersInIndexOrderWhileAFlagIsSet() {
		Engine.Reset();
		GameObject root = new GameObject("Designer");
		root.active = false;
		SceneObjectDesigner designer = root.AddComponent<SceneObjectDesigner>();
		TreasureGizmos second = new GameObject("W2").AddComponent<TreasureGizmos>();
		second.index = 2;
		second.transform.position = new Vector3(4, 5, 6);
		TreasureGizmos first = new GameObject("W1").AddComponent<TreasureGizmos>();
		first.index = 1;
		first.transform.position = new Vector3(1, 2, 3);
		designer.weaponGizmozs = new TreasureGizmos[] { second, first };
		designer.kingCupGizmos = new TreasureGizmos[0];
		root.active = true;
		Assert.Equal("", Log(() => Engine.Step()));
		designer.pringWeapons = true;
		string log = Log(() => Engine.Step());
		// The array was given as W2 then W1, yet W1's position prints first, so the output follows
		// index rather than array order.
		Assert.Contains("new Vector3(1f,2f,3f),new Vector3(4f,5f,6f),", log);
		Assert.DoesNotContain("printKingCup", log);
	}

	[Fact]
	public void MarkersDrawWhenTheEditorAsksAndTheLineMeasuresItsLength() {
		Engine.Reset();
		GameObject root = new GameObject("AStar");
		GameObject p0 = Marker(root, 0, 0, 0, null);
		GameObject p1 = Marker(root, 1, 3, 4, p0);
		p1.AddComponent<DrawAStarPath>();
		AStarLine line = p1.GetComponent<AStarLine>();
		Engine.Step();
		// Stepping alone leaves distance at 0; the gizmo pass computes it, and (0,0,0) to (3,0,4)
		// gives sqrt(9+16) = 5.
		Assert.Equal(0f, line.distance);
		Engine.DrawGizmos();
		Assert.Equal(5f, line.distance, 4);
		Assert.Equal(Color.red, Gizmos.color);
		// After a TreasureGizmos with sColor white is added, the same pass ends with Gizmos.color
		// white instead of red.
		new GameObject("T").AddComponent<TreasureGizmos>().sColor = Color.white;
		Engine.DrawGizmos();
		Assert.Equal(Color.white, Gizmos.color);
	}
}
