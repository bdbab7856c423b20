public class RocketLaunch : PropController {
	public const float Damage = 30;
	public const float Cone = 15;

	// The nearest living rival within the cone ahead takes the hit.
	public override void begin() {
		GameCarFightData target = nearestRival(Cone);
		if (target != null) {
			hit(target, Damage);
		}
		gameObject.active = false;
	}
}
