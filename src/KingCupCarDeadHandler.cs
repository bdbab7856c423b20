/// <summary>
/// Passes the driver name of each destroyed car in message 25 to KingCup.CheckDrop.
/// </summary>
public class KingCupCarDeadHandler : MessageHandler {
	private KingCup mKingCup;

	public KingCupCarDeadHandler(KingCup kingCup) {
		mKingCup = kingCup;
	}

	public override void handleMessage(Message msg) {
		if (msg.what == 25) {
			mKingCup.CheckDrop(CarInfos.getAICarDriverName(((GameCarFightData)msg.obj1).driverNo));
		}
	}
}
