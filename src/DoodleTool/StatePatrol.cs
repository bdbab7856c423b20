/*
 * Patrol state that drives the AI loop. nearestPoint gives the index of the point closest on the
 * x-z plane; Enter starts from it, and StateBackToPatrol uses it to pick where to return. Each
 * frame, excute first looks for a rival when armed and hands it to attackOnRoad. Otherwise it
 * moves to the next point once the current one is reached, steers toward that point or toward a
 * nearby pickup, and brakes before sharp turns. path and pathAngles must be the same length, one
 * angle per point.
 */
using UnityEngine;
namespace DoodleTool
{
// Drives the patrol loop from the point nearest the car, slowing before sharp turns; unarmed it takes
// a pickup close by, armed it turns on a living rival within attack range.
public class StatePatrol : CarState {
	public Vector3[] path;
	public float[] pathAngles;
	public CarState attackOnRoad;
	private int mIndex;

	/// <summary>
	/// On equal distances the lower index wins; an empty path returns 0.
	/// </summary>
	public static int nearestPoint(Vector3[] path, Vector3 position) {
		int nearest = 0;
		float min = float.MaxValue;
		for (int i = 0; i != path.Length; i++) {
			float d = DoodleMath.DistanceSquare(path[i].x, path[i].z, position.x, position.z);
			if (d < min) {
				min = d;
				nearest = i;
			}
		}
		return nearest;
	}

	public override void Enter(CarStateMachine_Mode1 stateMachine) {
		base.Enter(stateMachine);
		startWayPointIndex = nearestPoint(path, transform.position);
		mIndex = startWayPointIndex;
	}

	public override void excute(CarStateMachine_Mode1 stateMachine) {
		bool armed = hasWeapon();
		Transform rival = armed ? findRival() : null;
		if (rival != null) {
			attackOnRoad.target = rival;
			stateMachine.changeState(attackOnRoad);
			return;
		}
		Vector3 relative = toLocal(path[mIndex]);
		// reached, or passed close by
		if (relative.magnitude < 8 || (relative.z < 0 && relative.magnitude < 20)) {
			// Wraps to the start, so on a 13-point loop index 12 is followed by 0. It moves at
			// most one point per frame.
			mIndex = (mIndex + 1) % path.Length;
			relative = toLocal(path[mIndex]);
		}
		// Angles run 0 to 180 degrees. Braking is considered only at turns over 45 degrees with
		// the point within 25.
		bool sharpTurnAhead = pathAngles[mIndex] > 45 && relative.magnitude < 25;
		// Pickups are sought only while unarmed. A pickup found replaces the loop point as the
		// steering target and cancels sharp-turn braking.
		Transform weapon = armed ? null : transform.GetComponent<AISceneWeaponsController>().findTargetWeapon();
		if (weapon != null) {
			relative = toLocal(weapon.position);
			sharpTurnAhead = false;
		}
		mThrottleInput = 1;
		mBrakeInput = 0;
		mSteerInput = caculateProperSteerInput(relative, relative.z < 0 ? 0.01f : relative.magnitude);
		if (checkStuck(stateMachine)) {
			return;
		}
		if (sharpTurnAhead && slowDown(40 * 40)) {
			mThrottleInput = 0;
			mBrakeInput = 1;
		}
	}

	private Vector3 toLocal(Vector3 point) {
		return transform.InverseTransformPoint(point.x, transform.position.y, point.z);
	}

	// An armed car shows its prop: an active child holding a Weapon.
	private bool hasWeapon() {
		foreach (Weapon weapon in transform.GetComponentsInChildren<Weapon>()) {
			if (weapon.gameObject.active) {
				return true;
			}
		}
		return false;
	}

	protected virtual Transform findRival() {
		Transform rival = null;
		// Starts at the attack range squared, so only cars strictly inside the range qualify; the
		// nearest active living car wins.
		float min = getAttackBackMag() * getAttackBackMag();
		Vector3 position = transform.position;
		foreach (Transform car in transform.GetComponent<GameCarFight>().getOtherCars()) {
			float d = DoodleMath.DistanceSquare(car.position.x, car.position.z, position.x, position.z);
			if (d < min && car.gameObject.active && car.GetComponent<GameCarFightData>().life > 0) {
				min = d;
				rival = car;
			}
		}
		return rival;
	}
}
}
