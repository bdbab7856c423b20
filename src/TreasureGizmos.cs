/*
 * Editor gizmo that draws a 1 × 1.8 × 1 box in sColor at this object's position.
 */
using UnityEngine;

public class TreasureGizmos : MonoBehaviour {
    public int index;
    public Color sColor = Color.red;

    void OnDrawGizmos()
    {
        Gizmos.color = sColor;
        Gizmos.DrawCube(transform.position,new Vector3(1.0f,1.8f,1.0f));
    }

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
