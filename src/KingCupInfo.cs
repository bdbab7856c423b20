/// <summary>
/// Carries a single destination position as a plain public field.
/// </summary>
public class KingCupInfo {
	public UnityEngine.Vector3 mDestination;
}
