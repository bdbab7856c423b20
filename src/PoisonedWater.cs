// 毒水的效果
public class PoisonedWater : UnityEngine.MonoBehaviour {

	public AICarsSetup carsSetup;

	public CarCameras carCameras;

	private System.Collections.Generic.List<UnityEngine.Transform> allCars;

	private System.Collections.Generic.List<GameCarFightData> allCarsData;

	private UnityEngine.Transform mTransform;
	private int allCarsNumber;
	private int modeIndex;
	// Use this for initialization
	void Start () {
		mTransform = transform;
		modeIndex = GlobalManager.getModeIndex();
	}
	// 破坏游戏车辆行为
	private void BreakCar(UnityEngine.Rigidbody colliderBody, GameCarFightData gameCarFightData) {
		colliderBody.velocity = UnityEngine.Vector3.zero;
		// Zeroes the velocity, then pushes up with a force scaled by the car's mass, so every car
		// gets the same upward acceleration whatever its mass.
		colliderBody.AddForce(UnityEngine.Vector3.up * colliderBody.mass * 100);
		string driverName = CarInfos.getAICarDriverName(gameCarFightData.driverNo);
		// In mode 1, while a crown exists, flags this driver so that a later drop of the crown
		// snaps it to the nearest generation point.
		if (modeIndex == 1 && KingCup.KingCupExits) {
			KingCup.INSTANCE.CheckResetPosition(driverName);
		}
		// Applies 10000 damage to the car body.
		gameCarFightData.suffer(null, Weapons.WeaponType.None, "CarBody", 10000, 1.0F);
		//如果毒水摧毁的是玩家的车 那么固定相机
		if (driverName == CarInfos.getPlayerDriverName()) {
			carCameras.setFixed(true);
		}

	}

	void Update () {
		if (allCars == null) {
			System.Collections.Generic.List<UnityEngine.GameObject> list = carsSetup.getAllAICars();
			int aiCarNumbers = GlobalManager.getMaxAICarNumber();
			// Caches the cars only once the list holds every AI car plus one more. Until then
			// allCarsNumber stays 0 and the loop below does nothing.
			if (aiCarNumbers + 1 == list.Count) {
				allCars = new System.Collections.Generic.List<UnityEngine.Transform>();
				allCarsData = new System.Collections.Generic.List<GameCarFightData>();

				foreach(UnityEngine.GameObject car in list) {
					allCars.Add(car.transform);
					allCarsData.Add(car.GetComponent<GameCarFightData>());
				}
				allCarsNumber = allCarsData.Count;
			}
		}
		// Y距离的计算
		float positionY = mTransform.position.y;
		
		for (int i = 0; i != allCarsNumber; i++) {
			GameCarFightData data = allCarsData[i];
			if (data.life > 0) {
				UnityEngine.Transform allCar = allCars[i];

				float y = allCar.position.y - positionY;
				// A living car at most 9 units above this object is broken. For example, with the
				// water at y 2, a car at y 10.5 gives 8.5.
				if (y <= 9.0F) {
					BreakCar(allCar.rigidbody, data);
				}
			}
		}

		if (modeIndex == 1 && KingCup.KingCupExits) {
			float y = KingCup.INSTANCE.GetTriggerTransform().position.y - positionY;
			if (y <= 9.0F) {
				// Moves a crown that has sunk as low as the cars would be broken at.
				KingCup.INSTANCE.ResetPositionImmediately();
			}
		}

	}
}
