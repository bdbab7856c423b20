/*
 * Lets static callers switch the on-screen guide from its purchase-car step to its add-speed step
 * through the instance registered in Awake. The call does nothing once that object is destroyed.
 */
using UnityEngine;

public class GuideController : MonoBehaviour {

	private static GuideController instance;

	public GameObject purchaseCarStep;
	public GameObject addSpeedStep;

	void Awake() {
		instance = this;
	}

	void OnDestroy() {
		if (instance == this) {
			instance = null;
		}
	}

	public static void ShowPurchaseAddSpeed() {
		if (instance == null) {
			return;
		}
		instance.purchaseCarStep.SetActiveRecursively(false);
		instance.addSpeedStep.SetActiveRecursively(true);
	}
}
