/// <summary>
/// Per-prop tables indexed from prop type 1. Type 1 needs level 1 and costs 500 coins or 5 pearls;
/// type 14 needs level 16 and costs 12000 coins or 80 pearls. Types outside 1 to 14 throw.
/// </summary>
public class PropInfo {

	private static readonly int[] UnlockPlayerLevel = { 1, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12, 14, 16 };
	private static readonly int[] CoinPrice = { 500, 800, 1200, 1600, 2000, 2500, 3000, 3600, 4200, 5000, 6000, 7500, 9000, 12000 };
	private static readonly int[] PearlPrice = { 5, 8, 12, 15, 18, 22, 26, 30, 35, 40, 48, 56, 65, 80 };

	public static int getPropUnlockPlayerLevel(int propType) {
		return UnlockPlayerLevel[propType - 1];
	}

	public static int getPropCoinPrice(int propType) {
		return CoinPrice[propType - 1];
	}

	public static int getPropPearlPrice(int propType) {
		return PearlPrice[propType - 1];
	}
}
