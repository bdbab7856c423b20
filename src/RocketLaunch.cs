using UnityEngine;

public class RocketLaunch : PropController {
	public const float Damage = 30;
	public const float Cone = 15;

	// The nearest living rival within the cone ahead takes the hit.
	public override void begin() {
		Transform car = getCar().transform;
		Vector3 forward = car.forward;
		GameCarFightData target = null;
		float nearest = float.MaxValue;
		foreach (Transform other in car.GetComponent<GameCarFight>().getOtherCars()) {
			Vector3 d = other.position - car.position;
			GameCarFightData data = other.GetComponent<GameCarFightData>();
			if (data.life > 0 && d.sqrMagnitude < nearest && Vector2.Angle(new Vector2(d.x, d.z), new Vector2(forward.x, forward.z)) <= Cone) {
				nearest = d.sqrMagnitude;
				target = data;
			}
		}
		if (target != null) {
			hit(target, Damage);
		}
		gameObject.active = false;
	}
}
