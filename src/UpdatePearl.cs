/// <summary>
/// The same label updater, listening for message 12, which VideoAdCompleted sends with the gem
/// balance.
/// </summary>
public class UpdatePearl : UpdateCoin {

	public UpdatePearl(UILabel[] labels) : base(labels) {
		what = 12;
	}
}
