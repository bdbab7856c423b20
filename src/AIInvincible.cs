/*
 * AI version of Invincible that triggers itself when another car comes close or the owner's life
 * is low. Awake finds the owning car through the parent rigidbody object and caches its fight data
 * and its list of other cars, which Ready then checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIInvincible : Invincible {
	
	private List<Transform> mAllOtherCars;
	private GameObject mCar;
	private GameCarFightData mGameCarFightData;
	
	void Awake() {
		init();
	}
	
	private void init() {
		if(mCar == null) {
			mCar = MonoUtils.fetchRigidbodyObjectFromParent(gameObject);
		}
		if(mGameCarFightData == null) {
		    mGameCarFightData = mCar.GetComponent<GameCarFightData>();
		}
		if(mAllOtherCars == null) {
		    mAllOtherCars = mCar.GetComponent<GameCarFight>().getOtherCars();
		}
	}
	
	public override void end() {
		base.end();
	}
	
    override public void Ready(Transform trs, Transform target) {
		if(this.gameObject.active) {
			Vector3 carPosition = mCar.transform.position;
			foreach(Transform other in mAllOtherCars) {
				Vector3 otherTrs = other.position;
				float distance = (otherTrs - carPosition).sqrMagnitude;
				// 400 is a squared distance, so this means within 20 units; life 50 or below also
				// triggers.
				if(distance <= 400 || (mGameCarFightData.life <= 50)) {
			    	begin();
			   	    break;
			    }
			}
		}
	}
	
	/// <summary>
	/// Deactivating the object after begin stops Ready from triggering again, since Ready checks
	/// that the object is active.
	/// </summary>
	public override void begin() {
		base.begin();
		this.gameObject.active = false;
	}
	
}
