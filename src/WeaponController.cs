/*
 * Sets the icon to the sprite named after the weapon enum value, for example "Rocket", and hides
 * the icon for None.
 */
using UnityEngine;

// The HUD's weapon icon.
public class WeaponController : MonoBehaviour {
	public UISprite icon;

	public void showWeapon(Weapons.WeaponType weaponType) {
		if (weaponType == Weapons.WeaponType.None) {
			Hide();
			return;
		}
		icon.spriteName = weaponType.ToString();
		icon.gameObject.active = true;
	}

	public void Hide() {
		icon.gameObject.active = false;
	}
}
