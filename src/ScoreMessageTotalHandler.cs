/// <summary>
/// Keeps the player's score, rank and kill labels current. It fills them on construction; on
/// message 5 it first adds value1 to str1's score and then refreshes; on message 25 it only
/// refreshes. The rank suffix follows English ordinals: endings of 11, 12 and 13 take "th", and
/// otherwise endings of 1, 2 and 3 take st, nd and rd. So 22 gives 22nd and 112 gives 112th.
/// </summary>
public class ScoreMessageTotalHandler : MessageHandler {
	private UILabel[] mPlayerScore;
	private UILabel mPlayerRank;
	private UILabel mPlayerRankWord;
	private UILabel mPlayerKill;

	public ScoreMessageTotalHandler(UILabel[] playerScore, UILabel playerRank, UILabel playerRankWord, UILabel playerKill) {
		mPlayerScore = playerScore;
		mPlayerRank = playerRank;
		mPlayerRankWord = playerRankWord;
		mPlayerKill = playerKill;
		refresh();
	}

	private static string getRankWord(int rank) {
		if (rank % 100 < 11 || rank % 100 > 13) {
			switch (rank % 10) {
				case 1: return "st";
				case 2: return "nd";
				case 3: return "rd";
			}
		}
		return "th";
	}

	private void refresh() {
		string score = GameData.getScoreNumber(CarInfos.getPlayerDriverName()).ToString();
		foreach (UILabel label in mPlayerScore) {
			label.text = score;
		}
		int rank = GameData.getPlayerRank();
		mPlayerRank.text = rank.ToString();
		mPlayerRankWord.text = getRankWord(rank);
		mPlayerKill.text = GameData.getKillCount().ToString();
	}

	public override void handleMessage(Message msg) {
		if (msg.what == 5 && msg.str1 != null) {
			GameData.addScoreNumber(msg.str1, msg.value1);
			refresh();
		} else if (msg.what == 25) {
			refresh();
		}
	}
}
