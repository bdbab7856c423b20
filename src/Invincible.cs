/// <summary>
/// Makes its car invincible for five seconds, then hides the prop.
/// </summary>
public class Invincible : PropController {
	public const float Duration = 5;

	public override void begin() {
		getCar().setInvincible(Duration);
		gameObject.active = false;
	}
}
