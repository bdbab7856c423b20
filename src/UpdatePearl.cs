public class UpdatePearl : MessageHandler {
	private UILabel[] mLabels;

	public UpdatePearl(UILabel[] labels) {
		mLabels = labels;
	}

	public override void handleMessage(Message msg) {
		if (msg.what == 12) {
			foreach (UILabel label in mLabels) {
				label.text = msg.value1.ToString();
			}
		}
	}
}
