using UnityEngine;

// A car's prop: Ready is the AI's trigger, begin uses it, end clears what a use left behind.
public class PropController : MonoBehaviour {
	public virtual void Ready(Transform car, Transform target) {
	}

	public virtual void begin() {
	}

	public virtual void end() {
	}

	protected GameCarFightData getCar() {
		return MonoUtils.fetchRigidbodyObjectFromParent(gameObject).GetComponent<GameCarFightData>();
	}

	protected void hit(GameCarFightData target, float damage) {
		getCar().hit(target, GetComponent<Weapon>().weaponType, damage);
	}

	protected void blast(Vector3 centre, float radius, float damage) {
		foreach (Transform other in getCar().GetComponent<GameCarFight>().getOtherCars()) {
			if ((other.position - centre).sqrMagnitude <= radius * radius) {
				hit(other.GetComponent<GameCarFightData>(), damage);
			}
		}
	}
}
