/*
 * Drives the player's car from named Unity input axes, feeding CarController's input each frame.
 * GetInput holds the car with the handbrake while stopped, while a guide controller is active, or
 * before the countdown ends outside the guide. Otherwise it reads the axes, mirrors full steering
 * into CarControllInput, optionally caps speed and runs stuck detection. A stuck car is first
 * lifted in place; if input continues, it is returned to its stored original pose, which in mode 2
 * is first set to the nearest patrol point.
 */
using UnityEngine;
using URAction;

public class AxisCarController : CarController {
		public string throttleAxis 		= "Throttle";
		public string brakeAxis 		= "Brake";
		public string steerAxis 		= "Horizontal";
		public string handbrakeAxis 	= "Handbrake";
		public string clutchAxis		= "Clutch";
		public string shiftUpButton 	= "ShiftUp";
		public string shiftDownButton	= "ShiftDown";
		public string startEngineButton = "StartEngine";
		
		private Rigidbody myRigidbody;
		
		private float mTimer;
		private bool mStartTimer;
		private bool mStartTimer2;
		
		private int mBrakeTimes;
		private int mThrottleTimes;
		
		private DriftController mDriftController;
		private Transform mTransform;
		
		void Awake() {
			myRigidbody = rigidbody;
			mTransform = transform;
			mDriftController = new DriftController();
		}
		
		private void ResetCarPosition() {
		    mTransform.position = new Vector3(mTransform.position.x,mTransform.position.y+3f, mTransform.position.z);
		    mTransform.eulerAngles = new Vector3(0, mTransform.eulerAngles.y, 0);
		    myRigidbody.angularVelocity = Vector3.zero;
		    myRigidbody.velocity = Vector3.zero;
	  	}
		
		/// <summary>
		/// Finds the nearest patrol point and stores it as the original pose, facing the next point
		/// and wrapping to point 0 after the last.
		/// </summary>
		private void SetCarPositionToPatrolPathPoint() {
			Vector3[] path = Scene.getScenePatrol(GlobalManager.getUnitySceneIndex(), 0);
			Vector3 position = mTransform.position;
			float min = float.MaxValue;
			int pathSize = path.Length;
			int index = 0;
			for(int i = 0; i != pathSize; i++) {
				float tempDis = (position - path[i]).sqrMagnitude;
				if(tempDis < min) {
					min = tempDis;
					index = i;
				}
			}
			Vector3 direction = path[(index + 1) < pathSize ? (index + 1) : 0] - path[index];
			mGameCarFightData.setCarOriginalPR(path[index],
			                                   Quaternion.LookRotation(direction));
		}
		
		protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput,out bool startEngineInput,out int targetGear) {
            if(isStoped() || MobileCarController.GuideController || 
				(!GameTime.IsGameBeginCountDownFinished() && !GlobalManager.GetGuideInGame())) {
				throttleInput = 0.0f;
				brakeInput = 0.0f;
				steerInput = 0.0f;
				handbrakeInput = 1.0f;
				clutchInput = 0.0f;
				startEngineInput = false;
				targetGear = 0;
				// A dead car held here is also brought to a stop.
				if(mGameCarFightData.life <= 0) {
				    myRigidbody.angularVelocity = Vector3.zero;
					myRigidbody.velocity = Vector3.zero;
				}
			} else {
				startEngineInput = false;
				throttleInput = Input.GetAxisRaw(throttleAxis);
				brakeInput = Input.GetAxisRaw(brakeAxis);
				steerInput = Input.GetAxisRaw(steerAxis);
				handbrakeInput = Input.GetAxisRaw (handbrakeAxis);
				clutchInput = Input.GetAxisRaw(clutchAxis);
				
				// Throttle wins when both pedals are pressed.
				if(throttleInput > 0 && brakeInput > 0) {
				    brakeInput = 0;
				}
				float vel = myRigidbody.velocity.sqrMagnitude;
				float delta = Time.deltaTime;
				// Stuck check: after 3 s below a squared speed of 0.5 (about 0.7 m/s), frames with
				// throttle or brake are counted. More than 10 of each lifts the car and starts
				// stage two, where after another 3 s more than 5 counted frames restore the
				// original pose; moving again resets all of it.
				if(vel <= 0.5f) {
				    mTimer += delta;
				    if(mTimer > 3.0f) {
					    if (throttleInput > 0) {
						    mThrottleTimes++;
					    }
					    if (brakeInput > 0) {
						    mBrakeTimes++;
					    }
					    if (mStartTimer2) {
						    if (mThrottleTimes + mBrakeTimes > 5) {
							    if(GlobalManager.getModeIndex() == 2) {
							        SetCarPositionToPatrolPathPoint();
							    }
							    GetComponent<GameCarFightData>().setPRToOriginalPR();
							    mStartTimer2 = false;
							    mTimer = 0;
							    mBrakeTimes = 0;
							    mThrottleTimes = 0;
						    }
					    } else if(mThrottleTimes > 10 && mBrakeTimes > 10) {
						    ResetCarPosition();
						    mTimer = 0;
						    mStartTimer2 = true;
						    mBrakeTimes = 0;
						    mThrottleTimes = 0;
					    }
					}
				} else {
					mTimer = 0;
					mStartTimer2 = false;
			        mBrakeTimes = 0;
				    mThrottleTimes = 0;
				}
				// Only full deflection counts as a left or right press.
				if(steerInput >= 1.0f) {
					CarControllInput.pressRight = true;
					CarControllInput.pressLeft = false;
				} else if(steerInput <= -1.0f) {
					CarControllInput.pressRight = false;
					CarControllInput.pressLeft = true;
				} else {
					CarControllInput.pressRight = false;
					CarControllInput.pressLeft = false;
				}
				targetGear = drivetrain.gear;
				if(MobileCarController.ControllCarSpeed) {
					// Squared speed 9 is 3 m/s; above it, throttle, brake and handbrake drop to
					// zero while ControllCarSpeed is set.
					if(vel > 9.0f) {
				       throttleInput = 0;
				       brakeInput = 0;
				       handbrakeInput = 0;
					}
				}
			}
		}
}
