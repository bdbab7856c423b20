/*
 * Applies air drag each physics step against the car's velocity, as 0.5 × Cx × Area × air density
 * × squared speed.
 */
using UnityEngine;

public class AerodynamicResistance : MonoBehaviour {
	public float Cx = 0.3f;        // 风阻系数
	public float Area = 1.858f;    // 阻迎面积
	public float dragForce;
	
	private Rigidbody body;
	private CarDynamics cardynamics;
	
	void Start() {
		this.body = this.rigidbody;
		this.cardynamics = this.GetComponent<CarDynamics>();
	}
	
	void FixedUpdate() {
		Vector3 velocity = this.body.velocity;
		// Below a squared speed of 0.001 the force is set to zero.
		if(velocity.sqrMagnitude <= 0.001f) {
			dragForce = 0;
		} else {
			dragForce = 0.5f * this.Cx * this.Area * cardynamics.airDensity * 
						this.body.velocity.sqrMagnitude;
		}
		this.body.AddForce(-this.dragForce * this.body.velocity.normalized);
	}
}
