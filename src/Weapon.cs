/// <summary>
/// Holds the weapon type that PropController.hit reports for this prop.
/// </summary>
public class Weapon : UnityEngine.MonoBehaviour {
	public Weapons.WeaponType weaponType;
}
