public class UpdateCoin : MessageHandler {
	private UILabel[] mLabels;

	public UpdateCoin(UILabel[] labels) {
		mLabels = labels;
	}

	public override void handleMessage(Message msg) {
		if (msg.what == 11) {
			foreach (UILabel label in mLabels) {
				label.text = msg.value1.ToString();
			}
		}
	}
}
