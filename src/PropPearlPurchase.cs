using UnityEngine;

public class PropPearlPurchase : MonoBehaviour {

	private int mPropType;

	// The widget root holds the type for PropProperty; its buttons below hold their own copy.
	public void setPropType(int propType) {
		foreach (PropPearlPurchase purchase in GetComponentsInChildren<PropPearlPurchase>(true)) {
			purchase.mPropType = propType;
		}
	}

	void OnClick() {
		PropScreen screen = PropCoinPurchase.findInParents<PropScreen>(transform);
		int price = PropInfo.getPropPearlPrice(mPropType);
		if (GlobalManager.getGem() < price) {
			screen.notEnoughGemDialog.SetActiveRecursively(true);
		} else {
			PropCoinPurchase.openPurchaseDialog(transform, screen, PurchaseDialog.PurchaseType.PurchasePropWithGem, price, mPropType);
		}
	}
}
