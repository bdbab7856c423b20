/*
 * Confirmation dialog for spending coins or gems. SetCost stores the type and amount, sets the
 * currency icon and price text, and clears any earlier callback, so SetCallback must come after
 * it. process picks a handler by type. Each handler deducts the currency and broadcasts the new
 * balance through MessageControllCentercs. The car and prop handlers also save ownership and send
 * a second message. Each handler then hides the dialog and calls PersistenceHelper.Flush, after
 * which the callback runs.
 */
using UnityEngine;

public class PurchaseDialog : UIMsgProcessor {

	public UISprite currencyType ;
	public UILabel price;
	
	/// <summary>
	/// The same amount is shown in the price label and deducted by the handler.
	/// </summary>
	private int cost ;
	private PurchaseType mPurchaseType;
	
	public delegate void PurchaseCompleted();
	
	/// <summary>
	/// The first four values grant a car or prop. The last three only deduct coins inside this
	/// class.
	/// </summary>
	public enum PurchaseType{
		PurchaseCarWithGem,
		PurchaseCarWithCoin,
		PurchasePropWithGem,
		PurchasePropWithCoin,
		
		PurchaseCarLifeWithCoin,
		PurchaseCarSpeedWithCoin,
		PurchaseCarAttackWithCoin
	}
	
	private PurchaseCompleted mPurchaseCompleted;
	
	public void SetCost(PurchaseType type, int cost)  {
		this.cost = cost ;
		mPurchaseType = type;
		
		// Only the two gem types get the gem icon; every other type shows the coin icon.
		if(type == PurchaseType.PurchaseCarWithGem ||
			type == PurchaseType.PurchasePropWithGem){
			currencyType.spriteName = "UI_tubiao_baoshi";
		}else{
			currencyType.spriteName = "UI_tubiao_jinbi" ;
		}
		price.text = cost.ToString() ;
		
		// Dropping the old callback keeps a previous purchase's completion from firing for this
		// one.
		mPurchaseCompleted = null;
	}
	
	public void SetCallback(PurchaseCompleted callback){
		mPurchaseCompleted = callback;
	}
	
	public override void process(){
		// Becomes false only in the default branch; no balance is compared in this method.
		bool hasEnough = true;
	    switch(mPurchaseType){
        case PurchaseType.PurchaseCarWithCoin :
	      	HandlePurchaseCarWithCoin() ;
	        break ;
	    case PurchaseType.PurchaseCarWithGem :
	    	HandlePurchaseCarWithGem();
	        break ;
        case PurchaseType.PurchasePropWithCoin :
	     	HandlePurchasePropWithCoin() ;
	        break ;
        case PurchaseType.PurchasePropWithGem :
	      	HandlePurchasePropWithGem() ;
	        break ;
        case PurchaseType.PurchaseCarLifeWithCoin :
        	HandlePurchaseCarLifeWithCoin();
        	break;
        case PurchaseType.PurchaseCarAttackWithCoin :
        	HandlePurchaseCarAttackWithCoin();
        	break;
        case PurchaseType.PurchaseCarSpeedWithCoin :
        	HandlePurchaseCarSpeedWithCoin();
        	break;
	       default :
	       	hasEnough = false;
	       	break ;
	   }
	   
	   // The callback runs after the handler has already hidden the dialog and flushed the saved
	   // data.
	   if (hasEnough && mPurchaseCompleted != null){ 
	   		mPurchaseCompleted();	   		
	   }
	   
	}
	
	private void HandlePurchaseCarWithCoin(){
		PersistenceHelper.costCoin(cost) ;
		
		// The car type comes from the display position Start_CarIndex + 1; for example, index 0
		// maps display order 1 to its car type.
		int mtype = CarInfos.TransformDisplayOrderToCarType(MainUIController.Start_CarIndex + 1) ;
	    CarInfos.saveCar(mtype , true) ;
	
		AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.buy_car_coin, mtype);
		
		Message msg = new Message() ;
		// This message carries the coin balance read after the deduction.
		msg.what = 11 ;
		msg.value1 = GlobalManager.getCoin() ;
		MessageControllCentercs.getInstance().sendMessage(msg) ;
		
		Message msg01 = new Message() ;
		// Sent without a payload after the car is saved.
		msg01.what = 15 ;
		MessageControllCentercs.getInstance().sendMessage(msg01) ;
		
		// During the car-purchase guide, the next guide step is shown.
		if (GlobalManager.GetGuidePurchaseCarState()){
			AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.guideStep2, 4);
			GuideController.ShowPurchaseAddSpeed();
		}
		
		gameObject.SetActiveRecursively(false) ;
		
		// Flush comes last, after every save in this handler.
		PersistenceHelper.Flush() ;
	}
	
	private void HandlePurchaseCarWithGem(){
		PersistenceHelper.costGem(cost) ;
		// Same car lookup as the coin path, but gems are deducted and message 12 carries the gem
		// balance.
		int mType = CarInfos.TransformDisplayOrderToCarType(MainUIController.Start_CarIndex + 1) ;
	    CarInfos.saveCar(mType , true) ;
	    
	    AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.buy_car_Diamond, mType);
	    
	    Message msg = new Message() ;
		msg.what = 12 ;
		msg.value1 = GlobalManager.getGem() ;
		MessageControllCentercs.getInstance().sendMessage(msg) ;
		
		Message msg01 = new Message() ;
		msg01.what = 15 ;
		MessageControllCentercs.getInstance().sendMessage(msg01) ;
		
		gameObject.SetActiveRecursively(false) ;
		
		PersistenceHelper.Flush() ;
	}
	
	private void HandlePurchasePropWithCoin(){
		PersistenceHelper.costCoin(cost) ;
		
		// Prop types are one-based: Start_PropIndex 2 gives type 3. The type is marked owned and
		// also stored through SavePropType.
		int mType = MainUIController.Start_PropIndex + 1 ;
		GlobalManager.savePropState(mType, true);
		PersistenceHelper.SavePropType(mType) ;
		
		AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.buy_equip_coin, mType);
		
		Message msg = new Message() ;
		msg.what = 11 ;
		msg.value1 = GlobalManager.getCoin() ;
		MessageControllCentercs.getInstance().sendMessage(msg) ;
		
		Message msg01 = new Message() ;
		msg01.what = 16 ;
		// The purchased prop type travels in value1 of message 16.
		msg01.value1 = mType ;
		MessageControllCentercs.getInstance().sendMessage(msg01) ;
		
		gameObject.SetActiveRecursively(false) ;
		
		PersistenceHelper.Flush() ;
		
	}
	
	private void HandlePurchasePropWithGem(){
		
		PersistenceHelper.costGem(cost) ;
		
		// Same steps as the coin prop path, except that gems are deducted and the gem balance is
		// broadcast.
		int mType = MainUIController.Start_PropIndex + 1 ;
		GlobalManager.savePropState(mType, true);
		PersistenceHelper.SavePropType(mType) ;

		AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.buy_equip_Diamond, mType);
		
		Message msg = new Message() ;
		msg.what = 12 ;
		msg.value1 = GlobalManager.getGem() ;
		MessageControllCentercs.getInstance().sendMessage(msg) ;
		
		Message msg01 = new Message() ;
		msg01.what = 16 ;
		msg01.value1 = mType ;
		MessageControllCentercs.getInstance().sendMessage(msg01) ;
		
		gameObject.SetActiveRecursively(false) ;
		
		PersistenceHelper.Flush() ;
	}
	
	/// <summary>
	/// Deducts coins and broadcasts the balance only; no car stat is changed here. The attack and
	/// speed handlers below do the same.
	/// </summary>
	private void HandlePurchaseCarLifeWithCoin(){
		PersistenceHelper.costCoin(cost) ;
		
		Message msg = new Message() ;
		msg.what = 11 ;
		msg.value1 = GlobalManager.getCoin() ;
		MessageControllCentercs.getInstance().sendMessage(msg) ;

		
		gameObject.SetActiveRecursively(false) ;
		
		PersistenceHelper.Flush() ;
	}
	
	private void HandlePurchaseCarAttackWithCoin(){
		
		PersistenceHelper.costCoin(cost) ;
		
		Message msg = new Message() ;
		msg.what = 11 ;
		msg.value1 = GlobalManager.getCoin() ;
		MessageControllCentercs.getInstance().sendMessage(msg) ;
		
		
		gameObject.SetActiveRecursively(false) ;
		
		PersistenceHelper.Flush() ;
	}
	
	private void HandlePurchaseCarSpeedWithCoin(){
		
		PersistenceHelper.costCoin(cost) ;
		
		Message msg = new Message() ;
		msg.what = 11 ;
		msg.value1 = GlobalManager.getCoin() ;
		MessageControllCentercs.getInstance().sendMessage(msg) ;
		
		
		gameObject.SetActiveRecursively(false) ;
		
		PersistenceHelper.Flush() ;
	}
}
