// 竞速模式下的武器生成
public class RaceWeaponGenerationStrategy : WeaponGenerationStrategy {
	private int mCurrentIndex;

	public RaceWeaponGenerationStrategy(UnityEngine.GameObject parent, float weaponGenerationTime):base(parent, weaponGenerationTime) {
		// The timer starts at 2, so the first group appears 2 seconds earlier than later ones.
		mTimer = 2.0F;
	}



	public override void update (float deltaTime) {
		mTimer += deltaTime;

		if (mTimer >= WeaponGenerationTime) {
			mTimer = 0;
			int index = mCurrentIndex ;
			if (index < 0) {
				return ;
			}
			// The group number, not a slot index, is passed here. If that slot was just cleared,
			// nothing spawns and mCurrentIndex does not advance this interval.
			bool contains = updateAllVisibleWeapons(index);
			if (!contains) {
				// Each group covers three consecutive slots, so group 1 fills slots 3, 4 and 5.
				// The group counter wraps at getMaxWeapons()/3.
				index *= 3;
				generateWeapon(index);
				generateWeapon(index + 1);
				generateWeapon(index + 2);
				mCurrentIndex ++;
				if (mCurrentIndex >= getMaxWeapons()/ 3) {
					mCurrentIndex = 0;
				}
			}
		}
	}
}
