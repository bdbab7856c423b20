using UnityEngine;
	
	/// <summary>
	/// Editor-only marker: a red sphere of radius 1 at an A* node.
	/// </summary>
	public class DrawAStarPath : MonoBehaviour {
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		void OnDrawGizmos() {
		    Gizmos.color = Color.red;
			Gizmos.DrawSphere (this.transform.position, 1.0f);
		}
	}
