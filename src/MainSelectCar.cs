/*
 * A component holding only a serialized prop type, 1 unless changed.
 */
using UnityEngine;

public class MainSelectCar : MonoBehaviour {

	public int propType = 1;
}
