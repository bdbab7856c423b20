/*
 * Receives store and ad callbacks from the Android side and turns them into game-state changes and
 * messages. Awake keeps a single instance, names its GameObject after the class so it can be found
 * by that name, and starts billing through the activity cached by AndroidUnityInteract.
 * callBilling sends a product index to Java. onPurcaseSuccess maps the returned SKU back to its
 * GOODS_ID index, grants gems, coins or the lto bundle, and flushes persistence. The other
 * callbacks only post a numbered Message to MessageControllCentercs.
 */
using UnityEngine;

public class BillingManager : MonoBehaviour 
{
	public const int GOODS_COUNT = 13;
	
	/// <summary>
	/// GOODS_ID and GOODS_PRICE are parallel and each holds 13 entries, matching GOODS_COUNT.
	/// Indices 0-5 are gems, 6-11 are coins and 12 is the lto item, and onPurcaseSuccess depends on
	/// this layout.
	/// </summary>
	public static readonly string[] GOODS_ID = 
	{
		"demolitionderby_gem_1",
		"demolitionderby_gem_2",
		"demolitionderby_gem_3",
		"demolitionderby_gem_4",
		"demolitionderby_gem_5",
		"demolitionderby_gem_6",
		"demolitionderby_coin_1",
		"demolitionderby_coin_2",
		"demolitionderby_coin_3",
		"demolitionderby_coin_4",
		"demolitionderby_coin_5",
		"demolitionderby_coin_6",
		"demolitionderby_lto_1",
							  };
							  
	//价格显示property
	public static readonly float[] GOODS_PRICE = 
	{
		1.99f,
		4.99f,
		9.99f,
		19.99f,
		49.99f,
		99.99f,
		1.99f,
		4.99f,
		9.99f,
		19.99f,
		49.99f,
		99.99f,
		1.99f,
	};
	
	/// <summary>
	/// Stays -1 until HasUpdateSeverTime stores the realtimeSinceStartup at the moment it is
	/// called.
	/// </summary>
	public static float RealTimeWhenGetServeTime = -1;
	
	
		
	public static BillingManager instance;
	
	void Awake( )
    {
        if( instance != null )
        {
            Destroy( gameObject );
        }
        else
        {
            instance = this;
			gameObject.name = GetType().ToString();
            Object.DontDestroyOnLoad( this );
		
			// Only the surviving instance starts billing, so a duplicate never issues a second
			// internalStartBilling.
			createBilling();
		}
	}
	
	void OnDestroy()
	{
		if( this == instance )
		{
			instance = null;
		}
	}

	//create and start billing
	public void createBilling()
	{
		if (AndroidUnityInteract.currentActivity != null)
		{
			AndroidUnityInteract.currentActivity.Call("internalStartBilling");

		}
	}
	
	//close billing manager
	public void closeBilling()
	{
		if (AndroidUnityInteract.currentActivity != null)
		{
			AndroidUnityInteract.currentActivity.Call("internalEndBilling");
			
		}
	}
	
	public void onFullScreenSmallClosed()
	{
		Message msg = new Message();
		msg.what = 17;
		MessageControllCentercs.getInstance().sendMessage(msg);
	}

	
	public void onRewarded()
	{
		GlobalManager.VideoAdCompleted();
		
		Message msg = new Message();
		msg.what = 23;
		MessageControllCentercs.getInstance().sendMessage(msg);
	}
	
	public void Ready()
	{
		Message msg = new Message();
	
		msg.what = 24;
		
		MessageControllCentercs.getInstance().sendMessage(msg);
	}
	
	public void callBilling(int id)
	{
		// Ids outside 0..12 are rejected. Java's purchase receives the index itself, not the SKU
		// string.
		if(id<0 || id >=GOODS_ID.Length)
			return;
		if (AndroidUnityInteract.currentActivity != null)
		{
			AndroidUnityInteract.currentActivity.Call("purchase",id);

		}
	}
	
	public void onPurcaseSuccess(string purchaseSku)
	{
		for(int i=0;i<GOODS_ID.Length;i++)
		{
			// purchaseSku must be non-null, since Equals is called on it. For example,
			// demolitionderby_coin_3 matches index 8, so the coin branch adds
			// PlayerCareer.ShopPurchaseCoin[2].
			if(purchaseSku.Equals(GOODS_ID[i]))
			{
				if(i < 6)
				{
					AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.gem_buy,i);
					_doAddGems(i);
				}else if(i < 12){
					AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.coin_buy,i);
					_doAddCoins(i);
				}else {
					GlobalManager.savePropState(14,true);
					CarInfos.saveCar(4,true);
					PersistenceHelper.SaveLimitedTimeOfferState(false);
					AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.LTO_Level,GlobalManager.getPlayerLevel());
					AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.LTO_buysuccess,i);
					AndroidUnityInteract.OnFlurry(FlurryMgr.FlurryType.LTO_success,i);
					
					Message msg = new Message();
					msg.what = 19;
					MessageControllCentercs.getInstance().sendMessage(msg);
					
					
				}
				// Flush runs once, after whichever branch matched. An unknown SKU skips it and is
				// only logged.
				PersistenceHelper.Flush();
				return;
			}
		}
		Debug.LogError("onPurcaseSuccess, but goods id return error" + purchaseSku);
	}
	
	public void _doAddGems(int index)
	{
		GlobalManager.addGem(PlayerCareer.ShopPurchaseGem[index]);
		Message msg = new Message();
		msg.what = 12;
		msg.value1 = GlobalManager.getGem();
		MessageControllCentercs.getInstance().sendMessage(msg);
		
	}
	public void _doAddCoins(int index)
	{
		GlobalManager.addCoin(PlayerCareer.ShopPurchaseCoin[index-6]);
		Message msg = new Message();
		msg.what = 11;
		msg.value1 = GlobalManager.getCoin();
		MessageControllCentercs.getInstance().sendMessage(msg);
	}
	//每次run的时候都去更新一下
	public void ShouldUpdateInteractAcitivity()
	{
		if(AndroidUnityInteract.jc == null)
		{
			AndroidUnityInteract.jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		}
		AndroidUnityInteract.currentActivity = AndroidUnityInteract.jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	public void HasUpdateSeverTime(string str)
	{
		RealTimeWhenGetServeTime = Time.realtimeSinceStartup;
	}
}
