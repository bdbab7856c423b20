/*
 * Switches among the main, prop and shop screens. It deactivates every other registered screen,
 * activates the target and calls reset on its DoodleScreen. The screen being replaced is kept in
 * lastScreen. The shop screen is created from a prefab on its first request and registered then.
 */
using UnityEngine;

public class ScreenManager : MonoBehaviour {
	
	public GameObject UIRoot ;
	
	public GameObject mainScreen ;
	public GameObject propScreen;
	public GameObject shopScreen ;

	private GameObject mLastScreen ;
	private GameObject mCurrentScreen ;
	
	private GameObject[] allScreens ;
	
	// Use this for initialization
	void Start () {
		if(allScreens == null){
			// Slot 2 stays empty until showShopScreen builds the shop.
			allScreens = new GameObject[3] ;
		}
		
		allScreens[0] = mainScreen ;
		allScreens[1] = propScreen ;

		mCurrentScreen = mainScreen ;

	}
	
	public void showMainScreen(){
		showScreen(mainScreen) ;
	}
	
	public void showPropScreen(){
		showScreen(propScreen) ;
	}
	
	public void showShopScreen(ShopSender.ShopType shopType){
		if(shopScreen == null){
			shopScreen = NGUITools.AddChild(gameObject, PrefabSources.GetUIShop()) ;
			// Anchors the new shop widget to the manager's object with zero offsets.
			shopScreen.GetComponent<UIWidget>().SetAnchor(gameObject , 0,0,0,0);
			
			allScreens[2] = shopScreen ;
		}
		
		showScreen(shopScreen);
		
		// The tab is chosen after the shop is active: the gold tab for Coin, the gem tab for
		// anything else.
		if(shopType == ShopSender.ShopType.Coin){
			UIMsgBridge.receiveMsg(gameObject , ButtonClickMsg.ButtonType.Shop_ShowTagGold);
		}else{
			UIMsgBridge.receiveMsg(gameObject , ButtonClickMsg.ButtonType.Shop_ShowTagGem);
		}
	}

	private void showScreen(GameObject screen){
		if(screen == null){
			return ;
		}
		
		foreach(GameObject go in allScreens){
			if(go != screen && go != null){
				go.SetActiveRecursively(false );
			}
		}

		// Updated even when the same screen is shown again, so lastScreen can equal the current
		// screen.
		mLastScreen = mCurrentScreen ;

		screen.SetActiveRecursively(true ) ;
		// Every screen passed in must carry a DoodleScreen component.
		screen.GetComponent<DoodleScreen>().reset();

		mCurrentScreen = screen ;
	}
	
	public GameObject lastScreen{
		get{
			return mLastScreen ;
		}
		
		set{
			mLastScreen = value ;
		}
	}
}
