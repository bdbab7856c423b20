/*
 * Holds which shop tab, Coin or Gem, an object asks for; ScreenManager.showShopScreen takes this
 * enum to pick the tab.
 */
using UnityEngine;

public class ShopSender : MonoBehaviour {

	public ShopType shopType ;
	
	public enum ShopType{
		Coin,
		Gem
	}
}
