using UnityEngine;

/// <summary>
/// mWeaponController is fetched in Start, so calls made before Start would find it null.
/// </summary>
public class PropUsageCondition : MonoBehaviour {
	
	private WeaponController mWeaponController ;
	private WeaponPickupHandler mPickupHandler;
	public SettingsMenu settingsMenu;
	
	// Use this for initialization
	void Start () {
		mWeaponController = GetComponent<WeaponController>() ;
		mPickupHandler = new WeaponPickupHandler(this);
	}
	
	void OnDestroy(){
		mPickupHandler.remove();
	}
	
	// A click uses the prop that the player's car holds.
	void OnClick(){
		Weapons weapons = settingsMenu.selectedCar.GetComponent<Weapons>();
		Weapons.WeaponType weaponType = weapons.getWeaponType();
		if(weaponType != Weapons.WeaponType.None){
			weapons.transform.Find(weaponType.ToString()).GetComponent<PropController>().begin();
			hide();
		}
	}
	
	public void setWeapon(Weapons.WeaponType weaponType){
		mWeaponController.showWeapon(weaponType) ;
	}
	
	public void hide(){
		mWeaponController.Hide() ;
	}
	
	/// <summary>
	/// Only a false value does anything; true leaves the weapon as it is.
	/// </summary>
	public void setState(bool ready){
		if(ready){
		
		}else{
			mWeaponController.Hide() ;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
