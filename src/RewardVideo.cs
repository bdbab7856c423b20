public class RewardVideo {
	public enum ScreenType { None, Purchase }

	// Which screen asked for the video and which reward it grants: 1 = 2 gems, 2 = 200 coins.
	public static ScreenType screenType = ScreenType.None;
	public static int rewardType = 0;
}
