/*
 * Base class for AI car behaviour states. A state computes throttle, brake and steer values in
 * excute, and the state machine reads them through assignValue. Subclasses share helpers for
 * scene-dependent distance thresholds, steering toward a relative position, speed checks, and
 * stuck or rollover detection that resets the car or switches to the back state. Setting transform
 * also caches the car's CarDynamics and Rigidbody, so it must be set before Enter or any helper
 * that reads physics.
 */
using UnityEngine;
namespace DoodleTool
{
public class CarState  {

	//  the nullstate if don't need the method.
    #region pubic variable
    public float mSteerInput;
    public float mThrottleInput;
    public float mBrakeInput;
    #endregion

    #region private variable
    private Transform mTransform;
    private Transform mTarget;

    private float mRollOverTime;
    private float mStillTime;
	

    public int startWayPointIndex;
	
    private CarDynamics mCarDynamics;
    protected Rigidbody mRigidbody;


    /// <summary>
    /// Scene2 values apply when isRough is true and Scene0 values otherwise; the Attack values are
    /// squared distances.
    /// </summary>
    private const float Scene2_NextPointMagnitude = 60;
	private const float Scene0_NextPointMagnitude = 4;
	
    private const float Scene2_AttackSqrMagnitude = 100*100;
	private const float Scene0_AttackSqrMagnitude = 11*11;
	
	
    private const float Scene2_AttackBackMagnitude = 80;
	private const float Scene0_AttackBackMagnitude = 61;
	
    private const float SceneHillMaxSqrSpeed = 40*40;
	private const float SceneCommonMaxSqrSpeed = 120*120;
	
	
    //翻车时间
    private const float MaxRollOverTime = 1;
    //不动的时间
    private const float MaxStillTime = 1.5f;
	
    //倒车时间
    private const float BackTime = 1;

    private const float EnoughFightChaseProbability = 0.9f;
    private const float NotEnoughFightChaseProbability = 0.4f;
	
    /// <summary>
    /// The state checkStuck switches to when the car has been still too long.
    /// </summary>
    private CarState mBack;

    //私有

    private CarState mPreState;

    private StatePatrol mStatePatrol;

    #endregion

    #region public interface

    public virtual void Init() { }

    public CarState preState
    {
        get { return mPreState; }
        set { mPreState = value; }
    }

    public float getAStarNextPointMag()
    {
        if (isRough())
        {
            return Scene2_NextPointMagnitude;
        }
        else
        {
            return Scene0_NextPointMagnitude;
        }
    }
	
    public virtual float getAttackSqrMag()
    {
        if (isRough())
        {
            return Scene2_AttackSqrMagnitude;
        }
        else
        {
            return Scene0_AttackSqrMagnitude;
        }

    }
	
    public float getAttackBackMag()
	{
		if (isRough())
        {
            return Scene2_AttackBackMagnitude;
        }
        else
        {
            return Scene0_AttackBackMagnitude;
        }
	}
    public bool isRough()
    {
        int sceneIndex = GlobalManager.getUnitySceneIndex();
        // Only the scene whose index equals Scene.Scene2Index counts as rough.
        if ( sceneIndex== Scene.Scene2Index)
        {
            return true;
        }

        return false;
    }

    public Transform transform
    {
        get
        {
            return mTransform;
        }

        set
        {
            mTransform = value;
            // Caching here needs a non-null transform, because GetComponent is called on it at
            // once.
            this.mCarDynamics = mTransform.GetComponent<CarDynamics>();
            this.mRigidbody = mTransform.rigidbody;
        }
    }

    public Transform target
    {
        get { return mTarget; }
        set { mTarget = value; }
    }

    public CarState back
    {
        get { return this.mBack; }
        set { this.mBack = value; }
    }

    public StatePatrol hang
    {
        get
        {
            return this.mStatePatrol;
        }
        set
        {
            this.mStatePatrol = value;
        }
    }

  
    #endregion


    #region public method

    protected virtual void reset()
    {
        mStillTime = 0;

        if (this.mCarDynamics == null)
        {
            this.mCarDynamics = this.mTransform.GetComponent<CarDynamics>();
        }

    }
    public virtual void Enter(CarStateMachine_Mode1 stateMachine)
    {
        // reset runs before the Rigidbody fallback, so a subclass reset cannot rely on that
        // fallback.
        reset();
        if (this.mRigidbody == null)
        {
            this.mRigidbody = transform.rigidbody;
        }
    }

    public virtual void excute(CarStateMachine_Mode1 stateMachine)
    {
        
    }
    public virtual void Exit(CarStateMachine_Mode1 stateMachine)
    {
    }

    public virtual bool onMessage(CarStateMachine_Mode1 stateMachine , Telegram telegram)
    {
        return false;
    }

    #endregion


    public void assignValue(out float throttleInput, out float brakeInput, out float steerInput)
    {
        throttleInput = this.mThrottleInput;
        brakeInput = this.mBrakeInput;
        steerInput = this.mSteerInput;
    }

    #region 逃离

    public void retreat()
    {
        transform.GetComponent<GameCarFight>().retreat();
    }
    #endregion

    #region 卡住


    //翻车后 重置位置。
     void ResetCarPosition()
    {

		// Lifts the car 3 units and keeps only its yaw, which sets it upright. Both velocities are
		// zeroed so it does not keep tumbling.
		mTransform.position = new Vector3(mTransform.position.x, mTransform.position.y+3.0f, mTransform.position.z);
		mTransform.eulerAngles = new Vector3(0, mTransform.eulerAngles.y, 0);

        this.mRigidbody.angularVelocity = Vector3.zero;
        this.mRigidbody.velocity = Vector3.zero;


    }
    private void ResetToOriginalPosition()
    {
        this.transform.GetComponent<GameCarFightData>().setPRToOriginalPR();
    }

    public bool checkStuck(float maxStillTime)
    {

        float deltaTimeSenonds = Time.deltaTime;

        float sqrMagnitude = mRigidbody.velocity.sqrMagnitude;
        // Example: velocity (1,0,1) has squared speed 2 and counts as still. Still time adds up
        // across frames until it reaches maxStillTime, and any faster frame resets it.
        if ( sqrMagnitude<= 2)
        {
            mStillTime += deltaTimeSenonds;
            if ( mStillTime>= maxStillTime)
            {
                return true;
            }

            return false;
        }
        else
        {
            mStillTime = 0;
            return false;
        }

    }

    /// <summary>
    /// Runs two checks each frame. A rollover (slow and not all wheels on the ground for
    /// MaxRollOverTime) resets the car upright. Stillness (squared speed at most 3 for 1 second)
    /// moves the car to the back state.
    /// </summary>
    public bool checkStuck(CarStateMachine_Mode1 carFSM)
    {
        float deltaTimeSenonds =  Time.deltaTime;

        float sqrMagnitude = this.mRigidbody.velocity.sqrMagnitude;
        bool allWheelsOnGround = this.mCarDynamics.AllWheelsOnGround();

        // A squared speed under 4 means the car moves slower than 2 units per second.
        if (sqrMagnitude < 4 && !allWheelsOnGround)
        {
            mRollOverTime += deltaTimeSenonds;

            if (mRollOverTime >= MaxRollOverTime)
            {
                mRollOverTime = 0;

                this.ResetCarPosition();
                return true;
            }
        }
        else
        {
            mRollOverTime = 0;
        }


        if ( sqrMagnitude<= 3)
        {
            mStillTime += deltaTimeSenonds;
            if (mStillTime >= 1)
            {
                // From any other state, the car records where it came from and switches to back.
                // If back itself is stuck, the car returns to the recorded state and is set
                // upright.
                if (this != back)
                {
                    back.preState = this;
                    carFSM.changeState(back);
                }
                else
                {
                    
                    carFSM.changeState(back.preState);
                    this.ResetCarPosition();
                }
               	
                
                
                // True tells the caller that a state change or reset happened, so it should stop
                // this frame's driving logic.
                return true;
            }

            return false;
        }
        else
        {
            mStillTime = 0;
            return false;
        }

    }
    #endregion

    #region magnitude
    public float caculateProperSteerInput(Vector3 targetRelativePosition, float magnitude)
    {
        float x = targetRelativePosition.x;
        // Ratio of the sideways offset to the distance. Example: x 3 at distance 5 gives 0.6; the
        // clamp keeps the result within ±1.
        float ret = x / magnitude;

        return Mathf.Clamp(ret, -1, 1);
    }
    #endregion

    #region slow down
    public bool slowDown(float speedLimit)
    {
		
    	// Uses the same 12.96 scaling as modifyCarControllInput, so speedLimit is a squared,
    	// scaled speed.
    	float speedsqr = mRigidbody.velocity.sqrMagnitude * 12.96f;
		return speedsqr > speedLimit;
    }

    #endregion
}
}
