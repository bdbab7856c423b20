/*
 * Marks a path point in the scene. At start it spawns a cube three units above itself, and the
 * editor draws it as a blue sphere of radius 1.
 */
using UnityEngine;


public class AStarPoint : MonoBehaviour
{

    public enum PointType
    {
	    Normal,
	    Start,
	    End
    }

    public int index;
    public static  int id;
    
    // Use this for initialization
    void Start()
    {
	
	    var go = GameObject.CreatePrimitive(PrimitiveType.Cube);
	    go.transform.position = transform.position + Vector3.up * 3f;
	
    }
    
    void OnDrawGizmos()
    {
	    Gizmos.color = Color.blue;
	    Gizmos.DrawSphere(transform.position, 1);
    }
}
