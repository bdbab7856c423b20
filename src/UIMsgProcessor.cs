using UnityEngine;

public class UIMsgProcessor : MonoBehaviour {

	public ButtonClickMsg.ButtonType buttonType;

	public void OnClick() {
		process();
	}

	public virtual void process() {
		UIMsgBridge.receiveMsg(gameObject, buttonType);
	}
}
