/*
 * Fills the shop's gem and coin price tags in Start from the six price strings and PlayerCareer's
 * amount tables. It writes the current coin and gem totals on each enable, and keeps them current
 * through UpdateCoin and UpdatePearl until OnDestroy removes them. The back key sends ShopBack
 * unless a guide is active.
 */
using UnityEngine;

public class ShopScreen : MonoBehaviour {
	
	/// <summary>
	/// Index i lines up with entry i of PlayerCareer.ShopPurchaseGem and ShopPurchaseCoin.
	/// </summary>
	private static readonly string[] moneycost = new string[]
	{
		"$1.99",
		"$4.99","$9.99","$19.99","$49.99","$99.99",
	} ;
	
	public UILabel[] gemTagMoneyCost ;
	public UILabel[] gemTagPurchase ;
	public UILabel[] coinTagGemCost ;
	public UILabel[] coinTagPurchase ;
	
	
	public UILabel coinLabel;
	public UILabel gemLabel ;
	
	private UpdateCoin mUpdateCoin;
	private UpdatePearl mUpdatePearl;
	
	/// <summary>
	/// On first activation this runs before Start, so the totals show before the update handlers
	/// exist.
	/// </summary>
	void OnEnable(){
		
		coinLabel.text = GlobalManager.getCoin().ToString();
		gemLabel.text = GlobalManager.getGem().ToString() ;
		
	}
	// Use this for initialization
	void Start () {
		
		
		// The count is fixed at six, so each of the four label arrays needs at least six entries.
		int len = 6 ;
		for(int i = 0 ; i != len ; i++){
			gemTagMoneyCost[i].text = moneycost[i] ;
		}
		
		for(int i = 0 ; i != len ; i++){
			gemTagPurchase[i].text = "GEM " + PlayerCareer.ShopPurchaseGem[i] ;
		}
		
		
		for(int i = 0 ; i != len ; i++){
			coinTagGemCost[i].text = moneycost[i] ;
		}
		
		for(int i = 0 ; i != len ; i++){
			coinTagPurchase[i].text = "COIN " + PlayerCareer.ShopPurchaseCoin[i] ;
		}
		
		mUpdateCoin = new UpdateCoin( new UILabel[]{coinLabel} );
		mUpdatePearl = new UpdatePearl( new UILabel[]{gemLabel} );
		
	}
	
	void OnDestroy(){
		if (mUpdateCoin != null) {
			mUpdateCoin.remove();
		}
		
		if (mUpdatePearl != null) {
			mUpdatePearl.remove();
		}
	}
	
	// Update is called once per frame
	void Update () {
		bool keyBack = PlatformMgr.IsKeyBackDown();
		if (keyBack){
			if (GlobalManager.GetGuideFirstGameState() || GlobalManager.GetGuidePurchaseCarState()){
				return ;
			}
			UIMsgBridge.receiveMsg(gameObject,  ButtonClickMsg.ButtonType.ShopBack) ;
		}
	}

}
