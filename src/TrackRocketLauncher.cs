using UnityEngine;

public class TrackRocketLauncher : PropController {
	public const float Damage = 40;
	public Rigidbody target;

	// The player's homing rocket: the nearest living, shown rival on any side is its target.
	public override void begin() {
		GameCarFightData rival = nearestRival(180);
		target = rival != null ? rival.rigidbody : null;
		launch();
		gameObject.active = false;
	}

	public void launch() {
		if (target != null && target.gameObject.active) {
			hit(target.GetComponent<GameCarFightData>(), Damage);
		}
	}
}
