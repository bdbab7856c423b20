/// <summary>
/// Static per-level tables indexed from level 1. getAICars returns row level-1 of AICars: its first
/// entry is the AI car count, followed by five values per car. Level 8, for example, gives 5 cars
/// and 1 + 5×5 = 26 entries. getLevelProps returns that level's list of prop types. Any level
/// outside 1 to 8 throws IndexOutOfRangeException. The arrays handed back are the tables
/// themselves, so a write to one changes later reads.
/// </summary>
public class LevelDataContainer {

	// Per level: the AI car count, then per car type, attack percent, max speed (km/h), life, weapon.
	private static readonly int[][] AICars = {
		new int[] { 4, 1, 60, 80, 80, 0, 2, 60, 80, 80, 0, 3, 60, 80, 80, 0, 4, 60, 80, 80, 0 },
		new int[] { 4, 2, 70, 90, 90, 1, 3, 70, 90, 90, 0, 5, 70, 90, 90, 2, 6, 70, 90, 90, 0 },
		new int[] { 4, 3, 80, 100, 100, 2, 5, 80, 100, 100, 1, 7, 80, 100, 100, 0, 8, 80, 100, 100, 3 },
		new int[] { 4, 6, 90, 110, 110, 1, 8, 90, 110, 110, 4, 9, 90, 110, 110, 2, 10, 90, 110, 110, 0 },
		new int[] { 4, 7, 100, 120, 120, 5, 9, 100, 120, 120, 2, 11, 100, 120, 120, 3, 12, 100, 120, 120, 1 },
		new int[] { 4, 10, 110, 130, 130, 6, 11, 110, 130, 130, 4, 12, 110, 130, 130, 2, 13, 110, 130, 130, 5 },
		new int[] { 4, 11, 120, 140, 140, 3, 12, 120, 140, 140, 6, 13, 120, 140, 140, 5, 14, 120, 140, 140, 4 },
		new int[] { 5, 9, 130, 150, 150, 2, 10, 130, 150, 150, 5, 12, 130, 150, 150, 6, 13, 130, 150, 150, 3, 14, 130, 150, 150, 4 },
	};

	private static readonly int[][] LevelProps = {
		new int[] { 1, 2 },
		new int[] { 1, 2, 3 },
		new int[] { 1, 2, 3, 4 },
		new int[] { 1, 2, 3, 4, 5 },
		new int[] { 1, 2, 3, 4, 5, 6 },
		new int[] { 1, 2, 3, 4, 5, 6 },
		new int[] { 1, 2, 3, 4, 5, 6 },
		new int[] { 1, 2, 3, 4, 5, 6 },
	};

	public static int[] getAICars(int level) {
		return AICars[level - 1];
	}

	public static int[] getLevelProps(int level) {
		return LevelProps[level - 1];
	}
}
