/*
 * Hides every listed dialog with all its children, skipping null entries.
 */
using UnityEngine;

public class DoodleScreen : MonoBehaviour {

	public GameObject[] dialogs = new GameObject[0];

	public void reset() {
		foreach (GameObject dialog in dialogs) {
			if (dialog != null) {
				dialog.SetActiveRecursively(false);
			}
		}
	}
}
