/*
 * One-way link to a neighbouring A* point with its travel cost. addEdge creates one of these in
 * each direction for every connected pair of points.
 */
using UnityEngine;
namespace DoodleTool
{
    public class AStarPathEdge
    {

        public AStarPoint2f endPoint;
        public float distance;
        public AStarPathEdge()
        {
        }

        public override string ToString()
        {
            return "endPointIndex:  "+endPoint.index+"  distane:  "+distance+"    ";
        }
    }
}
