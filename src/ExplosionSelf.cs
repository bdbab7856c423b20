/// <summary>
/// Blasts radius 6 for 60 damage around its own car, then deactivates itself.
/// </summary>
public class ExplosionSelf : PropController {
	public const float Damage = 60;
	public const float Radius = 6;

	public override void begin() {
		blast(getCar().transform.position, Radius, Damage);
		gameObject.active = false;
	}
}
