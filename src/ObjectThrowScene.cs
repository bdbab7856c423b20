/// <summary>
/// Each frame, checks every car passed to SetCars against the current scene's height bounds read in
/// Awake. Any car below lowestY or above highestY gets setPRToOriginalPR. Nothing is checked until
/// SetCars is called.
/// </summary>
public class ObjectThrowScene : UnityEngine.MonoBehaviour {
	System.Collections.Generic.List<UnityEngine.Transform> mAllCars;
	private float lowestY;
	private float highestY;
	void Awake() {
		int unitySceneIndex = GlobalManager.getUnitySceneIndex();
		lowestY = Scene.LowestY[unitySceneIndex];
		highestY = Scene.HighestY[unitySceneIndex];
	}

	public void SetCars(System.Collections.Generic.List<UnityEngine.Transform> cars) {
		mAllCars = cars;
	}

	void Update () {
		if (mAllCars != null) {
			foreach (UnityEngine.Transform car in mAllCars) {
				float y = car.position.y;
				if (y < lowestY || y > highestY) {
					car.GetComponent<GameCarFightData>().setPRToOriginalPR();
				}
			}
		}
		
	}
}
