/*
 * Bridges game code to the Android activity through Unity's Java interop. Awake caches the
 * UnityPlayer class and its currentActivity in public statics. Most static wrappers then return a
 * fixed value when isDebugMode is set. Otherwise they call a Java method by name on the cached
 * activity when it is non-null, and fall back to a default when it is null. Duplicate instances
 * are destroyed, so one survives across scene loads. LateUpdate times a fake loading screen and
 * asks the activity to hide it once FAKE_LOADING_TIME has passed.
 */
using UnityEngine;

public class AndroidUnityInteract : MonoBehaviour
{
	///////////////////////////
	public enum FeatureViewPosType
	{
		/// <summary>
		/// Values are explicit because showFeatureView casts the type to int for the Java call, so
		/// renumbering changes what the activity receives.
		/// </summary>
		MIDDLE = 0,
		LEFT = 1,
		RIGHT = 2,
		MIDDLE_LONG = 3,
		
		Bottom_Left_Long = 4,
		Bottom_Left_Short = 5,
	}


	/// <summary>
	/// Awake fills this slot with the first component and destroys the GameObject of any later one.
	/// </summary>
	private static AndroidUnityInteract instance;
	public static float FAKE_LOADING_TIME = 5;
	public static float launchWaitTime = 0;
	public static bool isWaittingLaunch = true;
	
	public static bool isDebugMode = false;

	/// <summary>
	/// fakeLoading, fakeLoadingCount and mTimer are static, and only LateUpdate changes them. Once
	/// fakeLoading is cleared nothing sets it again, so the fake-loading sequence runs at most once
	/// per process.
	/// </summary>
	private static bool fakeLoading = true;
	private static int fakeLoadingCount = 0;
	
	private static float mTimer = 0;
	
	public static AndroidJavaClass jc = null;
	public static AndroidJavaObject currentActivity = null;
	
	private static int[] paraArray = new int[2];
	
	private static bool isShow;
	
	/// <summary>
	/// Until this runs, currentActivity is null and each wrapper takes its fallback path.
	/// </summary>
	private void Init()
	{
		jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	public bool isCreate;
	
	void Awake( )
    {

		// Init runs before the duplicate check, so even an instance about to be destroyed
		// refreshes the shared activity reference.
		Init( );
        if( instance != null )
        {
            Destroy( gameObject );
        }
        else
        {
            instance = this;
            Object.DontDestroyOnLoad( this );
        }
		isCreate = true;
	}
	
	void OnDestroy()
	{
		if( this == instance )
		{
			instance = null;
		}
	}

	
	/// <summary>
	/// The Java result is divided by 1000, so 4500 comes back as 4.5. Debug mode gives 5, and a
	/// missing activity gives 100.
	/// </summary>
	public static float GetCurrentRunTime()
	{
		if ( isDebugMode ) return 5;
		if (currentActivity != null)
		{
			return currentActivity.Call<float>("internalGetLeftTime") / 1000; 
			
		} 
		return 100;
	}
	
	public static void disableFakeLoading()
	{
		
		if ( isDebugMode ) return;
		
		if (currentActivity != null)
		{
			currentActivity.Call("internalHideFakeLoading");	
		}
	}
	
	/// <summary>
	/// Re-reads currentActivity from jc on every call. When no activity is available it returns
	/// true, so a missing activity counts as still showing.
	/// </summary>
	public static bool isFakeLoadingShowing()
	{
		if ( isDebugMode ) return false;
		if( jc != null )
		currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		return currentActivity == null || currentActivity.Call<bool>("isFakeLoadingShowing");
	}
	
	public static void disableFeatureScreen()
	{
		if ( isDebugMode ) return;
		if (currentActivity != null)
		{
			currentActivity.Call("internalDisableFeatureScreen");	
		}
	}
	

	
	
	public static void showFullScreenSmall()
	{
		{
			Debug.LogError("system.out AndroidUnityInteract showFullScreenSmall ...........");
			// isShow is set before the debug check, so it becomes true even in debug mode.
			isShow = true;
			if ( isDebugMode ) return;
			if (currentActivity != null && isShow)
			{
				currentActivity.Call("internalShowFullScreenSmall");	
			}
		}
	}
	
	public static void hideFullScreenSmall()
	{
		if ( isDebugMode ) return;
		if (currentActivity != null)
		{
			currentActivity.Call("internalHideFullScreenSmall");
		}
	}

	public static void showFullScreenSmallExit()
	{
		if ( isDebugMode ) return;
		
		isShow = true;
		if (currentActivity != null && !isShow)
		{
			currentActivity.Call("internalShowFullScreenExitSmall");
		}
	}
	
	public static long GetServeTime()
	{
		if ( isDebugMode ) return -1;
		if (currentActivity != null)
		{
			return currentActivity.Call<long>("GetServeTime");
		}
		
		return -1;
	}
	
	public static int GetDailyBonusAlreadyGet()
	{
		if ( isDebugMode ) return -1;
		if (currentActivity != null)
		{
			return currentActivity.Call<int>("getDailyBonusAlreadyGet");
		}
		
		return -1;
	}
	public static int GetDailyBonusLoginsDay()
	{
		if ( isDebugMode ) return -1;
		if (currentActivity != null)
		{
			return currentActivity.Call<int>("getDailyBonusLoginsDay");
		}
		
		return -1;
	}
	
	
	public static void SetDailyLogin()
	{
		if ( isDebugMode ) return;
		
		if (currentActivity != null)
		{
			currentActivity.Call("setDailyLogin");
		}
	}

	
	public static bool isFullScreenSmallShowing()
	{
		if ( isDebugMode ) return false;
		return currentActivity != null && currentActivity.Call<bool>("internalIsFullScreenSmallShowing");
	}
	
	public static bool isFullScreenSmallReady()
	{
		if ( isDebugMode ) return false;
		return currentActivity != null && currentActivity.Call<bool>("internalIsFulScreenSmallReady");
	}
	
	public static void showFeatureView( FeatureViewPosType type )
	{
		// These first three lines run on every call, whatever isDebugMode is.
		JavaInf.ShowInterstitialAd(new object[] { "INTER_AD_1" });
		Debug.LogError("system.out AndroidUnityInteract showFeatureView INTER_AD_1...........");
		isShow = true;
		if (isShow)	{}
		else
		{
			if ( isDebugMode ) return;
			if (currentActivity != null)
			{
				currentActivity.Call("internalShowFeatureView",new object[] { (int)type });	
			}
		}
	}
	
	public static void hideFeatureView()
	{
		if ( isDebugMode ) return;
		if (currentActivity != null)
		{
			currentActivity.Call("internalHideFeatureView");	
		}
	}
	
	
	
	
	
	public static void showVideoAd()
	{
		Debug.LogError("system.out AndroidUnityInteract showVideoAd...........");
		isShow = true;
		if (isShow) {}
		else
		{
			if ( isDebugMode ) return;
			if (currentActivity != null)
			{
				currentActivity.Call("showVideoAd");
			}
		}
	}
	
	public static bool isVideoAdLoaded()
	{
		if ( isDebugMode ) return false;
		return currentActivity != null && currentActivity.Call<bool>("isVideoAdLoaded");
	}
	
	
	
	public static void showMoreGames()
	{
		if ( isDebugMode ) return;
		if (currentActivity != null)
		{
			OnFlurry(FlurryMgr.FlurryType.More_Game_click,1);
			currentActivity.Call("internalMoreGames");	
		}
	}
	
	
	public static void Rate()
	{
		if ( isDebugMode ) return;
		if (currentActivity != null)
		{
			currentActivity.Call("internalDirectToMarket");	
		}
	}
	
	public static void BuyPlayerSuccess()
	{
		if ( isDebugMode ) return;
		if (currentActivity != null)
		{
			currentActivity.Call("internalSuccessfullyPurchased");	
		}
	}
	
	public static void OnFlurry(FlurryMgr.FlurryType flurryType,int para )
	{
		if ( isDebugMode ) return;
		
		// Slot 0 holds the event's enum ordinal and slot 1 the caller's value, and the array goes
		// to Java as one argument. For example, OnFlurry(gem_buy, 2) sends {10, 2}, because
		// gem_buy is the eleventh FlurryType member.
		paraArray[0] = (int)flurryType;
		paraArray[1] = para;
		if (currentActivity != null)
		{
			currentActivity.Call("internalFlurryButton", new object[] { paraArray });	
		}
	}
	
	void OnApplicationQuit()
	{
		// Quitting the app reaches the activity through onExitGame, which returns early in debug
		// mode.
		onExitGame();
	}
	
	void OnApplicationPause()
	{
		
	}
	
	void Start()
	{
	}
	
	
	public static void onExitGame()
	{
		if ( isDebugMode ) return;
		
		if (currentActivity != null)
		{
			currentActivity.Call("internalExitGame");
		
		}
		
	}
	
	public static void cancleNotification(int id)
	{
		if ( isDebugMode ) return;
		
		if (currentActivity != null)
		{
			currentActivity.Call("internalCancelNotification", new object[] { id });
		
		}
		
	}
	

	//仅用于控制假loading
	void LateUpdate()
    {
		// Each frame adds deltaTime until mTimer reaches FAKE_LOADING_TIME (5 by default). On that
		// first frame fakeLoadingCount only goes from 0 to 1. On the next frame the count is above
		// zero, so the loading is hidden and the timer stops. With 0.02 s frames, hiding happens
		// near 5.02 s. In debug mode disableFakeLoading does nothing, but the flags are still
		// cleared.
		if(fakeLoading)
		{
			mTimer += Time.deltaTime;
			if(mTimer >= FAKE_LOADING_TIME)
			{
				if(fakeLoadingCount > 0)
				{
					disableFakeLoading();
					fakeLoading = false;
					isWaittingLaunch = false;
				}
				fakeLoadingCount = fakeLoadingCount+1;
			}
		}
	}
}
