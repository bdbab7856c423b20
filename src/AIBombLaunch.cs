/*
 * AI bomb launcher that calls the base begin as soon as Ready is called, ignoring the car and
 * target.
 */
using UnityEngine;

public class AIBombLaunch : BombLauncher {
	override public void Ready(Transform car, Transform target) {
		base.begin();
	}
}
