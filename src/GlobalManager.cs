/*
 * Keeps the game's shared state in static members. Session choices (mode, level, scene, player car
 * type, guide flags) live in fields that start over on each launch. Coins, gems, prop unlocks and
 * player level are read from and written to PlayerPrefs. Spending goes through addCoin and addGem
 * with negative amounts, which PersistenceHelper passes in, and nothing reaches disk until an
 * explicit Flush. VideoAdCompleted ties these together: it grants the reward chosen in
 * RewardVideo, flushes, and broadcasts the new balance.
 */
using UnityEngine;

public class GlobalManager {

	private static int mModeIndex = 0;
	private static int mLevelNo = 1;
	private static int mUnitySceneIndex = 0;
	private static int mPlayerCarType = 1;
	private static bool mGuideFirstGame = false;
	private static bool mGuideInGame = false;
	private static bool mGuideKingCup = false;
	private static bool mGuidePurchaseCar = false;

	public static int getModeIndex() { return mModeIndex; }
	public static void setModeIndex(int modeIndex) { mModeIndex = modeIndex; }

	public static int getLevelNo() { return mLevelNo; }
	public static void setLevelNo(int levelNo) { mLevelNo = levelNo; }

	public static int getUnitySceneIndex() { return mUnitySceneIndex; }
	public static void setUnitySceneIndex(int sceneIndex) { mUnitySceneIndex = sceneIndex; }

	public static void setPlayerCarType(int carType) { mPlayerCarType = carType; }

	/// <summary>
	/// Builds a fresh CarBasicProperties on each call and fills in only carType, taken from the
	/// last setPlayerCarType.
	/// </summary>
	public static CarBasicProperties getPlayerCarSetupProperties() {
		CarBasicProperties properties = new CarBasicProperties();
		properties.carType = mPlayerCarType;
		return properties;
	}

	/// <summary>
	/// Entry 0 of the level's row is its AI car count, so level 8 gives 5. A level outside 1 to 8
	/// throws in LevelDataContainer.
	/// </summary>
	public static int getMaxAICarNumber() {
		return LevelDataContainer.getAICars(mLevelNo)[0];
	}

	// The host is no small-screen device.
	public static bool isSmallScreenDevice() { return false; }

	/// <summary>
	/// Fixed layer numbers shared by the arena code.
	/// </summary>
	public static int getSceneLayer() { return 8; }
	public static int getWallLayer() { return 9; }

	public static bool GetGuideFirstGameState() { return mGuideFirstGame; }
	public static void SetGuideFirstGameState(bool state) { mGuideFirstGame = state; }
	public static bool GetGuideInGame() { return mGuideInGame; }
	public static void SetGuideInGame(bool state) { mGuideInGame = state; }
	public static bool GetGuideKingCup() { return mGuideKingCup; }
	public static void SetGuideKingCup(bool state) { mGuideKingCup = state; }
	public static bool GetGuidePurchaseCarState() { return mGuidePurchaseCar; }
	public static void SetGuidePurchaseCarState(bool state) { mGuidePurchaseCar = state; }

	/// <summary>
	/// A negative amount spends, and nothing here stops the balance from going below zero. Callers
	/// such as PropCoinPurchase.OnClick compare the balance first.
	/// </summary>
	public static int getCoin() { return PlayerPrefs.GetInt("Coin", 0); }
	public static void addCoin(int coin) { PlayerPrefs.SetInt("Coin", getCoin() + coin); }

	public static int getGem() { return PlayerPrefs.GetInt("Gem", 0); }
	public static void addGem(int gem) { PlayerPrefs.SetInt("Gem", getGem() + gem); }

	/// <summary>
	/// A prop counts as unlocked only when its key, for example "Prop3", holds 1.
	/// </summary>
	public static bool getPropState(int propType) { return PlayerPrefs.GetInt("Prop" + propType, 0) == 1; }
	public static void savePropState(int propType, bool unlock) { PlayerPrefs.SetInt("Prop" + propType, unlock ? 1 : 0); }

	/// <summary>
	/// Falls back to 1 when no level is saved.
	/// </summary>
	public static int getPlayerLevel() { return PlayerPrefs.GetInt("PlayerLevel", 1); }

	/// <summary>
	/// rewardType 1 adds 2 gems and sends message 12 with the gem balance. rewardType 2 adds 200
	/// coins and sends message 11 with the coin balance. Any other value returns before saving or
	/// sending.
	/// </summary>
	public static void VideoAdCompleted() {
		Message msg = new Message();
		if (RewardVideo.rewardType == 1) {
			addGem(2);
			msg.what = 12;
			msg.value1 = getGem();
		} else if (RewardVideo.rewardType == 2) {
			addCoin(200);
			msg.what = 11;
			msg.value1 = getCoin();
		} else {
			return;
		}
		// Saved before the broadcast, so listeners that show the balance show a value already on
		// disk.
		PersistenceHelper.Flush();
		MessageControllCentercs.getInstance().sendMessage(msg);
	}
}
