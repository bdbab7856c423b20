/// <summary>
/// Blasts radius 8 for 50 damage around its car, then deactivates itself.
/// </summary>
public class BombLauncher : PropController {
	public const float Damage = 50;
	public const float Radius = 8;

	public override void begin() {
		blast(getCar().transform.position, Radius, Damage);
		gameObject.active = false;
	}
}
