/// <summary>
/// Writes value1 into every label when the message code equals what, which is 11 here; subclasses
/// change what.
/// </summary>
public class UpdateCoin : MessageHandler {
	private UILabel[] mLabels;
	protected int what = 11;

	public UpdateCoin(UILabel[] labels) {
		mLabels = labels;
	}

	public override void handleMessage(Message msg) {
		if (msg.what == what) {
			foreach (UILabel label in mLabels) {
				label.text = msg.value1.ToString();
			}
		}
	}
}
