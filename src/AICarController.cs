/*
 * Drives an AI car by supplying CarController with per-frame inputs from a state machine chosen by
 * game mode, which follows a patrol path. Awake assigns a unique id, registers the car with
 * AICarManager and picks the machine from the global mode index. setPatrol must then hand the path
 * to the machine, because GetInput only consults it once a path is set. GetInput also overrides
 * the machine when steering is at full lock at speed, and runs two stuck timers that either lift
 * the car upright or return it to its original pose.
 */
using UnityEngine;
using DoodleTool;

public class AICarController:CarController
{
	private Vector3[] path;
	private CarStateMachine_Mode1 carStateMachine;
	private CarStateMachine_Mode1 carStateMachine2;
	private CarStateMachine_Mode1 carStateMachine3;
	private int id;
	/// <summary>
	/// Static counter shared by every instance; each Awake takes the next value, so ids start at 0
	/// and are unique within a run.
	/// </summary>
	private static int sID = 0;
	private CarStateMachine_Mode1 currentStateMachine;
	private Rigidbody myRigidbody;
	
	private CarDynamics myCarDynamics;
	private Transform mTransform;
	private CarBasicProperties mCarBasicProperties;
	
	private int mBrakeTimes;
	private int mThrottleTimes;
	private float timer1;
	private bool startTimer1;
	private float timer2;
	
	void Awake() {
		id = sID++;
		AICarManager.getInstance().registerEntity(this);
		int mode = GlobalManager.getModeIndex();
		// Modes 0 and 3 and any unknown index use the Mode1 machine; mode 1 uses Mode2 and mode 2
		// uses Mode3.
		if(mode == 3) {
			currentStateMachine = new CarStateMachine_Mode1();
		} else if(mode == 0) {
			currentStateMachine = new CarStateMachine_Mode1();
		} else if(mode == 1) {
			currentStateMachine = new CarStateMachine_Mode2();
		} else if(mode == 2) {
			currentStateMachine = new CarStateMachine_Mode3();
		} else {
			currentStateMachine = new CarStateMachine_Mode1();
		}
		myRigidbody = rigidbody;
		mTransform = transform;
		myCarDynamics = GetComponent<CarDynamics>();
		
		mGameCarFightData = GetComponent<GameCarFightData>();
	}
	
	void OnDestroy() {
		AICarManager.getInstance().removeEntity(this);
	}
	
	/// <summary>
	/// Copies the transform, path and angles into the state machine before calling init, so init
	/// sees them; calling this again calls init again with the new path.
	/// </summary>
	public void setPatrol(Vector3[] patrolPath,float[] pathAngles) {
		path = patrolPath;
		if(currentStateMachine != null) {
			currentStateMachine.transform = transform;
			currentStateMachine.path = path;
			currentStateMachine.pathAngle = pathAngles;
			currentStateMachine.init();
		}
	}
	
	public void reset() {
		if(currentStateMachine != null) {
			currentStateMachine.reset();
		}
	}
	
	public void setAStar(AStar astar) {
		if(currentStateMachine != null) {
			currentStateMachine.setAStar(astar);
		}
	}
	
	public int getID() {
		return id;
	}
	
	public bool handleMessage(Telegram telegram) {
		if(currentStateMachine != null) {
			return currentStateMachine.handleMessage(telegram);
		}
		return false;
	}
	
	private void ResetCarPosition() {
	    mTransform.position = new Vector3(mTransform.position.x,mTransform.position.y+3f, mTransform.position.z);
	    mTransform.eulerAngles = new Vector3(0, mTransform.eulerAngles.y, 0);
	    myRigidbody.angularVelocity = Vector3.zero;
	    myRigidbody.velocity = Vector3.zero;
	}
	
	protected override void GetInput(out float throttleInput, out float brakeInput, 
	                                 out float steerInput, out float handbrakeInput,
	                                 out float clutchInput, out bool startEngineInput,
	                                 out int targetGear) {
		// Before the countdown ends, while stopped or during the in-game guide, the car is held
		// with full handbrake in gear 1 and the engine not started.
		if(isStoped() || !GameTime.IsGameBeginCountDownFinished() || GlobalManager.GetGuideInGame()) {
			throttleInput = 0.0f;
			brakeInput = 0.0f;
			steerInput = 0.0f;
			handbrakeInput = 1.0f;
			clutchInput = 0.0f;
			startEngineInput = false;
			targetGear = 1;
		} else {
			throttleInput = 1.0f;
			brakeInput = 0.0f;
			steerInput = 0.0f;
			handbrakeInput = 0.0f;
			clutchInput = 0.0f;
			startEngineInput = true;
			targetGear = drivetrain.gear;
			// A dead car coasts with no throttle and the engine off, and the state machine is
			// skipped.
			if(mGameCarFightData.life <= 0) {
				throttleInput = 0.0f;
				startEngineInput = false;
			} else {
				// Without a path the defaults above stand: full throttle and no steering.
				if(currentStateMachine != null && currentStateMachine.path != null) {
					this.currentStateMachine.update(out throttleInput, out brakeInput, out steerInput);
				}
			}
			Vector3 velocity = myRigidbody.velocity;
			// Squared speed in (km/h)^2, since m/s squared is multiplied by 3.6 squared; so 400 is
			// 20 km/h, 12 is about 3.5 km/h and 6 is about 2.4 km/h.
			float speedKmSq = velocity.sqrMagnitude * 3.6f * 3.6f;
			if(speedKmSq >= 400) {
				// Full-lock steering above 20 km/h engages the handbrake and cuts throttle.
				if(steerInput >= 1.0f || steerInput <= -1.0f) {
					handbrakeInput = 1.0f;
					throttleInput = 0;
				}
			}
			float delta = Time.deltaTime;
			
			// When not all wheels are on the ground at almost zero speed, timer1 runs; after 2.5 s
			// of that, ResetCarPosition lifts the car 3 units, zeroes pitch and roll and stops it.
			if(!myCarDynamics.AllWheelsOnGround() && speedKmSq <= 12) {
				startTimer1 = true;
			} else {
				startTimer1 = false;
			}
			if(speedKmSq < 6) {
				timer2 += delta;
				if (throttleInput > 0) {
					mThrottleTimes++;
				}
				if (brakeInput > 0) {
					mBrakeTimes++;
				}
				// After 10 s of near standstill with more than 10 frames of throttle or brake
				// input counted, the car is returned to its stored original position and rotation
				// and the counters restart.
				if (timer2 >= 10f && mThrottleTimes + mBrakeTimes > 10) {
					GetComponent<GameCarFightData>().setPRToOriginalPR();
					timer2 = 0;
					mThrottleTimes = 0;
					mBrakeTimes = 0;
				}
			} else {
				timer2 = 0f;
				mThrottleTimes = 0;
				mBrakeTimes = 0;
			}
			if(startTimer1) {
				timer1 += delta;
				if(timer1 >= 2.5f) {
				    ResetCarPosition();
					timer1 = 0;
					startTimer1 = false;
				}
			} else {
				timer1 = 0f;
			}
		}
	}
}
