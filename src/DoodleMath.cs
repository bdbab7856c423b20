// Plane distances, angles and random numbers for the AI, the crown and the pickups.
public static class DoodleMath {
	public static float DistanceSquare(float x1, float y1, float x2, float y2) {
		float dx = x2 - x1;
		float dy = y2 - y1;
		return dx * dx + dy * dy;
	}

	public static float ManhattanDistance(float x1, float y1, float x2, float y2) {
		return System.Math.Abs(x2 - x1) + System.Math.Abs(y2 - y1);
	}

	// Degrees between the two plane vectors, 0..180 (0 when either has no length).
	public static float angle(float fx, float fy, float tx, float ty) {
		double m = System.Math.Sqrt((double)(fx * fx + fy * fy) * (tx * tx + ty * ty));
		if (m == 0) {
			return 0;
		}
		return (float)(System.Math.Acos(System.Math.Clamp((fx * tx + fy * ty) / m, -1, 1)) * 180 / System.Math.PI);
	}

	// An int from min up to max, max excluded.
	public static int random(int min, int max) {
		return UnityEngine.Random.Range(min, max);
	}
}
