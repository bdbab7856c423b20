/// <summary>
/// Static left and right press flags that any code can read.
/// </summary>
public class CarControllInput {

	public static bool pressLeft;
	public static bool pressRight;
}
