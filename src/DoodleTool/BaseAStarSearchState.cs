/*
 * A car state that drives toward a target along an A* route. On each reset it asks the shared
 * AStar for a route from the point nearest the car to the point nearest the target, and reverses
 * it so the route runs from start to end. Each frame it steers at the current route point and
 * advances when that point is close or has been passed. It recomputes the route after a few
 * seconds without progress and brakes in sharp turns at speed. It hands over to nextState when the
 * route runs out or the target is within the trigger distance.
 */
using UnityEngine;
using System;
namespace DoodleTool
{
public class BaseAStarSearchState :CarState {

    private int mCurrentPathIndex;
    private AStar mAStar;
    private DoodleIntArray mAStarPath;


    /// <summary>
    /// This value is replaced in the constructor by a scene-dependent one from CarState.
    /// </summary>
    private float nextPointMagnitude = 12;

    
    /// <summary>
    /// Compared with a squared distance in excute, so it holds a squared value (11*11 or 100*100).
    /// </summary>
    private float mChangeStateTrigger = 12f;

    private CarState mNextState;
    float resetTimer;

    /// <summary>
    /// Seconds allowed without reaching a route point; after each recompute it becomes 2 plus a
    /// random 1 to 3, so between 3 and 5.
    /// </summary>
    float resetTime=3;

    protected bool mRough;
    public BaseAStarSearchState()
        : base()
	{
        //e.g path contain 9 points , A* path contains 7 points
        //      startpoint 3 --- > path end point 8
        //         path:    0 1 2 3 4 5 6 7 8
        //         A*     1 0 3 6 7 8
        mAStarPath = new DoodleIntArray(30);
        // These read the active scene when the state is constructed, so the state keeps that
        // scene's thresholds.
        nextPointMagnitude = getAStarNextPointMag();
        mChangeStateTrigger = getAttackSqrMag();
        mRough = isRough();
		
	}

    public CarState nextState
    {
        get { return mNextState; }
        set { mNextState = value; }
    }

    public void setAStar( AStar astar)
    {
        this.mAStar = astar;
    }

    #region Enter excute exit
    protected override void reset()
    {
        base.reset();
        mCurrentPathIndex = 0;
        setAStarPara();

    }

    private void setAStarPara()
    {
        Vector3 targetPosition = getTargetPositon();
        Vector3 carPosition = this.transform.position;

        // World x and z map to the graph's x and y. The end point goes first because the start's
        // estimate is computed against it.
        mAStar.setEndPoint(targetPosition.x, targetPosition.z);
        mAStar.setStartPoint(carPosition.x, carPosition.z);


        mAStar.getAStarPath(this.mAStarPath);
        // getAStarPath writes the route end to start, so reversing makes index 0 the point nearest
        // the car.
        this.mAStarPath.reverse();
    }

    public virtual Vector3 getTargetPositon()
    {
        return target.position;
    }



    public override void excute(CarStateMachine_Mode1 carStateMachine)
    {
        // resetTimer is zeroed whenever a route point is reached, so the route is recomputed only
        // after resetTime seconds without progress.
        resetTimer += Time.deltaTime;
        if (resetTimer >= resetTime)
        {
            mCurrentPathIndex = 0;
            setAStarPara();
            resetTimer = 0;
            resetTime= 2 + UnityEngine.Random.Range(1f,3f);
            return;
        }
		
		AStarPoint2f[] allPoint = this.mAStar.getAllPoints();
       
        // getAStarPath writes at least the end index, and the index is kept below the route length
        // by the checks further down, so this lookup stays in range.
        AStarPoint2f currentPoint = allPoint[this.mAStarPath.getValue()[mCurrentPathIndex]];
		
        // The route point is taken into the car's local space at the car's own height; local x
        // then measures how far the point lies to the side.
        Vector3 target2d = transform.InverseTransformPoint(
            currentPoint.x, this.transform.position.y, currentPoint.y);
        float magnitude = target2d.magnitude;
		

		
        this.mThrottleInput = 1;
        this.mBrakeInput = 0;
        // Example: a point 5 units to the right and 5 ahead gives x 5 and magnitude about 7.07, so
        // steer is about 0.71.
        this.mSteerInput = caculateProperSteerInput(target2d, magnitude);

        //check stuck
        if (checkStuck(carStateMachine))
        {
            // checkStuck may already have changed state or reset the car, so the rest of this
            // frame's route logic is skipped.
            return;
        }
            
		
        modifyCarControllInput(target2d);	
      
        Vector3 carPos = this.transform.position;
        Vector3 targetPos = getTargetPositon();
            
        
        float deltaX = carPos.x - targetPos.x;
        float deltaZ = carPos.z - targetPos.z;
        // Squared horizontal distance to the target. Example: off the rough scene the trigger is
        // 121, so the handover happens within 11 units.
        float dsqr = deltaX * deltaX + deltaZ * deltaZ;




         //if passed , find next target
         int nexIndex = mCurrentPathIndex + 1;
        
         if (nexIndex < mAStarPath.Length)
         {
        
             Vector3 n2 = new Vector3(currentPoint.x, 0, currentPoint.y) - carPos;
             AStarPoint2f nextPoint = allPoint[this.mAStarPath.getValue()[nexIndex ]];
             Vector3 n1 = new Vector3(nextPoint.x, 0, nextPoint.y) - carPos;
             Vector2 v1  = new Vector2(n2.x , n2.z );
             Vector2 v2  = new Vector2(n1.x,  n1.z);
             // A negative dot product means the current and next points lie in opposite directions
             // from the car, so the car is between them and the current point counts as passed.
             if (Vector2.Dot(v1,v2) <0 )
             {
       
                 this.mCurrentPathIndex++;
                 resetTimer = 0;
                 if (mCurrentPathIndex >= mAStarPath.Length)
                 {
                     changeToNextState(carStateMachine, mNextState);
                 }
        
                 return;
             }
         }
            
        // go to  next point,  if is  less than the minitude
        if (magnitude < this.nextPointMagnitude)
        {
            this.mCurrentPathIndex++;
            resetTimer = 0;
            if (mCurrentPathIndex >= mAStarPath.Length)
            {
                changeToNextState(carStateMachine, mNextState);
                return;
            }

        }
	
        // 如果足够近 切换状态

        if (dsqr < this.mChangeStateTrigger)
        {
            changeToNextState(carStateMachine, mNextState);
        }
      
    }
    #endregion

    public virtual void modifyCarControllInput(Vector3 targetRelativePosition)
    {

        // 12.96 is 3.6 squared, so the limits below apply to (3.6 × speed)². Example: a speed of
        // 10 gives 1296, above 30*30 = 900.
        float speed2 = mRigidbody.velocity.sqrMagnitude * 12.96f;
		

        float steerInputAbs = Mathf.Abs(mSteerInput);
        //override , to brake , if the turn angle is too big and the speed is too high

        if (steerInputAbs >= 1)
        {

            {

                if (mRough)
                {
                    if (speed2 > 60 * 60)
                    {
                        mBrakeInput = 1;
                        mThrottleInput = 0;
                    }
                }
                else
                {
                    if (speed2 > 30 * 30)
                    {
                    	mBrakeInput = 1;
                    	mThrottleInput = 0;
                	}
                }
                
            }
			
        }

		
        if (steerInputAbs >= 0.4f)

        {

            {

                if (mRough)
                {
                    if (speed2 > 70 * 70)
                    {
                        mBrakeInput = 1;
                        mThrottleInput = 0;
                    }
                }
                else
                {
                    if (speed2 > 40*40)
                    {
                         mBrakeInput = 1;
                         mThrottleInput = 0;
                    }
                }
            }
        }
    }


    public virtual void changeToNextState(CarStateMachine_Mode1 carStateMachine, CarState nextState)
    {
        if (target != null)
        {
						// The target is copied onto mNextState before the switch to the nextState
						// argument.
						mNextState.target = target;
        }
        
        carStateMachine.changeState(nextState);
    }
}
}
