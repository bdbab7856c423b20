/// <summary>
/// Holds one carType number and nothing else.
/// </summary>
public class CarBasicProperties {
	public int carType;
}
