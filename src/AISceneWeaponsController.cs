/*
 * Lets an AI car pick a pickup from the shared scene weapon list given by setup. One overload
 * returns the nearest active pickup within 30 units; the other returns the nearest active one
 * inside an angle from the car's heading and a distance limit.
 */
using UnityEngine;
using System.Collections.Generic;

public class AISceneWeaponsController:MonoBehaviour {
	private List<Transform> mSceneWeapons;
	private List<Transform> tmp;
	private Transform carTransform;

	void Start () {
		carTransform = transform;
		tmp = new List<Transform>();
	}

	public void setup(List<Transform> sceneWeapons) {
		mSceneWeapons = sceneWeapons;
	}
	
	public Transform findTargetWeapon() {
		Vector3 carPos = carTransform.position;
		float closerSqrCarDistance = float.MaxValue;
		Transform weapon = null;
		foreach(Transform o in mSceneWeapons) {
			if(o.gameObject.active) {
			    float distance = DoodleMath.DistanceSquare(carPos.x,carPos.z,o.position.x,o.position.z);
			    if(distance < closerSqrCarDistance) {
					closerSqrCarDistance = distance;
					weapon = o;
				}
			}
		}
		// If the nearest pickup is beyond 30 units (squared 900), or none is active, null is
		// returned.
		if(closerSqrCarDistance > 30 * 30) {
			weapon = null;
		}
		return weapon;
	}
	
	public Transform findTargetWeapon(float limitedDistance, float limitedAngle) {
		Vector3 carPos = carTransform.position;
		// limitedDistance is compared with squared distances, so passing 100 limits the search to
		// 10 units.
		float distance = limitedDistance;
		Transform weapon = null;
		tmp.Clear();
		foreach(Transform o in mSceneWeapons) {
			if(o.gameObject.active) {
				// 检查该道具是否在夹角范围之内
				Vector3 fd = carTransform.forward;
				Vector3 td = o.position - carTransform.position;
				float angle = DoodleMath.angle(fd.x,fd.z,td.x,td.z);
				if(angle <= limitedAngle) {
					tmp.Add(o);
				}
			}
		}
		foreach(Transform o in tmp) {
			if(o.gameObject.active) {
			    float distanceSqr = DoodleMath.DistanceSquare(carPos.x,carPos.z,o.position.x,o.position.z);
			    // Uses <=, so among equal distances the later candidate wins.
			    if(distanceSqr <= distance) {
					distance = distanceSqr;
                    weapon = o;
				}
			}
		}
		return weapon;
	}

	void Update () {
	
	}
}
