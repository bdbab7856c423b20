/// <summary>
/// Each handler registers itself with the shared message centre when it is constructed and keeps
/// receiving messages until remove is called.
/// </summary>
public abstract class MessageHandler {
	public MessageHandler() {
		MessageControllCentercs.getInstance().addHandler(this);
	}

	public void remove() {
		MessageControllCentercs.getInstance().removeHandler(this);
	}

	public abstract void handleMessage(Message msg);
}
