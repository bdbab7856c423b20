using UnityEngine;
using System.Collections.Generic;
using DoodleTool;

// AI driving data of the five arenas, built from each arena's own points in Scene: one patrol loop
// that every car drives, the turn angle at each of its points, and the A* graph over the same points.
public static class AIPathInfo {
	// Per arena, the loop as indices into its car starts, then its weapon points, then its crown points
	// (points closer than 15 to one already taken left out, the order the shortest tour found).
	private static readonly int[][] Loops = new int[][] {
		new int[] {0, 11, 3, 20, 15, 2, 1, 9, 18, 10, 4, 8, 21},
		new int[] {0, 5, 11, 8, 17, 14},
		new int[] {0, 10, 1, 7, 3, 6, 9, 4, 2, 8},
		new int[] {0, 5, 7, 9, 8, 11, 14},
		new int[] {0, 4, 1, 12, 11, 16, 23, 9, 14, 10, 21, 8, 19, 5, 17, 2, 13, 20, 3},
	};

	public static readonly Vector3[][][] scenePatrol = new Vector3[5][][];
	public static readonly float[][][] sceneAngle = new float[5][][];
	public static readonly Vector2[][] sceneAStarPath = new Vector2[5][];
	public static readonly Vector2i[][] sceneAStarEdge = new Vector2i[5][];

	static AIPathInfo() {
		for (int scene = 0; scene != 5; scene++) {
			List<Vector3> all = new List<Vector3>(Scene.getCarPositions(scene));
			all.AddRange(Scene.getWeaponPosition(scene));
			all.AddRange(Scene.getKingCupPosition(scene));
			int n = Loops[scene].Length;
			Vector3[] loop = new Vector3[n];
			float[] angles = new float[n];
			Vector2[] points = new Vector2[n];
			List<Vector2i> edges = new List<Vector2i>();
			for (int i = 0; i != n; i++) {
				loop[i] = all[Loops[scene][i]];
				points[i] = new Vector2(loop[i].x, loop[i].z);
				edges.Add(new Vector2i(i, (i + 1) % n));
				// a few chords across the loop
				if (i % 3 == 0 && i < n / 2) {
					edges.Add(new Vector2i(i, i + n / 2));
				}
			}
			for (int i = 0; i != n; i++) {
				Vector3 from = loop[i] - loop[(i + n - 1) % n];
				Vector3 to = loop[(i + 1) % n] - loop[i];
				angles[i] = DoodleMath.angle(from.x, from.z, to.x, to.z);
			}
			scenePatrol[scene] = new Vector3[][] {loop, loop, loop, loop, loop};
			sceneAngle[scene] = new float[][] {angles, angles, angles, angles, angles};
			sceneAStarPath[scene] = points;
			sceneAStarEdge[scene] = edges.ToArray();
		}
	}
}
