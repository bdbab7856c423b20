/*
 * AI nitro boost: Ready stores the car and target, and Update fires begin once they are within 30
 * units, then hides the object; Stop or end cancels the wait.
 */
using UnityEngine;

public class AIN2O : MotionBlurController {
	private Transform mTarget;
	private Transform mCar;
	private bool mReady;
	
	void Start () {
		mReady = false;
		mTarget = null;
	}
	
	public override void end() {
		mReady = false;
		mTarget = null;
		base.end();
	}
	
	void OnDisable() {
		mTarget = null;
	}
	
	public override void Ready(Transform car, Transform target) {
		this.mCar = car;
		this.mTarget = target;
		this.mReady = true;
	}
	
	public override void begin() {
		base.begin();
		this.gameObject.active = false;
	}
	
	public void Stop() {
		mReady = false;
		mTarget = null;
	}
	
	void Update () {
		if(mReady) {
			Vector3 targetPosition = mTarget.position;
			Vector3 carPosition = mCar.position;
			float distance = DoodleMath.DistanceSquare(targetPosition.x,targetPosition.z,
			                                           carPosition.x, carPosition.z);
			// Compared as squares using x and z only, so height difference is ignored.
			if(distance <= 30 * 30) {
				begin();
			}
		}
	}
}
