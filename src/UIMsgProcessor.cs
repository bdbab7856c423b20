/*
 * A clickable object that sends its buttonType with itself as sender. Subclasses may override
 * process.
 */
using UnityEngine;

public class UIMsgProcessor : MonoBehaviour {

	public ButtonClickMsg.ButtonType buttonType;

	void OnClick() {
		process();
	}

	public virtual void process() {
		UIMsgBridge.receiveMsg(gameObject, buttonType);
	}
}
