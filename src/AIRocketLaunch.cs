/*
 * AI rocket launcher that, once Ready is called, fires the base begin on the next Update and
 * deactivates itself; Stop cancels a pending shot.
 */
using UnityEngine;

public class AIRocketLaunch : RocketLaunch {
	
	private bool mReady = false;
	
    public override void end() {
		base.end();
		mReady = false;
	}
	
	public override void Ready(Transform car, Transform target) {
		mReady = true;
	}
	
	public void Stop() {
		mReady = false;
	}
	
	void Update() {
		if(mReady) {
		    base.begin();
		    this.gameObject.active = false;
		}
	}
}
