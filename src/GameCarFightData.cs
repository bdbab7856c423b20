/*
 * Holds one car's fight state: life and max life, attack factor, invincibility timer and start
 * pose. hit sends damage to the target's suffer, scaled by this car's attack factor. suffer lowers
 * life and tells the hit car's AI who hit it. On death it updates the player's death, kill and
 * level-task counters and sends a kill message. In modes 0 and 3 it also sends a score message
 * naming the killer.
 */
using UnityEngine;
using DoodleTool;

public class GameCarFightData : MonoBehaviour {
	public const int KillScore = 100;
	public int life = 100;
	public int driverNo;
	public int AICarType;
	private int mMaxLife = 100;
	private float mAttack = 1;
	private float mInvincibleTime;
	private Vector3 mOriginalPosition;
	private Quaternion mOriginalRotation;

	public void setCarOriginalPR(Vector3 position, Quaternion rotation) {
		mOriginalPosition = position;
		mOriginalRotation = rotation;
	}

	public void setPRToOriginalPR() {
		transform.position = mOriginalPosition;
		transform.rotation = mOriginalRotation;
		// Velocities are cleared so a car put back at its start does not carry its old motion.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}

	public void setMaxRealLife(int value) {
		// Sets life and max life together, so the car starts the match full.
		life = mMaxLife = value;
	}

	public int getMaxLife() {
		return mMaxLife;
	}

	public void setMaxRealAttack(float value) {
		mAttack = value;
	}

	public void SetAIMaxSpeed(int kmPerHour) {
		// Converts km/h to m/s: 72 gives 20.
		GetComponent<Drivetrain>().maxSpeed = kmPerHour / 3.6f;
	}

	public void setInvincible(float seconds) {
		mInvincibleTime = seconds;
	}

	// A hit this car deals, scaled by its attack factor.
	public void hit(GameCarFightData target, Weapons.WeaponType weaponType, float damage) {
		target.suffer(this, weaponType, "CarBody", damage, mAttack);
	}

	void Update() {
		if (mInvincibleTime > 0) {
			mInvincibleTime -= Time.deltaTime;
		}
	}

	public void suffer(GameCarFightData attacker, Weapons.WeaponType weaponType, string part, float damage, float ratio) {
		// A dead car or an invincible one ignores the hit, so a car cannot die twice.
		if (life <= 0 || mInvincibleTime > 0) {
			return;
		}
		// Rounds damage times ratio; 25 at 1.5 is 37.5, which rounds to 38.
		life -= (int)System.Math.Round(damage * ratio);
		if (attacker != null) {
			// Sent on every hit, the killing one included, before death is handled. A hit with no
			// attacker sends nothing.
			AICarMessageDispatcher.getInstance().dispatchMessage(AICarMessageDispatcher.MSG_IMMEDIATELY, attacker.driverNo, driverNo, MessageType.BeAttacked, attacker.gameObject);
		}
		if (life > 0) {
			return;
		}
		// Clamps overkill to 0 so life never shows negative.
		life = 0;
		rigidbody.velocity = Vector3.zero;
		// -1 marks a death with no attacker; driver 0 is the player.
		int killer = attacker != null ? attacker.driverNo : -1;
		if (driverNo == 0) {
			GameData.addDeadCount();
		}
		if (killer == 0) {
			countPlayerKill(weaponType);
		}
		Message kill = new Message();
		kill.what = 25;
		kill.value1 = killer;
		kill.obj1 = this;
		kill.str1 = weaponType.ToString();
		MessageControllCentercs.getInstance().sendMessage(kill);
		int mode = GlobalManager.getModeIndex();
		// Kill score goes only to a real killer, and only in modes 0 and 3.
		if (killer >= 0 && (mode == 0 || mode == 3)) {
			Message score = new Message();
			score.what = 5;
			score.str1 = CarInfos.getAICarDriverName(killer);
			score.value1 = KillScore;
			MessageControllCentercs.getInstance().sendMessage(score);
		}
	}

	private void countPlayerKill(Weapons.WeaponType weaponType) {
		GameData.addKillCount();
		bool specific = AICarType == LevelTaskData.CrashSpecificCarType;
		LevelTaskData.CrashAnyCarNum++;
		if (specific) {
			LevelTaskData.CrashSpecificCarNum++;
		}
		if (weaponType == Weapons.WeaponType.Rocket || weaponType == Weapons.WeaponType.TrackRocket) {
			LevelTaskData.CrashCarNumViaRocket++;
			if (specific) {
				LevelTaskData.CrashSpecificCarNumViaRocket++;
			}
		} else if (weaponType == Weapons.WeaponType.ExplosionSelf) {
			LevelTaskData.CrashCarViaExplosionSelf++;
			if (specific) {
				LevelTaskData.CrashSpecificCarNumViaExplosionSelf++;
			}
		}
		// Any weapon type but None, rockets and self-explosion included, counts as a prop kill.
		if (weaponType != Weapons.WeaponType.None) {
			LevelTaskData.CrashCarNumViaProps++;
		}
		// Counts the kill as a crown-holder kill when the crown owner's name matches this car's
		// driver name.
		if (KingCup.KingCupExits && KingCup.INSTANCE.GetOwnerName() == CarInfos.getAICarDriverName(driverNo)) {
			LevelTaskData.CrashKingCupOwerTimes++;
		}
	}
}
