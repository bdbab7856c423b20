/*
 * Drives the widgets of one prop slot on a selection screen. The name label, lock image and the
 * coin and pearl buy-now widgets are each created from a prefab the first time they are needed,
 * and are only toggled after that. What shows depends on whether GlobalManager reports the prop as
 * owned, and on whether the player's level reaches PropInfo's unlock level for it. Start and
 * OnEnable route through showName or showLock, and changeState toggles between a plain view and a
 * price view. mainSelectCar must be assigned, because every path reads its propType.
 */
using UnityEngine;

public class PropProperty : MonoBehaviour {

	public MainSelectCar mainSelectCar ;
	/// <summary>
	/// Local offset of the name label, below the slot's centre.
	/// </summary>
	private static readonly Vector3 Unlock_PropNamePosition = new Vector3(0,-35,0) ;
	/// <summary>
	/// Local offset of the lock image, above the slot's centre.
	/// </summary>
	private static readonly Vector3 LockImagePosition = new Vector3(0,10,0) ;
	
	private GameObject lockImage ;
	private UILabel propName ;
	private GameObject BuyNowCoin ;
	private GameObject BuyNowPearl ;
	
	/// <summary>
	/// Starts true; changeState flips it and ShowOut forces it back to true.
	/// </summary>
	private bool mStateOut = true ;
	/// <summary>
	/// Assigned only when the coin widget is first built, so GetBuyNowButton returns null until
	/// showUnlockPrice has run once.
	/// </summary>
	private GameObject buyNowButton ;
	
	public GameObject GetBuyNowButton() {
		return buyNowButton ;
	}
	
	private UILabel createUILabel(Vector3 labelLocalPositon){
		var label = NGUITools.AddChild(gameObject, PrefabSources.GetUIPropName()) ;
		label.transform.localPosition = labelLocalPositon ;

		return label.GetComponent<UILabel>() ;
	}
	
	/// <summary>
	/// Builds the label on the first call and writes its text only then, from the unlock level of
	/// the current propType. Later calls just move the label and set whether it is visible.
	/// </summary>
	private void ShowPropName(Vector3 namePropPositon , bool show){
		if(propName == null){
			propName = createUILabel(namePropPositon) ; 
			int propType = mainSelectCar.propType ;
			propName.text = "Level " + PropInfo.getPropUnlockPlayerLevel(propType) + " Unclock" ;
		}else{
			propName.transform.localPosition = namePropPositon ;
		}

		propName.gameObject.SetActiveRecursively(show) ;
	}
	
	/// <summary>
	/// Owned-prop view: the label is created if missing but kept hidden, and the lock is hidden.
	/// </summary>
	public void showName(){ 
		ShowPropName(Unlock_PropNamePosition , false) ;
		
		if(lockImage != null){
			lockImage.active = false ;
		}
	}
	
	/// <summary>
	/// Example: player level 5 with unlock level 8 shows the "Level 8" label and the lock image;
	/// player level 8 or higher hides both and shows the coin price instead.
	/// </summary>
	public void showLock(){
		int playerLevel = GlobalManager.getPlayerLevel() ;
		int propType = mainSelectCar.propType ;
		int unlockPlayerLevel = PropInfo.getPropUnlockPlayerLevel(propType) ;

		if(playerLevel >= unlockPlayerLevel){
			if(lockImage != null){
				lockImage.gameObject.active = false ;
			}
			ShowPropName(Unlock_PropNamePosition , false) ;
			showUnlockPrice() ;
		}else{
			ShowPropName(Unlock_PropNamePosition , true) ;
		
			if(lockImage == null){
				lockImage = NGUITools.AddChild(gameObject, PrefabSources.GetUIPropLock()) ;
				lockImage.transform.localPosition = LockImagePosition ;
			}else{
				lockImage.gameObject.active = true ;
			}
		}

	}
	
	public void showUnlockPrice(){ 
		int propType = mainSelectCar.propType ;
		int coinPrice = PropInfo.getPropCoinPrice(propType) ;
		if(BuyNowCoin == null){
			BuyNowCoin = NGUITools.AddChild(gameObject, PrefabSources.GetUIPropBuyNowCoin()) ;
			// Caches the child named "Button" of the coin widget for GetBuyNowButton.
			buyNowButton = BuyNowCoin.transform.FindChild("Button").gameObject ;
		}else{
			BuyNowCoin.SetActiveRecursively(true) ;
		}
		
		// The coin price is written on every call, and both purchase components on the widget
		// receive the same prop type.
		BuyNowCoin.GetComponent<CoinPrice>().setPrice(coinPrice) ;
		BuyNowCoin.GetComponent<PropCoinPurchase>().setPropType(propType) ;
		BuyNowCoin.GetComponent<PropPearlPurchase>().setPropType(propType) ;
	}
	
	public void showLockPrice(){ 
		int propType = mainSelectCar.propType ;

		if(BuyNowPearl == null){
			BuyNowPearl = NGUITools.AddChild(gameObject, PrefabSources.GetUIPropBuyNowGem()) ;
		}else{
			BuyNowPearl.SetActiveRecursively(true) ;
		}
		
		int pearlPrice = PropInfo.getPropPearlPrice(propType) ;
		
		// The pearl widget's CoinPrice gets the pearl price plus the coin price and unlock level,
		// so it holds all three values.
		CoinPrice coinPrice = BuyNowPearl.GetComponent<CoinPrice>() ;
		coinPrice.setPrice(pearlPrice) ;
		coinPrice.setCoinPrice(PropInfo.getPropCoinPrice(propType)) ;
		coinPrice.setUnlockLevel(PropInfo.getPropUnlockPlayerLevel(propType)) ;
		
		BuyNowPearl.GetComponent<PropCoinPurchase>().setPropType(propType) ;
		BuyNowPearl.GetComponent<PropPearlPurchase>().setPropType(propType) ;
	}
	
	// Use this for initialization
	void Start () {
		updateValue() ;
		int type = mainSelectCar.propType ;
		bool isUnlock = GlobalManager.getPropState(type) ;

		if(isUnlock){
			showName() ;
			return ;
		}

		showLock() ;
	}
	
	/// <summary>
	/// On first activation this runs before Start, so the routing runs twice; the created children
	/// are reused, not duplicated. Everything existing is hidden first, then shown again from the
	/// current owned and level state.
	/// </summary>
	void OnEnable(){
		int type = mainSelectCar.propType ;
		bool isUnlock = GlobalManager.getPropState(type) ;
		
		if(propName != null){
			propName.gameObject.active = false ;
		}

		if(lockImage != null){
			lockImage.gameObject.active = false ;
		}

		if(BuyNowCoin != null && BuyNowCoin.active){
			BuyNowCoin.SetActiveRecursively(false) ;
		}
		
		if(BuyNowPearl != null && BuyNowPearl.active){
			BuyNowPearl.SetActiveRecursively(false) ;
		}
		
		if(isUnlock){
			showName() ;
		}else{
			showLock() ;
		}
	}
	
	public void ShowOut(){
		hideBuyNow() ;
		mStateOut = true ;
	}
	
	/// <summary>
	/// Only the pearl widget is hidden here; the coin widget is left as it is. When the pearl
	/// widget was visible, the slot is re-routed, which can show the coin price again for a
	/// reachable prop.
	/// </summary>
	public void hideBuyNow(){
		bool changeState = false ;
		if(BuyNowPearl != null && BuyNowPearl.active){
			BuyNowPearl.SetActiveRecursively(false);
			changeState = true ;
		}

		if(changeState){
			int type = mainSelectCar.propType ;
			bool isUnlock = GlobalManager.getPropState(type) ;

			if(isUnlock){
				showName() ;
			}else{
				showLock() ;
			}
		}
		
	}
	
	/// <summary>
	/// Hides both purchase widgets and leaves the owned view, where label and lock are hidden.
	/// </summary>
	public void Unlock(){
		if(BuyNowCoin != null && BuyNowCoin.active){
			BuyNowCoin.SetActiveRecursively(false) ;
		}
		
		if(BuyNowPearl != null && BuyNowPearl.active){
			BuyNowPearl.SetActiveRecursively(false) ;
		}

		showName() ;
	}
	
	/// <summary>
	/// propName must already exist; Start or OnEnable guarantees this through ShowPropName. When
	/// entering the price view, an owned prop shows no price, a reachable prop shows the coin price
	/// and a prop above the player's level shows the pearl price.
	/// </summary>
	public void changeState(){ 
		mStateOut = !mStateOut ;

		if(!mStateOut){
			
			propName.gameObject.active = false ;

			if(lockImage != null){
				lockImage.gameObject.active = false ;
			}

			int type = mainSelectCar.propType ;
			bool isUnlock = GlobalManager.getPropState(type) ;
		
			if(isUnlock){
				hideBuyNow();
			}else{
				int playerLevel = GlobalManager.getPlayerLevel() ;
				int unlockPlayerLevel = PropInfo.getPropUnlockPlayerLevel(type) ;

				if(playerLevel >= unlockPlayerLevel){
					showUnlockPrice();
				}else{
					showLockPrice() ;
				}
			
			}
			
			
		}else{
			hideBuyNow();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDestroy(){
	}
	
	public void updateValue(){
		
	}
	
}
