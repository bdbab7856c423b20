/*
 * Spawns pickups for the match. Awake picks the weapon strategy by mode: race (mode 2) gets the
 * race strategy with 5, every other mode 2. Crown mode (1) also gets a crown strategy. Update does
 * nothing until the start countdown finishes, then advances each strategy by the frame time.
 * getContainer forwards to the weapon strategy.
 */
using UnityEngine;
using System.Collections.Generic;

public class DynamicObjectGenerator : MonoBehaviour {
	public const float WeaponGenerationTime = 2;
	public const float RaceWeaponGenerationTime = 5;
	private WeaponGenerationStrategy mWeaponStrategy;
	private KingCupGenerationStrategy mKingCupStrategy;

	void Awake() {
		int mode = GlobalManager.getModeIndex();
		if (mode == 2) {
			mWeaponStrategy = new RaceWeaponGenerationStrategy(gameObject, RaceWeaponGenerationTime);
		} else {
			mWeaponStrategy = new WeaponGenerationStrategy(gameObject, WeaponGenerationTime);
		}
		if (mode == 1) {
			mKingCupStrategy = new KingCupGenerationStrategy();
		}
	}

	public List<Transform> getContainer() {
		return mWeaponStrategy.getContainer();
	}

	void Update() {
		if (!GameTime.IsGameBeginCountDownFinished()) {
			return;
		}
		float delta = Time.deltaTime;
		mWeaponStrategy.update(delta);
		if (mKingCupStrategy != null) {
			mKingCupStrategy.update(delta);
		}
	}
}
