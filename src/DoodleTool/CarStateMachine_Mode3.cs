/*
 * Race-mode state machine: it has no global state, and its patrol state is a StateRacePatrol.
 */
using UnityEngine;

namespace DoodleTool
{
public class CarStateMachine_Mode3 : CarStateMachine_Mode1
{

    public CarStateMachine_Mode3()
        : base()
    {
    }
    //竞速游戏不需要
    public override void initGlobal(){}

    public override StatePatrol createStatePatrol(){return new StateRacePatrol();}
}
}
