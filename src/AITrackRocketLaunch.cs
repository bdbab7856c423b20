/*
 * AI tracking rocket: Ready locks onto the target's rigidbody and the next Update launches and
 * deactivates the object, except in mode 3, where the pending shot is dropped.
 */
using UnityEngine;

public class AITrackRocketLaunch : TrackRocketLauncher {
	private bool mReady;
	
	public override void end() {
		base.end();
		this.target = null;
		mReady = false;
	}
	
	public override void Ready(Transform car, Transform normalTarget) {
		this.target = normalTarget.rigidbody;
		mReady = true;
	}
	
	void Update() {
		if(mReady) {
			if(GlobalManager.getModeIndex() == 3) {
			    mReady = false;
				target = null;
			}else {
		        launch();
			    this.gameObject.active = false;
			}
		}
	}
}
