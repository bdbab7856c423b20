/*
 * Each frame fills the sprite with life over max life (40 of 100 gives 0.4) and turns the name red
 * once life is 0. SetCar, SetDisplay and SetDriverName must all run before the first Update.
 */
using UnityEngine;

public class DriverBloodDisplay : MonoBehaviour {
	private GameCarFightData mCar;
	private UISprite mDisplay;
	private UILabel mDriverName;

	public void SetCar(GameObject car) {
		mCar = car.GetComponent<GameCarFightData>();
	}

	public void SetDisplay(UISprite display) {
		mDisplay = display;
	}

	public void SetDriverName(UILabel driverName) {
		mDriverName = driverName;
	}

	void Update() {
		mDisplay.fillAmount = (float)mCar.life / mCar.getMaxLife();
		if (mCar.life <= 0) {
			mDriverName.color = Color.red;
		}
	}
}
