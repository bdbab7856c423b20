/*
 * Lazily builds template GameObjects for cars, scene pickups, the king cup and UI pieces, and
 * caches them in static fields for callers to Instantiate. Each getter checks its cache with
 * Unity's object bool, which turns false once the object is destroyed, then builds with create and
 * stores the result. Only roots are made inactive; their children stay active, so they show as
 * soon as a clone's root is activated.
 */
using UnityEngine;

// Prefabs built in code, once, inactive; rebuilt when an unload has destroyed them.
public partial class PrefabSources {
	/// <summary>
	/// Indexed by carType - 1, so valid car types run from 1 to 14.
	/// </summary>
	private static GameObject[] sCars = new GameObject[14];
	/// <summary>
	/// Indexed by Weapons.transfer, which must give 0 to 6.
	/// </summary>
	private static GameObject[] sSceneWeapons = new GameObject[7];
	private static GameObject sKingCupContainer;
	private static GameObject sEffectDiamond;
	private static GameObject sUIDriverName;
	private static GameObject sUIDriverBlood;

	/// <summary>
	/// A root (null parent) is deactivated. A child is only parented and takes on the inactive
	/// state from its root.
	/// </summary>
	private static GameObject create(string name, GameObject parent) {
		GameObject obj = new GameObject(name);
		if (parent == null) {
			obj.active = false;
		} else {
			obj.transform.parent = parent.transform;
		}
		return obj;
	}

	// The ground is not rebuilt, so the body box is tall enough to meet pickups and crowns at any arena height.
	public static GameObject GetCarPrefab(int carType) {
		// Car type 1 uses slot 0; type 15 throws.
		GameObject car = sCars[carType - 1];
		if (!car) {
			car = create("Car" + carType, null);
			car.tag = "Car";
			car.AddComponent<Rigidbody>().mass = 1000;
			car.AddComponent<GameCarFight>();
			car.AddComponent<GameCarFightData>();
			car.AddComponent<Weapons>();
			car.AddComponent<Drivetrain>();
			car.AddComponent<CarDynamics>();
			// The Shadow child is created under the car and handed to CarEffect.
			car.AddComponent<CarEffect>().shadow = create("Shadow", car);
			car.AddComponent<SoundController>();
			car.AddComponent<AxisCarController>();
			car.AddComponent<AerodynamicResistance>();
			create("Body", car).AddComponent<BoxCollider>().size = new Vector3(2, 100, 4);
			sCars[carType - 1] = car;
		}
		return car;
	}

	/// <summary>
	/// The king cup template is a KingCup with a 3×3×3 trigger child that reports to it through
	/// KingCupTrigger, plus empty PreKingCup and Destination children that it references.
	/// </summary>
	public static GameObject GetKingCupContainer() {
		if (!sKingCupContainer) {
			sKingCupContainer = create("KingCup", null);
			KingCup kingCup = sKingCupContainer.AddComponent<KingCup>();
			kingCup.trigger = create("Trigger", sKingCupContainer);
			BoxCollider box = kingCup.trigger.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(3, 3, 3);
			kingCup.trigger.AddComponent<KingCupTrigger>().kingCup = kingCup;
			kingCup.preKingCup = create("PreKingCup", sKingCupContainer);
			kingCup.destinationObject = create("Destination", sKingCupContainer);
		}
		return sKingCupContainer;
	}

	/// <summary>
	/// The six public weapon getters share this builder, one template per type. Each template is a
	/// 3-unit trigger box whose SceneWeapon holds the type, named after the enum, for example
	/// "SceneWeaponRocket".
	/// </summary>
	private static GameObject getSceneWeapon(Weapons.WeaponType weaponType) {
		int index = Weapons.transfer(weaponType);
		if (!sSceneWeapons[index]) {
			GameObject weapon = create("SceneWeapon" + weaponType, null);
			BoxCollider box = weapon.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(3, 3, 3);
			weapon.AddComponent<SceneWeapon>().weaponType = weaponType;
			sSceneWeapons[index] = weapon;
		}
		return sSceneWeapons[index];
	}

	public static GameObject GetSceneWeaponNo2() {
		return getSceneWeapon(Weapons.WeaponType.NO2);
	}

	public static GameObject GetSceneWeaponRocket() {
		return getSceneWeapon(Weapons.WeaponType.Rocket);
	}

	public static GameObject GetSceneWeaponInvincible() {
		return getSceneWeapon(Weapons.WeaponType.Invincible);
	}

	public static GameObject GetSceneWeaponBomb() {
		return getSceneWeapon(Weapons.WeaponType.Bomb);
	}

	public static GameObject GetSceneWeaponTrackRocket() {
		return getSceneWeapon(Weapons.WeaponType.TrackRocket);
	}

	public static GameObject GetSceneWeaponExplosionSelf() {
		return getSceneWeapon(Weapons.WeaponType.ExplosionSelf);
	}

	/// <summary>
	/// An empty object with no components.
	/// </summary>
	public static GameObject GetEffectDiamond() {
		if (!sEffectDiamond) {
			sEffectDiamond = create("EffectDiamond", null);
		}
		return sEffectDiamond;
	}

	public static GameObject GetUIDriverName() {
		if (!sUIDriverName) {
			sUIDriverName = create("DriverName", null);
			sUIDriverName.AddComponent<UILabel>();
		}
		return sUIDriverName;
	}

	/// <summary>
	/// The UISprite sits on a Blood child, one level below the DriverBlood root.
	/// </summary>
	public static GameObject GetUIDriverBlood() {
		if (!sUIDriverBlood) {
			sUIDriverBlood = create("DriverBlood", null);
			create("Blood", sUIDriverBlood).AddComponent<UISprite>();
		}
		return sUIDriverBlood;
	}
}
