/// <summary>
/// Forwards every trigger entry on this collider to the assigned KingCup's Trigger method.
/// </summary>
public class KingCupTrigger : UnityEngine.MonoBehaviour {
	public KingCup kingCup;

	void OnTriggerEnter(UnityEngine.Collider collider) {
		kingCup.Trigger (collider);
	}
}
