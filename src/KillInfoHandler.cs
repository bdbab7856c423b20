/// <summary>
/// On message 25, shows the kill logo when driver 0 made the kill, and shows the blood overlay when
/// driver 0's car was destroyed.
/// </summary>
public class KillInfoHandler : MessageHandler {
	private UISprite mBlood;
	private UISprite mKillLogo;

	public KillInfoHandler(UISprite blood, UISprite killLogo) {
		mBlood = blood;
		mKillLogo = killLogo;
	}

	public override void handleMessage(Message msg) {
		if (msg.what != 25) {
			return;
		}
		if (msg.value1 == 0) {
			mKillLogo.gameObject.SetActiveRecursively(true);
		}
		if (((GameCarFightData)msg.obj1).driverNo == 0) {
			mBlood.gameObject.SetActiveRecursively(true);
		}
	}
}
