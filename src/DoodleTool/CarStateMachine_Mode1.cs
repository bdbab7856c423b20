/*
 * Finite state machine for one AI car in fight mode. The constructor builds every state, links
 * patrol, attack on road, attack, back and back to patrol, and creates a global state. A caller
 * then sets transform and path, optionally an AStar, and calls init, which starts in patrol. Each
 * frame, update runs the global state, then the current state, and copies out the current state's
 * inputs; messages go first to the current state, then to the global one.
 */
using UnityEngine;
namespace DoodleTool
{
public class CarStateMachine_Mode1  {

	#region protected variable
    protected StatePatrol mStatePatrol;

    protected StateAttack mStateAttack;

    protected StateAttackOnRoad mStateAttackOnRoad;

    protected StateBackToPatrol mStateBackToPatrol;

    protected StateBack mStateBack;
    
    private CarState mCurrentState;

    private CarState mPreviousState;

    /// <summary>
    /// The global state's excute runs before the current state's on every update.
    /// </summary>
    protected CarState mGlobalState;

    protected Transform mTransform;
	#endregion

    public CarStateMachine_Mode1()
    {
        // createStatePatrol and initGlobal are virtual and called from here, so subclass overrides
        // run before the subclass constructor body.
        initAICarState();
    }

    public virtual void init()
    {
        this.mStatePatrol.Init();
        this.mStateAttack.Init();
        this.mStateAttackOnRoad.Init();
        this.mStateBackToPatrol.Init();
        this.mStateBack.Init();
		
		if (this.mGlobalState != null)
		{
			this.mGlobalState.Init();
		}
        // Entering a state reads its transform, so transform must be set before init.
        changeState(this.mStatePatrol);
    }

    public virtual void reset()
    {
        this.changeState(this.mStatePatrol);
    }

    #region private method
    private void initAICarState()
    {
        StatePatrol patrol = createStatePatrol();
        StateBack back = new StateBack();
        StateAttack attack = new StateAttack();

        StateAttackOnRoad attackOnRoad = new StateAttackOnRoad();
        attackOnRoad.attack = attack;
        attackOnRoad.back = back;

        StateBackToPatrol toPatrol = new StateBackToPatrol();
        toPatrol.hang = patrol;
        toPatrol.back = back;
        toPatrol.nextState = patrol;

        back.hang = patrol;
        back.backToPatrol = toPatrol;

        patrol.back = back;
        patrol.attackOnRoad = attackOnRoad;

        mStateAttack = attack;
        mStateAttack.backToPatrol = toPatrol;
        mStateAttack.back = back;

        

        mStatePatrol = patrol;
        mStateBack = back;
        mStateAttackOnRoad = attackOnRoad;
        mStateBackToPatrol = toPatrol;

        // back's own back link points to itself, which lets checkStuck tell that the car is
        // already backing.
        back.back = back;

        initGlobal();

        
        
    }

    #endregion


    public virtual StatePatrol createStatePatrol()
    {
        return new StatePatrol();
    }


    public virtual void initGlobal()
    {
        GlobalFightBackState global = new GlobalFightBackState();
        global.back = mStateBack;
        global.stateBackToPatrol = mStateBackToPatrol;
        global.stateAttack = mStateAttack;
        this.mGlobalState = global;


    }


    public virtual void setAStar(AStar astar)
    {
        mStateAttackOnRoad.setAStar(astar);
        // Only the two A*-driven states in this machine receive the search object.
        mStateBackToPatrol.setAStar(astar);
    }
    #region message 

    //级别越高的越先 handle
    public bool handleMessage(Telegram telegram)
    {
        
        // A handler returning true stops further handling, so the current state can take a message
        // before the global state sees it.
        if (this.mCurrentState != null && this.mCurrentState.onMessage(this, telegram))
        {
            return true;
        }
        if ( this.mGlobalState != null && this.mGlobalState.onMessage(this, telegram))
        {
            return true;
        }

        return false;
    }
    #endregion

    #region 状态机制
    public void setCurrentState(CarState carState)
    {
        this.mCurrentState = carState;
    }
    public void setGlobalState(CarState carState)
    {
        this.mGlobalState = carState;
    }
    public void setPreviousState(CarState carState)
    {
        this.mPreviousState = carState;
    }

    /// <summary>
    /// 回到上个状态
    /// </summary>
    public void revertToPreviousState()
    {
        this.changeState(this.mPreviousState);
        //没有重置目标，因为攻击是战斗的一部分
    }
    public void changeState(CarState carState)
    {
        if (carState == null)
        {
            // A null state is ignored, so revertToPreviousState does nothing when there is no
            // previous state.
            return;
        }
        if ( mCurrentState!= null)
        {
            mCurrentState.Exit(this);
        }
        // The state being left becomes the previous state; its Exit runs before the new state's
        // Enter.
        mPreviousState = mCurrentState;
        mCurrentState = carState;
        mCurrentState.Enter(this);

    }
    #endregion

    /// <summary>
    /// 从外面来 设置 初始Path  transform
    /// </summary>
    /// <value>The transform.</value>
    public Transform transform
    {
        get { return mTransform; }
        set {
           this.mTransform = value;
           // Each CarState caches the car's components in its transform setter, so every state
           // receives the same transform.
           this.mStatePatrol.transform = value;
            this.mStateAttack.transform = value;
            this.mStateAttackOnRoad.transform = value;
            this.mStateBackToPatrol.transform = value;
            this.mStateBack.transform = value;
			
            if (this.mGlobalState != null)
            {
                this.mGlobalState.transform = value;
            }
            setOtherTransform();

            }
    }


    public virtual void setOtherTransform()
    {
        
    }

    public Vector3[] path
    {
        get { return this.mStatePatrol.path; }
        // The path is shared by patrol and back-to-patrol; path angles go to patrol only.
        set { this.mStatePatrol.path = value; this.mStateBackToPatrol.path = value; }
    }

    public float[] pathAngle
    {
        get { return this.mStatePatrol.pathAngles; }
        set { this.mStatePatrol.pathAngles = value; }
    }

    /// <summary>
    /// Updates the drive. per frame
    /// </summary>
    public void update(out float throttleInput, out float brakeInput, out float steerInput)
    {
        if (this.mGlobalState != null)
        {
            this.mGlobalState.excute(this);
        }

        // Needs a current state, so init or changeState must have run before the first update.
        this.mCurrentState.excute(this);
        this.mCurrentState.assignValue(out throttleInput,out brakeInput,out steerInput);
    }
   

}
}
