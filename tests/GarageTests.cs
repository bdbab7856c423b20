/*
 * Drives the garage UI end to end and checks the results in saved prefs, GlobalManager balances,
 * recorded messages and the Android calls logged in AndroidJavaObject.Calls. Several tests open
 * the prop screen through Garage. They then act by sending OnClick to objects found by path or by
 * calling billing callbacks directly, and step the engine when a reaction needs a frame. Every
 * test runs Clean right after Engine.Reset, so prefs, guide flags and debug mode start the same.
 * Every test ends by asserting that Engine.Exceptions is empty.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GarageTests {

	/// <summary>
	/// Records each handled Message as "what:value1". Tests create it just before the action and
	/// call remove() right after, so got holds only what that action sent.
	/// </summary>
	class Recorder : MessageHandler {
		public List<string> got = new List<string>();
		public override void handleMessage(Message msg) { got.Add(msg.what + ":" + msg.value1); }
	}

	/// <summary>
	/// Puts every value the assertions read back to a known start: all prefs, both guide flags and
	/// the Android debug switch.
	/// </summary>
	static void Clean() {
		PlayerPrefs.DeleteAll();
		GlobalManager.SetGuideFirstGameState(false);
		GlobalManager.SetGuidePurchaseCarState(false);
		AndroidUnityInteract.isDebugMode = false;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Escape is the back key these screens react to; the step lets handlers see the press.
	/// </summary>
	static void Press(KeyCode key = KeyCode.Escape) {
		Input.PressKey(key);
		Engine.Step();
	}

	/// <summary>
	/// Looks up a slash-separated child path and returns null when it is missing, so tests can also
	/// assert that an object is gone.
	/// </summary>
	static GameObject Find(Component c, string path) {
		Transform t = c.transform.Find(path);
		return t == null ? null : t.gameObject;
	}

	// The host's garage with the prop screen opened.
	static ScreenManager Garage() {
		GameHost.BuildGarage();
		// One step after building and one after showing the prop screen, so its widgets exist
		// before a test reads them.
		Engine.Step();
		GameHost.garage.showPropScreen();
		Engine.Step();
		return GameHost.garage;
	}

	static PropScreen Screen(ScreenManager sm) { return sm.propScreen.GetComponent<PropScreen>(); }

	[Fact]
	public void ScreensShowOneAtATimeAndTheBackKeyWalksBack() {
		Engine.Reset();
		Clean();
		GameHost.Install();
		SceneSwitcher.SwitchToGarage();
		// Running 0.1 s gives the scene switch time to bring up the garage.
		Engine.Run(0.1f);
		ScreenManager sm = GameHost.garage;
		Assert.True(sm.mainScreen.active);
		Assert.False(sm.propScreen.active);
		Find(sm, "Main/Shop").SendMessage("OnClick");
		Engine.Step();
		Assert.False(sm.mainScreen.active);
		// The shop opened from the main screen shows its coin tab.
		Assert.True(Find(sm.shopScreen.transform, "CoinTag").active);
		Press();
		Assert.False(sm.shopScreen.active);
		Assert.True(sm.mainScreen.active);
		sm.showPropScreen();
		Engine.Step();
		PropScreen ps = Screen(sm);
		Assert.False(sm.mainScreen.active);
		Assert.False(ps.purchaseDialog.active || ps.notEnoughCoinDialog.active || ps.videoReward.active);
		ps.notEnoughCoinDialog.SetActiveRecursively(true);
		GlobalManager.SetGuidePurchaseCarState(true);
		// While the purchase-car guide flag is set, back leaves the not-enough dialog open; once
		// the flag is cleared, back closes it and stays on the prop screen.
		Press();
		Assert.True(ps.notEnoughCoinDialog.active);
		GlobalManager.SetGuidePurchaseCarState(false);
		Press();
		Assert.False(ps.notEnoughCoinDialog.active);
		Assert.True(ps.gameObject.active);

		Find(ps, "Shop").SendMessage("OnClick");
		Engine.Step();
		Assert.False(ps.gameObject.active);
		// The shop opened from the prop screen starts on the gem tab instead.
		Assert.True(Find(sm.shopScreen.transform, "GemTag").active);
		Assert.False(Find(sm.shopScreen.transform, "CoinTag").active);
		Find(sm.shopScreen.transform, "CoinTab").SendMessage("OnClick");
		// A tab switches on click, with no step needed.
		Assert.True(Find(sm.shopScreen.transform, "CoinTag").active);
		// Back returns to whichever screen opened the shop, here the prop screen, and back again
		// returns to main.
		Press();
		Assert.False(sm.shopScreen.active);
		Assert.True(ps.gameObject.active);
		Press();
		Assert.True(sm.mainScreen.active);
		Assert.False(ps.gameObject.active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TheFirstScenesBridgeAndBillingServeTheGarage() {
		Engine.Reset();
		Clean();
		GlobalManager.addCoin(1000);
		GameHost.Install();
		SceneSwitcher.SwitchToGarage();
		Engine.Run(0.1f);
		BillingManager billing = BillingManager.instance;
		Assert.True(billing);
		// The first scene creates the billing instance, and its first call to the Android side
		// starts billing.
		Assert.Equal("internalStartBilling()", AndroidJavaObject.Calls[0]);
		ScreenManager sm = GameHost.garage;
		AndroidJavaObject.Calls.Clear();
		Find(sm, "Main/MoreGames").SendMessage("OnClick");
		Find(sm, "Main/Rate").SendMessage("OnClick");
		// MoreGames sends one analytics call before internalMoreGames; Rate sends only
		// internalDirectToMarket.
		Assert.Equal(new[] { "internalFlurryButton([25, 1])", "internalMoreGames()", "internalDirectToMarket()" }, AndroidJavaObject.Calls);
		sm.showPropScreen();
		Engine.Step();
		PropScreen ps = Screen(sm);
		AndroidJavaObject.Calls.Clear();
		Find(ps, "Prop1/PropBuyNowCoin(Clone)/Button").SendMessage("OnClick");
		ps.purchaseDialog.SendMessage("OnClick");
		billing.callBilling(1);
		// callBilling(1) only sends purchase(1) to the store; gems stay at 0 until
		// onPurcaseSuccess reports the sale.
		Assert.Equal(new[] { "internalFlurryButton([14, 1])", "purchase(1)" }, AndroidJavaObject.Calls);
		Assert.Equal(0, GlobalManager.getGem());
		SceneSwitcher.SwitchToGarage();
		Engine.Run(0.1f);
		// Loading the garage again keeps the same living instance instead of making a second one.
		Assert.Same(billing, BillingManager.instance);
		Assert.True(billing);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BuyingAPropWithCoinsSpendsSavesAnnouncesAndRefreshes() {
		Engine.Reset();
		Clean();
		GlobalManager.addCoin(1000);
		ScreenManager sm = Garage();
		PropScreen ps = Screen(sm);
		GameObject widget = Find(ps, "Prop2/PropBuyNowCoin(Clone)");
		// Prop2 costs 800, and its name label is hidden while the buy widget shows.
		Assert.Equal("800", Find(widget.transform, "Price").GetComponent<UILabel>().text);
		Assert.False(Find(ps, "Prop2/PropName(Clone)").active);
		Recorder rec = new Recorder();
		Find(widget.transform, "Button").SendMessage("OnClick");
		Assert.True(ps.purchaseDialog.active);
		Assert.Equal("800", ps.purchaseDialog.GetComponent<PurchaseDialog>().price.text);
		ps.purchaseDialog.SendMessage("OnClick");
		rec.remove();
		// 1000 - 800 leaves 200 coins, and the bought prop is saved under PropType.
		Assert.Equal(200, GlobalManager.getCoin());
		Assert.True(GlobalManager.getPropState(2));
		Assert.Equal(2, PlayerPrefs.GetInt("PropType"));
		// Message 11 carries the new balance 200, then message 16 carries the bought prop 2.
		Assert.Equal(new[] { "11:200", "16:2" }, rec.got);
		Assert.False(ps.purchaseDialog.active);
		// The buy widget hides once the prop is owned.
		Assert.False(widget.active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BuyingACarInTheGuideSavesItAndMovesTheGuideOn() {
		Engine.Reset();
		Clean();
		GlobalManager.addCoin(3000);
		GlobalManager.SetGuidePurchaseCarState(true);
		ScreenManager sm = Garage();
		PropScreen ps = Screen(sm);
		GuideController guide = Find(sm, "Guide").GetComponent<GuideController>();
		// Car index 2 is saved under the key Car3, one above the index.
		MainUIController.Start_CarIndex = 2;
		ps.purchaseDialog.SetActiveRecursively(true);
		// Opening the dialog directly with a 2000-coin car price; 3000 - 2000 leaves 1000.
		ps.purchaseDialog.GetComponent<PurchaseDialog>().SetCost(PurchaseDialog.PurchaseType.PurchaseCarWithCoin, 2000);
		Recorder rec = new Recorder();
		ps.purchaseDialog.SendMessage("OnClick");
		rec.remove();
		GlobalManager.SetGuidePurchaseCarState(false);
		Assert.Equal(1000, GlobalManager.getCoin());
		Assert.Equal(1, PlayerPrefs.GetInt("Car3"));
		// Message 11 carries the balance 1000, followed by message 15 with 0.
		Assert.Equal(new[] { "11:1000", "15:0" }, rec.got);
		// The guide moves on from the purchase-car step to the add-speed step.
		Assert.False(guide.purchaseCarStep.active);
		Assert.True(guide.addSpeedStep.active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void ShopShowsPacksAndKeepsBalancesCurrent() {
		Engine.Reset();
		Clean();
		GlobalManager.addCoin(300);
		GlobalManager.addGem(7);
		ScreenManager sm = Garage();
		sm.showShopScreen(ShopSender.ShopType.Coin);
		Engine.Step();
		ShopScreen shop = sm.shopScreen.GetComponent<ShopScreen>();
		// Pack labels are filled as soon as the shop shows.
		Assert.Equal("$99.99", shop.coinTagGemCost[5].text);
		Assert.Equal("COIN 2000", shop.coinTagPurchase[0].text);
		Assert.Equal("GEM 1400", shop.gemTagPurchase[5].text);
		Assert.Equal("300", shop.coinLabel.text);
		Assert.Equal("7", shop.gemLabel.text);
		BillingManager billing = new GameObject("Billing").AddComponent<BillingManager>();
		// GOODS_ID[7] adds 5500 coins: 300 becomes 5800, and the open shop's label updates without
		// a step.
		billing.onPurcaseSuccess(BillingManager.GOODS_ID[7]);
		Assert.Equal("5800", shop.coinLabel.text);
		Assert.Equal("7", shop.gemLabel.text);
		// GOODS_ID[0] adds 20 gems: 7 becomes 27.
		billing.onPurcaseSuccess(BillingManager.GOODS_ID[0]);
		Assert.Equal("27", shop.gemLabel.text);
		Assert.True(Find(sm.shopScreen.transform, "CoinTag").active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void WidgetsDrawTheirState() {
		Engine.Reset();
		Clean();
		GameObject row = new GameObject("Row");
		// The row stays inactive until the pips and the buy button are assigned.
		row.active = false;
		PropertyDisplay display = Child(row, "Pips").AddComponent<PropertyDisplay>();
		display.propertyState = new UISprite[7];
		for (int i = 0; i != 7; i++) display.propertyState[i] = Child(row, "Pip" + i).AddComponent<UISprite>();
		display.purchase = Child(row, "Buy");
		row.active = true;
		// With 5 and 2, pip 1 shows xiugai_5, pip 4 shows xiugai_6 and pip 5 is hidden; the buy
		// button shows while 2 is below 5.
		display.SetProperty(5, 2, 0);
		Assert.Equal("xiugai_5", display.propertyState[1].spriteName);
		Assert.Equal("xiugai_6", display.propertyState[4].spriteName);
		Assert.False(display.propertyState[5].gameObject.active);
		Assert.True(display.purchase.active);
		// When the second value reaches the first, the buy button hides.
		display.SetProperty(5, 5, 0);
		Assert.False(display.purchase.active);

		Radio radio = new GameObject("Radio").AddComponent<Radio>();
		radio.selected = Child(radio.gameObject, "On");
		radio.unselected = Child(radio.gameObject, "Off");
		TweenAlpha fade = radio.selected.AddComponent<TweenAlpha>();
		UISprite onSprite = radio.selected.AddComponent<UISprite>();
		onSprite.color = Color.red;
		List<bool> told = new List<bool>();
		radio.setCallBack(told.Add);
		radio.init(false);
		// From the unselected start, one change selects: the callback gets true, the fade is
		// disabled and the sprite colour is reset to white.
		radio.changeState();
		Assert.Equal(new[] { true }, told);
		Assert.True(radio.selected.active && !radio.unselected.active);
		Assert.False(fade.enabled);
		Assert.Equal(Color.white, onSprite.color);

		UILabel follower = new GameObject("F").AddComponent<UILabel>();
		follower.gameObject.AddComponent<ReferenceColor>().reference = new GameObject("Ref").AddComponent<UISprite>();
		follower.GetComponent<ReferenceColor>().reference.color = Color.blue;
		SceneLockInfo lockInfo = new GameObject("Lock").AddComponent<SceneLockInfo>();
		lockInfo.info = follower;
		// Two steps later, the label shows "Level 4 Unlock" and has taken the reference sprite's
		// blue.
		lockInfo.setUnlockPlayerLevel(4);
		Engine.Step();
		Engine.Step();
		Assert.Equal(Color.blue, follower.color);
		Assert.Equal("Level 4 Unlock", follower.text);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void RewardedVideoGrantsItsRewardAndShowsIt() {
		Engine.Reset();
		Clean();
		ScreenManager sm = Garage();
		PropScreen ps = Screen(sm);
		RewardVideo.screenType = RewardVideo.ScreenType.Purchase;
		// rewardType 2 on the purchase screen grants 200 coins and opens that screen's dialog,
		// whose text keeps three leading spaces.
		RewardVideo.rewardType = 2;
		BillingManager billing = new GameObject("Billing").AddComponent<BillingManager>();
		billing.onRewarded();
		Assert.Equal(200, GlobalManager.getCoin());
		Assert.True(ps.videoReward.active);
		Assert.Equal("   x 200", ps.videoReward.GetComponent<RewardVideoDialog>().rewardNumber.text);
		// The back key closes the reward dialog.
		Press();
		Assert.False(ps.videoReward.active);

		// A video another screen asked for: its reward, but not this screen's dialog.
		RewardVideo.screenType = RewardVideo.ScreenType.None;
		// rewardType 1 grants 2 gems.
		RewardVideo.rewardType = 1;
		billing.onRewarded();
		Assert.Equal(2, GlobalManager.getGem());
		Assert.False(ps.videoReward.active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void BillingAsksTheStoreAndGrantsOnlyOnReportedSuccess() {
		Engine.Reset();
		Clean();
		new GameObject("Android").AddComponent<AndroidUnityInteract>();
		BillingManager billing = new GameObject("B").AddComponent<BillingManager>();
		// Adding the component renames its object to BillingManager.
		Assert.Equal("BillingManager", billing.gameObject.name);
		billing.callBilling(1);
		Engine.Step();
		// Billing is started first, then callBilling(1) sends purchase(1); no gems are granted by
		// the request alone.
		Assert.Equal(new[] { "internalStartBilling()", "purchase(1)" }, AndroidJavaObject.Calls);
		Assert.Equal(0, GlobalManager.getGem());
		Recorder rec = new Recorder();
		billing.onPurcaseSuccess(BillingManager.GOODS_ID[1]);
		billing.onPurcaseSuccess(BillingManager.GOODS_ID[12]);
		rec.remove();
		// GOODS_ID[1] grants 55 gems, and message 12 carries 55.
		Assert.Equal(55, GlobalManager.getGem());
		Assert.True(GlobalManager.getPropState(14));
		Assert.Equal(1, PlayerPrefs.GetInt("Car4"));
		// Reading with default 1 returns 0, so GOODS_ID[12] wrote LimitedTimeOffer as 0 as well as
		// unlocking prop 14 and Car4, then sent message 19.
		Assert.Equal(0, PlayerPrefs.GetInt("LimitedTimeOffer", 1));
		Assert.Equal(new[] { "12:55", "19:0" }, rec.got);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void AndroidBridgeReachesTheActivityUnlessInDebugMode() {
		Engine.Reset();
		Clean();
		// SetAnswer fixes what the Android side returns for those method names.
		AndroidJavaObject.SetAnswer("GetServeTime", 1000L);
		AndroidJavaObject.SetAnswer("getDailyBonusLoginsDay", 3);
		new GameObject("Android").AddComponent<AndroidUnityInteract>();
		PlatformClickProcessor more = new GameObject("More").AddComponent<PlatformClickProcessor>();
		more.buttonType = ButtonClickMsg.ButtonType.StartMoreGame;
		PlatformClickProcessor rate = new GameObject("Rate").AddComponent<PlatformClickProcessor>();
		rate.buttonType = ButtonClickMsg.ButtonType.Rate;
		Engine.Step();
		// The more-games button adds a hint anchored to its own object.
		Assert.Equal(more.gameObject, Find(more, "MoreGameHint(Clone)").GetComponent<UIAnchor>().container);
		AndroidJavaObject.Calls.Clear();
		more.SendMessage("OnClick");
		rate.SendMessage("OnClick");
		Assert.Equal(3, AndroidUnityInteract.GetDailyBonusLoginsDay());
		Application.Quit();
		Assert.Equal(new[] { "internalFlurryButton([25, 1])", "internalMoreGames()", "internalDirectToMarket()",
			"getDailyBonusLoginsDay()", "internalExitGame()" }, AndroidJavaObject.Calls);
		Engine.Step();
		// By the next step the hint is gone and the first-more-game flag reads false.
		Assert.Null(Find(more, "MoreGameHint(Clone)"));
		Assert.False(PersistenceHelper.GetFirstMoreGame());

		// A fresh launch: the fake loading starts over.
		System.Type android = typeof(AndroidUnityInteract);
		// The fields are private statics, so reflection resets them; a renamed field would make
		// GetField return null and SetValue throw.
		BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
		android.GetField("fakeLoading", flags).SetValue(null, true);
		android.GetField("fakeLoadingCount", flags).SetValue(null, 0);
		android.GetField("mTimer", flags).SetValue(null, 0f);
		Engine.Run(4.9f);
		Assert.DoesNotContain("internalHideFakeLoading()", AndroidJavaObject.Calls);
		Engine.Run(0.2f);
		// The fake loading is not hidden at 4.9 s but is by 5.1 s.
		Assert.Contains("internalHideFakeLoading()", AndroidJavaObject.Calls);
		new GameObject("Popup").AddComponent<TestMoreGame>();
		AndroidJavaObject.Calls.Clear();
		Engine.Run(14.9f);
		Assert.DoesNotContain("internalMoreGames()", AndroidJavaObject.Calls);
		Engine.Run(0.2f);
		// The popup's first internalMoreGames lands between 14.9 s and 15.1 s.
		Assert.Single(AndroidJavaObject.Calls.FindAll(c => c == "internalMoreGames()"));
		Engine.Run(6.8f);
		Assert.Single(AndroidJavaObject.Calls.FindAll(c => c == "internalMoreGames()"));
		Engine.Run(0.4f);
		// The running total is still one at 21.9 s and two at 22.3 s, so the repeat comes about 7
		// s after the first.
		Assert.Equal(2, AndroidJavaObject.Calls.FindAll(c => c == "internalMoreGames()").Count);

		// Ads: the activity is asked whether a video is loaded; the first commit skips it when showing.
		AndroidJavaObject.SetAnswer("isVideoAdLoaded", true);
		AndroidJavaObject.Calls.Clear();
		Assert.True(AndroidUnityInteract.isVideoAdLoaded());
		AndroidUnityInteract.showFeatureView(AndroidUnityInteract.FeatureViewPosType.LEFT);
		AndroidUnityInteract.showVideoAd();
		// Of the three calls, only the load query reaches the Android side.
		Assert.Equal(new[] { "isVideoAdLoaded()" }, AndroidJavaObject.Calls);

		AndroidUnityInteract.isDebugMode = true;
		AndroidJavaObject.Calls.Clear();
		AndroidUnityInteract.showMoreGames();
		AndroidUnityInteract.Rate();
		// In debug mode nothing is sent, and GetServeTime returns -1 instead of the set answer
		// 1000.
		Assert.Equal(-1, AndroidUnityInteract.GetServeTime());
		Assert.Empty(AndroidJavaObject.Calls);
		// Turned off again before the final assertion, so the flag does not leak into later tests.
		AndroidUnityInteract.isDebugMode = false;
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void TooFewCoinsOpensTheNotEnoughDialogAndSpendsNothing() {
		Engine.Reset();
		Clean();
		GlobalManager.addCoin(100);
		PropScreen ps = Screen(Garage());
		Find(ps, "Prop1/PropBuyNowCoin(Clone)/Button").SendMessage("OnClick");
		// Too few coins for Prop1 opens the not-enough dialog instead of the purchase dialog, and
		// coins stay at 100.
		Assert.True(ps.notEnoughCoinDialog.active);
		Assert.False(ps.purchaseDialog.active);
		Assert.Equal(100, GlobalManager.getCoin());
		Assert.False(GlobalManager.getPropState(1));
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void PropLockedByLevelShowsItsLevelAndSellsOnlyForGems() {
		Engine.Reset();
		Clean();
		PropScreen ps = Screen(Garage());
		PropProperty prop = Find(ps, "Prop3").GetComponent<PropProperty>();
		Assert.True(Find(prop, "PropLock(Clone)").active);
		// The label text is checked exactly as the screen spells it.
		Assert.Equal("Level 2 Unclock", Find(prop, "PropName(Clone)").GetComponent<UILabel>().text);
		// Changing state swaps in the gem buy widget: 12 gems or 1200 coins, level 2.
		prop.changeState();
		GameObject widget = Find(prop, "PropBuyNowGem(Clone)");
		CoinPrice price = widget.GetComponent<CoinPrice>();
		Assert.Equal(new[] { "12", "1200", "Level 2" }, new[] { price.price.text, price.coinPrice.text, price.unlockLevel.text });
		Find(widget.transform, "CoinButton").SendMessage("OnClick");
		// Paying with coins is blocked by the level and opens the unlock-level dialog.
		Assert.True(ps.unlockLevelDialog.active);
		Find(widget.transform, "Button").SendMessage("OnClick");
		// With 0 gems, the gem button opens the not-enough-gem dialog.
		Assert.True(ps.notEnoughGemDialog.active);
		Assert.False(ps.purchaseDialog.active);
		GlobalManager.addGem(20);
		Find(widget.transform, "Button").SendMessage("OnClick");
		Assert.Equal("UI_tubiao_baoshi", ps.purchaseDialog.GetComponent<PurchaseDialog>().currencyType.spriteName);
		ps.purchaseDialog.SendMessage("OnClick");
		// With 20 gems, the dialog shows the gem icon and the purchase leaves 20 - 12 = 8.
		Assert.Equal(8, GlobalManager.getGem());
		Assert.True(GlobalManager.getPropState(3));
		Assert.False(widget.active);
		Assert.Empty(Engine.Exceptions);
	}

	[Fact]
	public void UnknownProductGrantsNothing() {
		Engine.Reset();
		Clean();
		new GameObject("Android").AddComponent<AndroidUnityInteract>();
		BillingManager billing = new GameObject("B").AddComponent<BillingManager>();
		Recorder rec = new Recorder();
		// An id not in GOODS_ID grants nothing and sends no message.
		billing.onPurcaseSuccess("demolitionderby_gem_9");
		// An index one past the end of GOODS_ID sends no purchase and throws nothing; only the
		// start-up call is logged.
		billing.callBilling(BillingManager.GOODS_ID.Length);
		rec.remove();
		Assert.Empty(rec.got);
		Assert.Equal(new[] { "internalStartBilling()" }, AndroidJavaObject.Calls);
		Assert.Equal(0, GlobalManager.getGem() + GlobalManager.getCoin());
		Assert.Empty(Engine.Exceptions);
	}
}
