/*
 * Builds each scene in code when the engine asks for one: Install routes every scene load to Load,
 * and Load picks the garage, loading or arena builder by index. Each builder makes its root
 * objects inactive, adds components and fills in their fields, and turns the roots on only at the
 * end. In Unity a component added to an inactive object gets no Awake until the object is switched
 * on, so every field is already set when Awake runs. The static fields keep the built objects so
 * other code can reach them; Program, for example, lists the arena's cars through Cars.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part: builds the scenes the game asks for (engine scenes are not written) and
/// holds the player's keyboard input.
/// </summary>
public static class GameHost {

	public static GameObject loading;
	public static GameObject game;
	public static PoisonedWater water;
	public static PropUsageCondition weapon;
	public static KillDisplay killDisplay;
	public static ScreenManager garage;

	// The game's first scene holds the Android bridge and billing; both keep themselves across scenes.
	public static void Install() {
		// Assigning again on a second Install only replaces the loader with the same method.
		Engine.SceneLoader = Load;
		// The null check makes a second Install create no second bridge or billing object.
		if (BillingManager.instance == null) {
			new GameObject("AndroidUnityInteract").AddComponent<AndroidUnityInteract>();
			new GameObject("BillingManager").AddComponent<BillingManager>();
		}
	}

	/// <summary>
	/// The garage and loading indices are tested first, so they win even if one of them falls in
	/// 1..5. Any index matching no branch builds nothing.
	/// </summary>
	public static void Load(int index) {
		if (index == Scene.GarageSceneIndex) {
			BuildGarage();
		} else if (index == Scene.LoadingSceneIndex) {
			BuildLoadingScene();
		} else if (index >= 1 && index <= 5) {
			BuildArena();
		}
	}

	public static void BuildLoadingScene() {
		// The root stays inactive while SceneSwitcher gets its tip label and the s1 and s2
		// children, so its Awake already sees them.
		loading = Inactive("Loading");
		SceneSwitcher switcher = loading.AddComponent<SceneSwitcher>();
		switcher.desc = Child(loading, "Tips").AddComponent<UILabel>();
		switcher.s1 = Child(loading, "s1");
		switcher.s2 = Child(loading, "s2");
		loading.active = true;
	}

	// The main screen shown; the prop screen (its dialogs, one item a prop) hidden; the shop made on first use.
	public static void BuildGarage() {
		// The whole garage stays inactive until its last line, and ScreenManager and
		// MainUIController share one screen manager.
		GameObject root = Inactive("UIRoot");
		garage = root.AddComponent<ScreenManager>();
		root.AddComponent<MainUIController>().screenManager = garage;
		garage.mainScreen = Child(root, "Main");
		garage.mainScreen.AddComponent<DoodleScreen>();
		ShopButton(garage.mainScreen, ShopSender.ShopType.Coin, ButtonClickMsg.ButtonType.Shop_ShowTagGold);
		PlatformButton(garage.mainScreen, "MoreGames", ButtonClickMsg.ButtonType.StartMoreGame);
		PlatformButton(garage.mainScreen, "Rate", ButtonClickMsg.ButtonType.Rate);
		GameObject prop = garage.propScreen = Child(root, "Prop");
		PropScreen screen = prop.AddComponent<PropScreen>();
		PurchaseDialog purchase = Child(prop, "Purchase").AddComponent<PurchaseDialog>();
		purchase.currencyType = Child(purchase.gameObject, "Currency").AddComponent<UISprite>();
		purchase.price = Label(purchase.gameObject, "Price");
		RewardVideoDialog video = Child(prop, "Video").AddComponent<RewardVideoDialog>();
		video.rewardType = Child(video.gameObject, "Type").AddComponent<UISprite>();
		video.rewardNumber = Label(video.gameObject, "Number");
		screen.purchaseDialog = purchase.gameObject;
		screen.notEnoughGemDialog = Child(prop, "NoGem");
		screen.notEnoughCoinDialog = Child(prop, "NoCoin");
		screen.unlockLevelDialog = Child(prop, "Level");
		screen.videoReward = video.gameObject;
		// The prop screen's DoodleScreen gets the same five dialog objects as PropScreen, so its
		// reset can hide them all.
		prop.AddComponent<DoodleScreen>().dialogs = new GameObject[] { screen.purchaseDialog, screen.notEnoughGemDialog,
			screen.notEnoughCoinDialog, screen.unlockLevelDialog, screen.videoReward };
		// Makes prop items 1 to 14, and each MainSelectCar's propType equals the number in the
		// item's name ("Prop3" gets 3).
		for (int type = 1; type <= 14; type++) {
			GameObject item = Child(prop, "Prop" + type);
			MainSelectCar select = item.AddComponent<MainSelectCar>();
			select.propType = type;
			item.AddComponent<PropProperty>().mainSelectCar = select;
		}
		ShopButton(prop, ShopSender.ShopType.Gem, ButtonClickMsg.ButtonType.Shop_ShowTagGem);
		GuideController guide = Child(root, "Guide").AddComponent<GuideController>();
		guide.purchaseCarStep = Child(guide.gameObject, "Buy");
		guide.addSpeedStep = Child(guide.gameObject, "Speed");
		// Only the speed step starts hidden; the buy step keeps its default active state.
		guide.addSpeedStep.active = false;
		// The prop screen is switched off before the root is switched on, so its components wake
		// only when it is shown.
		prop.active = false;
		root.active = true;
	}

	public static void BuildArena() {
		int arena = GlobalManager.getUnitySceneIndex();
		// Starts at MaxValue, so the first height read always replaces it. The player's start is
		// always included below, even if the arena lists no car starts.
		float low = float.MaxValue;
		foreach (Vector3 p in Scene.getCarPositions(arena)) {
			low = Mathf.Min(low, p.y);
		}
		low = Mathf.Min(low, Scene.getPlayerCarPosition(arena, 1).y);

		GameObject ground = new GameObject("Ground");
		ground.layer = GlobalManager.getSceneLayer();
		// The collider is 1 unit thick and centred 1.5 below the lowest start, so its top is 1
		// below it. For a lowest start at y 3, the centre is at 1.5 and the top at 2.
		ground.transform.position = new Vector3(0, low - 1.5f, 0);
		// A 2000 by 2000 floor, so a car leaving the arena still lands on something.
		ground.AddComponent<BoxCollider>().size = new Vector3(2000, 1, 2000);

		GameObject cameras = new GameObject("Cameras");
		CarCameras carCameras = cameras.AddComponent<CarCameras>();

		GameObject names = new GameObject("Names");

		// game is assigned here, before activation; Program's wait loop ends once this line has
		// run.
		game = Inactive("Game");
		AICarsSetup setup = game.AddComponent<AICarsSetup>();
		SettingsMenu settings = game.AddComponent<SettingsMenu>();
		game.AddComponent<Mode>();
		setup.sceneWeaponGenerator = game.AddComponent<DynamicObjectGenerator>();
		game.AddComponent<ObjectThrowScene>();
		setup.settingMenu = settings;
		setup.namesParent = names;

		// The water's reach (9 units) ends just above the arena's lowest height.
		water = Inactive("PoisonedWater").AddComponent<PoisonedWater>();
		water.transform.position = new Vector3(0, Scene.LowestY[arena] - 8.5f, 0);
		water.carsSetup = setup;
		water.carCameras = carCameras;

		GameObject hud = Inactive("HUD");
		RankSetup rank = hud.AddComponent<RankSetup>();
		// One score label, wrapped in an array.
		rank.playerScore = new UILabel[] { Label(hud, "Score") };
		rank.playerRank = Label(hud, "Rank");
		rank.playerRankWord = Label(hud, "RankWord");
		rank.totalCarNumber = Label(hud, "Total");
		rank.scoreTitle = Label(hud, "ScoreTitle");
		rank.playerKill = Label(hud, "Kill");
		rank.rankBG = Child(hud, "RankBG").AddComponent<UISprite>();
		GameObject kills = Inactive("Kills");
		killDisplay = kills.AddComponent<KillDisplay>();
		// Three labels, one for each other car's kill count.
		killDisplay.otherKill = new UILabel[] { Label(kills, "Kill1"), Label(kills, "Kill2"), Label(kills, "Kill3") };
		killDisplay.blood = Child(kills, "Blood").AddComponent<UISprite>();
		killDisplay.killLogo = Child(kills, "KillLogo").AddComponent<UISprite>();
		// The blood and kill-logo sprites start hidden.
		killDisplay.blood.gameObject.active = false;
		killDisplay.killLogo.gameObject.active = false;

		// The weapon widget has its own root: in a duel RankSetup destroys the HUD's children.
		weapon = Inactive("Weapon").AddComponent<PropUsageCondition>();
		weapon.settingsMenu = settings;
		WeaponController weaponController = weapon.gameObject.AddComponent<WeaponController>();
		weaponController.icon = Child(weapon.gameObject, "Icon").AddComponent<UISprite>();
		weaponController.icon.gameObject.active = false;

		// Switch-on order: game, then water, HUD, kills and weapon, so their components wake in
		// this order.
		game.active = true;
		water.gameObject.active = true;
		hud.active = true;
		kills.active = true;
		weapon.gameObject.active = true;
	}

	/// <summary>
	/// game is null until BuildArena has run, so calling this earlier throws.
	/// </summary>
	public static List<GameObject> Cars() {
		return game.GetComponent<AICarsSetup>().getAllAICars();
	}

	/// <summary>
	/// A top-level object that starts inactive, so components added to it wait to wake.
	/// </summary>
	private static GameObject Inactive(string name) {
		GameObject go = new GameObject(name);
		go.active = false;
		return go;
	}

	/// <summary>
	/// Parented to the given object, so the child follows its parent's active state.
	/// </summary>
	private static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Each screen gets one "Shop" child that carries both the shop type and the button message
	/// type.
	/// </summary>
	private static void ShopButton(GameObject screen, ShopSender.ShopType shop, ButtonClickMsg.ButtonType button) {
		GameObject go = Child(screen, "Shop");
		go.AddComponent<ShopSender>().shopType = shop;
		go.AddComponent<UIMsgProcessor>().buttonType = button;
	}

	private static void PlatformButton(GameObject screen, string name, ButtonClickMsg.ButtonType button) {
		Child(screen, name).AddComponent<PlatformClickProcessor>().buttonType = button;
	}

	/// <summary>
	/// A named child with a label on it, the form used by every HUD and dialog text.
	/// </summary>
	private static UILabel Label(GameObject parent, string name) {
		return Child(parent, name).AddComponent<UILabel>();
	}
}
