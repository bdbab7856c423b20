using UnityEngine;
using System.Collections.Generic;

public class GameCarFight : MonoBehaviour {
	public enum CarType { Player, AI }

	public CarType carType = CarType.Player;
	private List<Transform> mOtherCars;

	public void setup(List<GameObject> all) {
		List<Transform> others = getOtherCars();
		others.Clear();
		foreach (GameObject car in all) {
			if (car != gameObject) {
				others.Add(car.transform);
			}
		}
	}

	// The same list all along, so those who took it early see the cars once setup fills it.
	public List<Transform> getOtherCars() {
		if (mOtherCars == null) {
			mOtherCars = new List<Transform>();
		}
		return mOtherCars;
	}

	public void retreat() {
		AICarController controller = GetComponent<AICarController>();
		if (controller != null) {
			controller.reset();
		}
	}
}
