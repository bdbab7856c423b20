/*
 * Static car and driver lookups. It holds a height adjustment for each of 14 entries and driver
 * names by number, saves owned cars as "Car" plus the type (1 or 0), and maps display order to car
 * type.
 */
using UnityEngine;

public class CarInfos {

	public static readonly float[] CarYAdjust = {
		0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f,
		0.2f, 0.25f, 0.15f, 0.3f, 0.2f, 0.35f, 0.3f,
	};

	private static readonly string[] DriverNames = {
		"You", "Hunter", "Blaze", "Viper", "Rocco", "Duke",
	};

	private static readonly int[] DisplayOrderCarType = {
		1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14,
	};

	public static string getAICarDriverName(int driverNo) {
		// Number 0 is "You". Numbers above 5 throw.
		return DriverNames[driverNo];
	}

	public static string getPlayerDriverName() {
		return DriverNames[0];
	}

	public static void saveCar(int carType, bool own) {
		PlayerPrefs.SetInt("Car" + carType, own ? 1 : 0);
	}

	public static int TransformDisplayOrderToCarType(int order) {
		// Order counts from 1, so order 1 gives car type 1, and order 0 throws.
		return DisplayOrderCarType[order - 1];
	}
}
