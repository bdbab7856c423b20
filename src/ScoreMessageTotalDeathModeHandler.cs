/// <summary>
/// Adds message 5's value1 to the score of the driver named in str1, without touching any UI.
/// </summary>
public class ScoreMessageTotalDeathModeHandler : MessageHandler {
	public override void handleMessage(Message msg) {
		if (msg.what == 5 && msg.str1 != null) {
			GameData.addScoreNumber(msg.str1, msg.value1);
		}
	}
}
