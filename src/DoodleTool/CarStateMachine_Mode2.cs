/*
 * Extends the fight state machine with king-cup states: driving to the cup, picking it up, heading
 * to its destination and dropping it. The initGlobal override runs from the base constructor and
 * builds these states, wired to the shared back and back-to-patrol states. It then installs a
 * GlobalKingCupState that knows the destination and on-road states.
 */
using UnityEngine;

namespace DoodleTool
{
public class CarStateMachine_Mode2 :CarStateMachine_Mode1
{
    #region private
    private StateKingCupOnRoad mStateKingCupOnRoad;
    private CarState mKingCupPickUp;
    private StateKingCupDestination mKingCupDestination;
    private CarState mKingCupDrop;
    #endregion

    public CarStateMachine_Mode2()
        : base()
    {
        
    }
  


    private void initKingCupState()
    {
      
        // This runs inside the base constructor, after initAICarState has assigned mStateBack and
        // mStateBackToPatrol, so those links are already set.
        StateKingCupOnRoad kingCupOnRoad = new StateKingCupOnRoad();
        StateKingCupPickup kingCupPickup = new StateKingCupPickup();
        StateKingCupDestination kingCupDes = new StateKingCupDestination();
        StateKingCupDrop drop = new StateKingCupDrop();

        drop.back = mStateBack;
        
        kingCupDes.back = mStateBack;
        kingCupDes.stateKingCupDrop = drop;
        this.mKingCupDrop = drop;
        
        this.mKingCupDestination = kingCupDes;

        kingCupOnRoad.kingCupPickup = kingCupPickup;

        kingCupOnRoad.back = mStateBack;
        
        kingCupPickup.back = mStateBack;
        kingCupPickup.kingCupOnRoad = kingCupOnRoad;

        this.mStateKingCupOnRoad = kingCupOnRoad;
        this.mKingCupPickUp = kingCupPickup;

        kingCupPickup.backToPatrol = this.mStateBackToPatrol;
    }

    public override void initGlobal()
    {
        initKingCupState();

        GlobalKingCupState global = new GlobalKingCupState();
        global.back = mStateBack;
        global.stateBackToPatrol = mStateBackToPatrol;
        global.stateAttack = mStateAttack;
        global.kingCupDestination = this.mKingCupDestination;
        global.kingCupOnRoad = this.mStateKingCupOnRoad;
        setGlobalState(global);
    }


    public override void init()
    {
        base.init();

        // The global state is also entered once here, which Mode1 does not do.
        mGlobalState.Enter(this);

    }

   
    public override void setOtherTransform()
    {
        // Called at the end of the base transform setter, so the king-cup states get the same car
        // transform as the others.
        this.mStateKingCupOnRoad.transform = mTransform;
        this.mKingCupPickUp.transform = mTransform;
        this.mGlobalState.transform = mTransform;

        this.mKingCupDestination.transform = mTransform;
        this.mKingCupDrop.transform = mTransform;

        
    }

    public override void reset()
    {
        // init still starts in patrol; only reset goes to the king-cup on-road state.
        this.changeState(mStateKingCupOnRoad);
    }


    public override void setAStar(AStar astar)
    {
        base.setAStar(astar);
        // The base call covers attack on road and back to patrol; the two king-cup route states
        // get the same AStar.
        mStateKingCupOnRoad.setAStar(astar);
        mKingCupDestination.setAStar(astar);
    }
}
}
