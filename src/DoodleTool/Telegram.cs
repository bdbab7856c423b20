using UnityEngine;
namespace DoodleTool
{
// A message between AI cars; sender and receiver are driver numbers, -1 meaning every car.
public class Telegram {
	public float dispatchTime;
	public int sender;
	public int receiver;
	public MessageType msg;
	public object extraInfo;

	public Telegram(float delay, int sender, int receiver, MessageType msg, object extraInfo) {
		this.dispatchTime = delay;
		this.sender = sender;
		this.receiver = receiver;
		this.msg = msg;
		this.extraInfo = extraInfo;
	}

	// The dispatcher hands a telegram only to the car named (or to every car for -1).
	public bool isFor(Transform car) {
		return receiver == AICarMessageDispatcher.ALLENTITY || receiver == car.GetComponent<GameCarFightData>().driverNo;
	}
}
}
