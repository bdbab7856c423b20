/// <summary>
/// On a message 25 whose killer is driver 0, unregisters itself and tells aiCarsSetup to finish the
/// guide kill.
/// </summary>
public class GuideKillFinishRecoverCars : MessageHandler {
	public AICarsSetup aiCarsSetup;

	public override void handleMessage(Message msg) {
		if (msg.what == 25 && msg.value1 == 0) {
			remove();
			aiCarsSetup.FinishGuideKill();
		}
	}
}
