/// <summary>
/// Two six-entry shop tables sharing indices 0 to 5. Each coin amount is 100 times the gem amount
/// at the same index.
/// </summary>
public class PlayerCareer {

	public static readonly int[] ShopPurchaseGem = { 20, 55, 120, 250, 650, 1400 };

	public static readonly int[] ShopPurchaseCoin = { 2000, 5500, 12000, 25000, 65000, 140000 };
}
