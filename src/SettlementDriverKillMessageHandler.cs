/// <summary>
/// Shows the latest message 25 kill on one label, whoever the killer or victim.
/// </summary>
public class SettlementDriverKillMessageHandler : MessageHandler {
	private UILabel mLabel;

	public SettlementDriverKillMessageHandler(UILabel label) {
		mLabel = label;
	}

	public override void handleMessage(Message msg) {
		if (msg.what == 25) {
			mLabel.text = OtherKillInfoHandler.getKillText(msg);
		}
	}
}
