/*
 * Handles the Android back key on the prop screen. Each press closes at most one open dialog,
 * checked in a fixed order, and asks to go to the main screen only when none is open. Start
 * registers a reward-video completion handler for the Purchase screen type, and OnDestroy removes
 * it.
 */
using UnityEngine;

public class PropScreen : MonoBehaviour {

	public GameObject purchaseDialog ;
	public GameObject notEnoughGemDialog ;
	public GameObject notEnoughCoinDialog;
	public GameObject unlockLevelDialog;
	public GameObject videoReward ;

	private MessageHandler mVideoRewardCompleted ;

	// Use this for initialization
	void Start () {
		RewardVideoCompleted rewardVideoCompleted = new RewardVideoCompleted() ;
		rewardVideoCompleted.screenType = RewardVideo.ScreenType.Purchase;
		// When a reward video completes, ShowVideoRewardCompleted is called with the reward type.
		rewardVideoCompleted.SetCallBack(ShowVideoRewardCompleted);
		mVideoRewardCompleted = rewardVideoCompleted;
	}
	
	void ShowVideoRewardCompleted( int rewardType ){
		// The reward type is set before activation, so the dialog is filled when it appears.
		videoReward.GetComponent<RewardVideoDialog>().SetReward( rewardType );
		videoReward.SetActiveRecursively(true) ;
	}

	void OnDestroy() {
		if( mVideoRewardCompleted != null ){
			mVideoRewardCompleted.remove() ;
		}
	}

	// Update is called once per frame
	void Update () {
		bool keyBack = PlatformMgr.IsKeyBackDown();
		if (keyBack){
			// Back is ignored entirely while either guide state is active.
			if (GlobalManager.GetGuideFirstGameState() || GlobalManager.GetGuidePurchaseCarState())
				return ;
			
			// Only videoReward is null-checked; the other four dialogs must be assigned.
			if( videoReward != null && videoReward.active ){
				videoReward.SetActiveRecursively(false) ;
				return ;
			}
			
			if(purchaseDialog.active){
				purchaseDialog.SetActiveRecursively(false) ;
				return ;
			}
			
			if(notEnoughGemDialog.active){
				notEnoughGemDialog.SetActiveRecursively(false) ;
				return ;
			}
			
			if(notEnoughCoinDialog.active){
				notEnoughCoinDialog.SetActiveRecursively(false) ;
				return ;
			}
			
			if(unlockLevelDialog.active){
				unlockLevelDialog.SetActiveRecursively(false) ;
				return ;
			}
			
			UIMsgBridge.receiveMsg(gameObject, ButtonClickMsg.ButtonType.GotoMainScreen) ;
		}
	}
}
