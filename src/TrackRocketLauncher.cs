using UnityEngine;

public class TrackRocketLauncher : PropController {
	public const float Damage = 40;
	public Rigidbody target;

	public void launch() {
		if (target != null) {
			hit(target.GetComponent<GameCarFightData>(), Damage);
		}
	}

	// Homes on the nearest living rival.
	public override void begin() {
		Vector3 position = getCar().transform.position;
		float nearest = float.MaxValue;
		foreach (Transform other in getCar().GetComponent<GameCarFight>().getOtherCars()) {
			float d = (other.position - position).sqrMagnitude;
			if (other.GetComponent<GameCarFightData>().life > 0 && d < nearest) {
				nearest = d;
				target = other.rigidbody;
			}
		}
		launch();
		target = null;
		gameObject.active = false;
	}
}
