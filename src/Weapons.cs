/*
 * Gives a car one weapon at a time as a child GameObject named after its WeaponType. That child
 * carries an AI or player PropController, chosen by the car's type. arm resets the old prop, then
 * fetches or builds the new one, activates it and passes it to every registered callback. A
 * callback added later gets the current prop at once. On AI cars Start builds a WeaponLauncherMgr,
 * which Update steps only while the car has life left and the starting countdown has finished.
 */
using UnityEngine;
using System.Collections.Generic;
using DoodleTool;

public class Weapons : MonoBehaviour {
	public enum WeaponType { None, NO2, Rocket, Invincible, Bomb, TrackRocket, ExplosionSelf }

	public const float AttackAngle = 10;
	private WeaponType mType;
	private GameObject mProp;
	private List<WeaponLauncherMgr.SetPropCallBack> mCallBacks;
	private WeaponLauncherMgr mLauncher;
	private GameCarFightData mData;

	/// <summary>
	/// The int is cast as is, following declaration order (0 is None, 6 is ExplosionSelf); an int
	/// outside 0 to 6 gives a value that matches no named member.
	/// </summary>
	public static WeaponType transfer(int number) {
		return (WeaponType)number;
	}

	public static int transfer(WeaponType weaponType) {
		return (int)weaponType;
	}

	void Start() {
		mData = GetComponent<GameCarFightData>();
		// Only AI cars get a launcher, so on a player car mLauncher stays null and Update does
		// nothing.
		if (GetComponent<GameCarFight>().carType == GameCarFight.CarType.AI) {
			mLauncher = new WeaponLauncherMgr(AttackAngle);
			mLauncher.Init(transform);
		}
	}

	void Update() {
		if (mLauncher != null && mData.life > 0 && GameTime.IsGameBeginCountDownFinished()) {
			mLauncher.update();
		}
	}

	// None once the prop has been used.
	public WeaponType getWeaponType() {
		return mProp != null && mProp.active ? mType : WeaponType.None;
	}

	public void AddSetPropCallBack(WeaponLauncherMgr.SetPropCallBack callBack) {
		if (mCallBacks == null) {
			mCallBacks = new List<WeaponLauncherMgr.SetPropCallBack>();
		}
		mCallBacks.Add(callBack);
		if (mProp != null) {
			callBack(mProp);
		}
	}

	public void resetWeapon() {
		if (mProp != null) {
			// The child is only deactivated, not destroyed, so a later getProp for the same type
			// finds it again by name and reuses it.
			mProp.GetComponent<PropController>().end();
			mProp.active = false;
		}
		mProp = null;
		mType = WeaponType.None;
	}

	public void arm(WeaponType weaponType) {
		arm(weaponType, false);
	}

	// Without replace a car keeps the weapon it still holds.
	public void arm(WeaponType weaponType, bool replace) {
		if (!replace && getWeaponType() != WeaponType.None) {
			return;
		}
		// Reset comes before the None check, so arm(None, true) clears the held weapon and arms
		// nothing.
		resetWeapon();
		if (weaponType == WeaponType.None) {
			return;
		}
		mType = weaponType;
		mProp = getProp(weaponType);
		// end runs on every prop before it is activated, whether it was just built or reused from
		// an earlier arm.
		mProp.GetComponent<PropController>().end();
		mProp.active = true;
		if (mCallBacks != null) {
			foreach (WeaponLauncherMgr.SetPropCallBack callBack in mCallBacks) {
				callBack(mProp);
			}
		}
	}

	// A car's prop for a type is its child of that name, made on first use: the AI* controller on an AI car.
	private GameObject getProp(WeaponType weaponType) {
		Transform child = transform.Find(weaponType.ToString());
		if (child != null) {
			return child.gameObject;
		}
		GameObject prop = new GameObject(weaponType.ToString());
		// The new prop stays inactive while its controller is added, so the controller is not
		// enabled until arm activates the prop.
		prop.active = false;
		prop.transform.parent = transform;
		prop.transform.localPosition = Vector3.zero;
		prop.AddComponent<Weapon>().weaponType = weaponType;
		bool ai = GetComponent<GameCarFight>().carType == GameCarFight.CarType.AI;
		switch (weaponType) {
		case WeaponType.NO2:
			add<AIN2O, MotionBlurController>(prop, ai);
			break;
		case WeaponType.Rocket:
			add<AIRocketLaunch, RocketLaunch>(prop, ai);
			break;
		case WeaponType.Invincible:
			add<AIInvincible, Invincible>(prop, ai);
			break;
		case WeaponType.Bomb:
			add<AIBombLaunch, BombLauncher>(prop, ai);
			break;
		case WeaponType.TrackRocket:
			add<AITrackRocketLaunch, TrackRocketLauncher>(prop, ai);
			break;
		case WeaponType.ExplosionSelf:
			add<AIExplosionSelf, ExplosionSelf>(prop, ai);
			break;
		}
		return prop;
	}

	/// <summary>
	/// Both type arguments must be PropController subclasses; the ai flag alone decides which one
	/// is added.
	/// </summary>
	private static void add<TAI, TPlayer>(GameObject prop, bool ai) where TAI : PropController, new() where TPlayer : PropController, new() {
		if (ai) {
			prop.AddComponent<TAI>();
		} else {
			prop.AddComponent<TPlayer>();
		}
	}
}
