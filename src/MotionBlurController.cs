using UnityEngine;

// N2O: a burst of speed along the car's heading.
public class MotionBlurController : PropController {
	public const float Boost = 15;

	public override void begin() {
		Transform car = getCar().transform;
		Vector3 forward = car.forward;
		forward.y = 0;
		car.rigidbody.velocity += forward.normalized * Boost;
		gameObject.active = false;
	}
}
