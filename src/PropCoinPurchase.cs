/*
 * The buy-with-coins button for a prop. OnClick checks the unlock level first and then the coin
 * balance, showing the matching dialog from the enclosing PropScreen; only when both checks pass
 * does it open the purchase dialog. openPurchaseDialog and findInParents are shared with
 * PropPearlPurchase.
 */
using UnityEngine;

public class PropCoinPurchase : MonoBehaviour {

	private int mPropType;

	// The widget root holds the type for PropProperty; its buttons below hold their own copy.
	public void setPropType(int propType) {
		foreach (PropCoinPurchase purchase in GetComponentsInChildren<PropCoinPurchase>(true)) {
			purchase.mPropType = propType;
		}
	}

	void OnClick() {
		PropScreen screen = findInParents<PropScreen>(transform);
		int price = PropInfo.getPropCoinPrice(mPropType);
		// The level check comes first, so a locked prop shows the unlock dialog even when coins
		// suffice. For example, prop type 3 needs level 2, so a level 1 player gets the unlock
		// dialog.
		if (GlobalManager.getPlayerLevel() < PropInfo.getPropUnlockPlayerLevel(mPropType)) {
			screen.unlockLevelDialog.SetActiveRecursively(true);
		} else if (GlobalManager.getCoin() < price) {
			screen.notEnoughCoinDialog.SetActiveRecursively(true);
		} else {
			openPurchaseDialog(transform, screen, PurchaseDialog.PurchaseType.PurchasePropWithCoin, price, mPropType);
		}
	}

	public static void openPurchaseDialog(Transform widget, PropScreen screen, PurchaseDialog.PurchaseType type, int price, int propType) {
		// Stores the zero-based index, so prop type 3 becomes 2.
		MainUIController.Start_PropIndex = propType - 1;
		screen.purchaseDialog.SetActiveRecursively(true);
		PurchaseDialog dialog = screen.purchaseDialog.GetComponent<PurchaseDialog>();
		dialog.SetCost(type, price);
		// Confirming the dialog calls Unlock on the nearest PropProperty at or above the widget.
		dialog.SetCallback(findInParents<PropProperty>(widget).Unlock);
	}

	public static T findInParents<T>(Transform trs) where T : Component {
		// Checks the starting transform itself first, then each parent up to the root, and returns
		// null when none has the component.
		for (; trs != null; trs = trs.parent) {
			T component = trs.GetComponent<T>();
			if (component != null) {
				return component;
			}
		}
		return null;
	}
}
