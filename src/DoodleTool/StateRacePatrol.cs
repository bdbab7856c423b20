namespace DoodleTool
{
// Racing: the patrol loop without ever turning to attack.
public class StateRacePatrol : StatePatrol {
	protected override UnityEngine.Transform findRival() {
		return null;
	}
}
}
