// Stand-in for the vehicle physics package: car controllers, a plain drivetrain, car dynamics, sound and cameras.
using UnityEngine;

public abstract class CarController : MonoBehaviour {
	protected Drivetrain drivetrain;
	protected GameCarFightData mGameCarFightData;

	protected abstract void GetInput(out float throttle, out float brake, out float steer, out float handbrake, out float clutch, out bool startEngine, out int targetGear);

	protected bool isStoped() {
		return GameData.GameOver;
	}

	// AxisCarController and AICarController declare their own Awake, so the parts are fetched here.
	protected void Start() {
		drivetrain = GetComponent<Drivetrain>();
		mGameCarFightData = GetComponent<GameCarFightData>();
	}

	protected void FixedUpdate() {
		float throttle, brake, steer, handbrake, clutch;
		bool startEngine;
		int gear;
		GetInput(out throttle, out brake, out steer, out handbrake, out clutch, out startEngine, out gear);
		if (mGameCarFightData.life <= 0) {
			throttle = 0;
			brake = 0;
			handbrake = 1;
		}
		drivetrain.Drive(this, throttle, brake, steer, handbrake);
	}
}

public class Drivetrain : MonoBehaviour {
	public int gear = 1;
	public float maxSpeed = 30;
	public float acceleration = 8;
	public float brakeDeceleration = 16;
	public float turnSpeed = 90;
	private CarController mController;

	public void SetController(CarController controller) {
		mController = controller;
	}

	// Plain motion on the ground plane: speed along the heading, turned by steer.
	public void Drive(CarController from, float throttle, float brake, float steer, float handbrake) {
		if (!mController) {
			mController = GetComponent<CarController>();
		}
		if (from != mController) {
			return;
		}
		float dt = Time.deltaTime;
		Rigidbody body = rigidbody;
		Vector3 forward = transform.forward;
		forward.y = 0;
		forward = forward.normalized;
		float speed = Vector3.Dot(body.velocity, forward);
		if (throttle > 0 && speed < maxSpeed) {
			speed = Mathf.Min(maxSpeed, speed + acceleration * throttle * dt);
		}
		if (brake > 0) {
			speed = speed > 0 ? Mathf.Max(0, speed - brakeDeceleration * brake * dt) : Mathf.Max(-maxSpeed * 0.3f, speed - acceleration * brake * dt);
		}
		if (handbrake > 0) {
			speed = towardZero(speed, 2 * brakeDeceleration * handbrake * dt);
		} else if (throttle <= 0 && brake <= 0) {
			speed = towardZero(speed, dt);
		}
		if (speed > maxSpeed) {
			speed = Mathf.Max(maxSpeed, speed - 5 * dt);
		}
		// Like the engine, a NaN input is refused rather than written into the car's pose.
		if (float.IsNaN(steer)) {
			steer = 0;
		}
		float turn = steer * turnSpeed * dt * Mathf.Clamp(speed / 5, -1, 1);
		transform.rotation = Quaternion.Euler(0, turn, 0) * transform.rotation;
		forward = Quaternion.Euler(0, turn, 0) * forward;
		body.velocity = forward * speed;
	}

	private static float towardZero(float value, float step) {
		return value > 0 ? Mathf.Max(0, value - step) : Mathf.Min(0, value + step);
	}
}

public class CarDynamics : MonoBehaviour {
	public float airDensity = 1.2f;
	public bool skidMarks = true;

	public bool AllWheelsOnGround() {
		return (transform.rotation * Vector3.up).y > 0.7f;
	}

	public void SetSkidMarks(bool on) {
		skidMarks = on;
	}
}

public class SoundController : MonoBehaviour {
}

// Touch steering is a device the stand-in does not have: it gives no input.
public class MobileCarController : CarController {
	public static bool GuideController;
	public static bool ControllCarSpeed;

	protected override void GetInput(out float throttle, out float brake, out float steer, out float handbrake, out float clutch, out bool startEngine, out int targetGear) {
		throttle = brake = steer = handbrake = clutch = 0;
		startEngine = false;
		targetGear = drivetrain.gear;
	}
}

public class CarCameras : MonoBehaviour {
	public bool fixedView;

	public void setFixed(bool on) {
		fixedView = on;
	}
}

namespace URAction {
	public class DriftController {
	}
}
