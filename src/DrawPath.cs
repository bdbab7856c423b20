/*
 * Editor gizmo that marks this object's position with a white sphere of radius 1.
 */
using UnityEngine;

public class DrawPath : MonoBehaviour {
	public int index;
	public float distance;
	public float angle;
	public Transform pre;
	
	void Start () {
	}
	
	void Update () {
	}
	
	void OnDrawGizmos() {
		Gizmos.color = Color.white;
		Gizmos.DrawSphere (transform.position, 1.0f);
		if(pre != null) {
		}
	}
}
