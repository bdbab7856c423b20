using System.Collections.Generic;

public class MessageControllCentercs {
	private static MessageControllCentercs sInstance;
	private List<MessageHandler> mHandlers = new List<MessageHandler>();

	public static MessageControllCentercs getInstance() {
		if (sInstance == null) {
			sInstance = new MessageControllCentercs();
		}
		return sInstance;
	}

	public void addHandler(MessageHandler handler) {
		if (!mHandlers.Contains(handler)) {
			mHandlers.Add(handler);
		}
	}

	public void removeHandler(MessageHandler handler) {
		mHandlers.Remove(handler);
	}

	// A copy is walked, so handlers may remove themselves or others while a message is handed out;
	// one removed before its turn is skipped.
	public void sendMessage(Message msg) {
		foreach (MessageHandler handler in mHandlers.ToArray()) {
			if (mHandlers.Contains(handler)) {
				handler.handleMessage(msg);
			}
		}
	}
}
