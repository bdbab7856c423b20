/*
 * Switches a car's shadow object and all its children on or off.
 */
using UnityEngine;

public class CarEffect : MonoBehaviour {
	public GameObject shadow;

	public void setShadowState(bool on) {
		shadow.SetActiveRecursively(on);
	}
}
