/*
 * AI self-explosion that fires at once when Ready is called and then deactivates its own
 * GameObject.
 */
using UnityEngine;

public class AIExplosionSelf : ExplosionSelf {
    override public void Ready(Transform trs, Transform target) {
		begin();
	}
	
	override public void end() {
		base.end();
	}
	
	override public void begin() {
		base.begin();
      	this.gameObject.active = false;
	}
}
