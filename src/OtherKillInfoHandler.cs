/// <summary>
/// A kill feed for message 25. It skips kills made by driver 0 (value1 0) and kills of driver 0's
/// car, and shifts each label's text down one line. getKillText, which the settlement screen also
/// uses, names only the destroyed driver when value1 is negative, and otherwise names the killer
/// and then the victim.
/// </summary>
public class OtherKillInfoHandler : MessageHandler {
	private UILabel[] mLines;

	public OtherKillInfoHandler(UILabel[] lines) {
		mLines = lines;
	}

	public static string getKillText(Message msg) {
		string dead = CarInfos.getAICarDriverName(((GameCarFightData)msg.obj1).driverNo);
		if (msg.value1 < 0) {
			return dead + " destroyed";
		}
		return CarInfos.getAICarDriverName(msg.value1) + " destroyed " + dead;
	}

	// The newest kill goes on the first line and older ones move down.
	public override void handleMessage(Message msg) {
		if (msg.what != 25 || msg.value1 == 0 || ((GameCarFightData)msg.obj1).driverNo == 0) {
			return;
		}
		for (int i = mLines.Length - 1; i > 0; i--) {
			mLines[i].text = mLines[i - 1].text;
		}
		mLines[0].text = getKillText(msg);
	}
}
