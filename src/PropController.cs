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

	// A hidden car (its object not active) is not in the arena: it takes no hits.
	protected void blast(Vector3 centre, float radius, float damage) {
		foreach (Transform other in getCar().GetComponent<GameCarFight>().getOtherCars()) {
			if (other.gameObject.active && (other.position - centre).sqrMagnitude <= radius * radius) {
				hit(other.GetComponent<GameCarFightData>(), damage);
			}
		}
	}

	// The nearest living, shown rival within the cone ahead (180 takes every side), else null.
	protected GameCarFightData nearestRival(float cone) {
		Transform car = getCar().transform;
		Vector3 forward = car.forward;
		GameCarFightData target = null;
		float nearest = float.MaxValue;
		foreach (Transform other in car.GetComponent<GameCarFight>().getOtherCars()) {
			Vector3 d = other.position - car.position;
			GameCarFightData data = other.GetComponent<GameCarFightData>();
			if (other.gameObject.active && data.life > 0 && d.sqrMagnitude < nearest && Vector2.Angle(new Vector2(d.x, d.z), new Vector2(forward.x, forward.z)) <= cone) {
				nearest = d.sqrMagnitude;
				target = data;
			}
		}
		return target;
	}
}
