/// <summary>
/// On message 23, calls the callback with RewardVideo.rewardType, but only when
/// RewardVideo.screenType matches this handler's screenType. SetCallBack must be called first.
/// </summary>
public class RewardVideoCompleted : MessageHandler {
	public delegate void CallBack(int rewardType);

	public RewardVideo.ScreenType screenType;
	private CallBack mCallBack;

	public void SetCallBack(CallBack callBack) {
		mCallBack = callBack;
	}

	public override void handleMessage(Message msg) {
		if (msg.what == 23 && RewardVideo.screenType == screenType) {
			mCallBack(RewardVideo.rewardType);
		}
	}
}
