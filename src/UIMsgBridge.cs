/*
 * Forwards button clicks to MainUIController when one exists, and drops them otherwise.
 */
using UnityEngine;

public class UIMsgBridge {

	public static void receiveMsg(GameObject sender, ButtonClickMsg.ButtonType type) {
		if (MainUIController.instance != null) {
			MainUIController.instance.receiveMsg(sender, type);
		}
	}
}
