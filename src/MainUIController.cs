/*
 * Turns main-UI button clicks into ScreenManager calls. Awake publishes the scene's instance in a
 * static field and OnDestroy clears it, so UIMsgBridge forwards clicks only while one exists.
 * Start_CarIndex and Start_PropIndex are shared selections; PropCoinPurchase sets the prop index.
 */
using UnityEngine;

public class MainUIController : MonoBehaviour {

	public static int Start_CarIndex = 0;
	public static int Start_PropIndex = 0;
	public static MainUIController instance;

	public ScreenManager screenManager;

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	public void receiveMsg(GameObject sender, ButtonClickMsg.ButtonType type) {
		switch (type) {
		case ButtonClickMsg.ButtonType.GotoMainScreen:
			screenManager.showMainScreen();
			break;
		case ButtonClickMsg.ButtonType.ShopBack:
			// ShopBack returns to the prop screen if the shop was opened from it, and otherwise to
			// the main screen.
			if (screenManager.lastScreen == screenManager.propScreen) {
				screenManager.showPropScreen();
			} else {
				screenManager.showMainScreen();
			}
			break;
		case ButtonClickMsg.ButtonType.Shop_ShowTagGold:
		case ButtonClickMsg.ButtonType.Shop_ShowTagGem:
			ShopSender shopSender = sender.GetComponent<ShopSender>();
			if (shopSender != null) {
				// A shop button elsewhere opens the shop, which then asks for its tab.
				screenManager.showShopScreen(shopSender.shopType);
			} else {
				// The shop's own tab buttons carry no ShopSender. This branch keeps exactly one of
				// the CoinTag and GemTag children active.
				bool coin = type == ButtonClickMsg.ButtonType.Shop_ShowTagGold;
				Transform shop = screenManager.shopScreen.transform;
				shop.FindChild("CoinTag").gameObject.SetActiveRecursively(coin);
				shop.FindChild("GemTag").gameObject.SetActiveRecursively(!coin);
			}
			break;
		}
	}
}
