/*
 * Shows a price, a coin price and "Level N" text on three labels.
 */
using UnityEngine;

public class CoinPrice : MonoBehaviour {

	public UILabel price;
	public UILabel coinPrice;
	public UILabel unlockLevel;

	public void setPrice(int value) {
		price.text = value.ToString();
	}

	public void setCoinPrice(int value) {
		coinPrice.text = value.ToString();
	}

	public void setUnlockLevel(int level) {
		unlockLevel.text = "Level " + level;
	}
}
