using UnityEngine;

public class TrackRocketLauncher : PropController {
	public const float Damage = 40;
	public Rigidbody target;

	public void launch() {
		if (target != null) {
			hit(target.GetComponent<GameCarFightData>(), Damage);
		}
	}
}
