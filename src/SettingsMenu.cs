/*
 * On Start, clones the chosen car type's template at the scene's start pose and marks it as driver
 * 0. It records that pose as the car's original position and rotation, then registers the car with
 * the Mode component on the same object, which must be present.
 */
using UnityEngine;

public class SettingsMenu : MonoBehaviour {
	public GameObject selectedCar;

	void Start() {
		int carType = GlobalManager.getPlayerCarSetupProperties().carType;
		int sceneIndex = GlobalManager.getUnitySceneIndex();
		Vector3 position = Scene.getPlayerCarPosition(sceneIndex, carType);
		Quaternion rotation = Scene.getPlayerCarRotation(sceneIndex);
		GameObject car = (GameObject)Instantiate(PrefabSources.GetCarPrefab(carType), position, rotation);
		GameCarFightData data = car.GetComponent<GameCarFightData>();
		data.driverNo = 0;
		data.AICarType = carType;
		data.setCarOriginalPR(position, rotation);
		GetComponent<Mode>().addCar(car);
		selectedCar = car;
	}
}
