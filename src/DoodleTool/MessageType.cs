namespace DoodleTool
{
public enum MessageType {
	KingCup_Generation,
	KingCup_GotoDestination,
	// "you were hit": receiver the hit car's driverNo, extraInfo the attacker's GameObject
	BeAttacked
}
}
