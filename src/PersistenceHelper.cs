/*
 * Thin PlayerPrefs helpers. costCoin and costGem subtract through GlobalManager's add methods, and
 * Flush saves pending writes, so callers change values first and flush afterwards.
 * GetFirstMoreGame, which defaults to true, and SetFirstModeGame share the key "FirstMoreGame".
 */
using UnityEngine;

public class PersistenceHelper {

	public static void costCoin(int coin) {
		GlobalManager.addCoin(-coin);
	}

	public static void costGem(int gem) {
		GlobalManager.addGem(-gem);
	}

	public static void Flush() {
		PlayerPrefs.Save();
	}

	public static void SavePropType(int propType) {
		PlayerPrefs.SetInt("PropType", propType);
	}

	public static void SaveLimitedTimeOfferState(bool show) {
		PlayerPrefs.SetInt("LimitedTimeOffer", show ? 1 : 0);
	}

	public static bool GetFirstMoreGame() {
		return PlayerPrefs.GetInt("FirstMoreGame", 1) == 1;
	}

	public static void SetFirstModeGame(bool first) {
		PlayerPrefs.SetInt("FirstMoreGame", first ? 1 : 0);
	}
}
