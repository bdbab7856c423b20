/// <summary>
/// Holds only the ButtonType enum of UI button actions.
/// </summary>
public class ButtonClickMsg {

	public enum ButtonType {
		StartMoreGame,
		Rate,
		GotoMainScreen,
		Shop_ShowTagGold,
		Shop_ShowTagGem,
		ShopBack
	}
}
