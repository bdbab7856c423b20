/*
 * Builds the UI templates the same lazy way, using create from the other part of PrefabSources.
 * GetUIShop assembles the shop: two tab children with six indexed labels each, balance labels, and
 * three buttons whose types reach MainUIController through UIMsgProcessor. uiBuyNow builds the
 * buy-now widgets, whose nested purchase components all receive their prop type through
 * setPropType.
 */
using UnityEngine;

public partial class PrefabSources {

	private static GameObject mUIPropName;
	private static GameObject mUIPropLock;
	private static GameObject mUIPropBuyNowCoin;
	private static GameObject mUIPropBuyNowGem;
	private static GameObject mUIMoreGameHint;
	private static GameObject mUIShop;

	public static GameObject GetUIPropName() {
		if (!mUIPropName) {
			mUIPropName = create("PropName", null);
			mUIPropName.AddComponent<UILabel>();
		}
		return mUIPropName;
	}

	public static GameObject GetUIPropLock() {
		if (!mUIPropLock) {
			mUIPropLock = create("PropLock", null);
			mUIPropLock.AddComponent<UISprite>().spriteName = "lock";
		}
		return mUIPropLock;
	}

	public static GameObject GetUIPropBuyNowCoin() {
		if (!mUIPropBuyNowCoin) {
			mUIPropBuyNowCoin = uiBuyNow("PropBuyNowCoin", false);
		}
		return mUIPropBuyNowCoin;
	}

	public static GameObject GetUIPropBuyNowGem() {
		if (!mUIPropBuyNowGem) {
			mUIPropBuyNowGem = uiBuyNow("PropBuyNowGem", true);
		}
		return mUIPropBuyNowGem;
	}

	public static GameObject GetUIMoreGameHint() {
		if (!mUIMoreGameHint) {
			mUIMoreGameHint = create("MoreGameHint", null);
			mUIMoreGameHint.AddComponent<UISprite>().spriteName = "more_game_hint";
			mUIMoreGameHint.AddComponent<UIAnchor>();
		}
		return mUIMoreGameHint;
	}

	public static GameObject GetUIShop() {
		if (!mUIShop) {
			mUIShop = create("Shop", null);
			mUIShop.AddComponent<UISprite>();
			mUIShop.AddComponent<DoodleScreen>();
			ShopScreen shop = mUIShop.AddComponent<ShopScreen>();
			// MainUIController looks up these two names with FindChild to switch tabs.
			GameObject coinTag = create("CoinTag", mUIShop);
			GameObject gemTag = create("GemTag", mUIShop);
			// uiLabels adds six children named with a 0 to 5 suffix, for example Cost0 to Cost5.
			shop.coinTagGemCost = uiLabels(coinTag, "Cost");
			shop.coinTagPurchase = uiLabels(coinTag, "Coin");
			shop.gemTagMoneyCost = uiLabels(gemTag, "Cost");
			shop.gemTagPurchase = uiLabels(gemTag, "Gem");
			shop.coinLabel = uiChild<UILabel>(mUIShop, "CoinBalance");
			shop.gemLabel = uiChild<UILabel>(mUIShop, "GemBalance");
			// None of these buttons has a ShopSender, so CoinTab and GemTab toggle the tags rather
			// than reopening the shop.
			uiChild<UIMsgProcessor>(mUIShop, "Back").buttonType = ButtonClickMsg.ButtonType.ShopBack;
			uiChild<UIMsgProcessor>(mUIShop, "CoinTab").buttonType = ButtonClickMsg.ButtonType.Shop_ShowTagGold;
			uiChild<UIMsgProcessor>(mUIShop, "GemTab").buttonType = ButtonClickMsg.ButtonType.Shop_ShowTagGem;
		}
		return mUIShop;
	}

	// The coin widget's button buys with coins; the gem widget, which also shows the coin price and
	// unlock level, has a gem button and a coin button.
	private static GameObject uiBuyNow(string name, bool gem) {
		// The root carries both purchase components, so setPropType called on it reaches every
		// copy below through GetComponentsInChildren.
		GameObject go = create(name, null);
		CoinPrice price = go.AddComponent<CoinPrice>();
		price.price = uiChild<UILabel>(go, "Price");
		go.AddComponent<PropCoinPurchase>();
		go.AddComponent<PropPearlPurchase>();
		uiChild<PropCoinPurchase>(go, gem ? "CoinButton" : "Button");
		if (gem) {
			price.coinPrice = uiChild<UILabel>(go, "CoinPrice");
			price.unlockLevel = uiChild<UILabel>(go, "UnlockLevel");
			uiChild<PropPearlPurchase>(go, "Button");
		}
		return go;
	}

	private static UILabel[] uiLabels(GameObject parent, string name) {
		UILabel[] labels = new UILabel[6];
		for (int i = 0; i != labels.Length; i++) {
			labels[i] = uiChild<UILabel>(parent, name + i);
		}
		return labels;
	}

	/// <summary>
	/// Creates a named child under the given parent and returns the component added to it. The
	/// parent is never null here, so the child stays active.
	/// </summary>
	private static T uiChild<T>(GameObject parent, string name) where T : Component {
		return create(name, parent).AddComponent<T>();
	}
}
