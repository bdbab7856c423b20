/*
 * A node of the A* graph. It holds its 2D position, its index, the search scores g, h and f, the
 * father link that records the best route found, and its list of outgoing edges. AStar fills the
 * scores and father during a search and reads the edges to expand the node.
 */
using System.Collections;

using UnityEngine;
namespace DoodleTool
{
    public class AStarPoint2f
    {
        public float x;
        public float y;

        /// <summary>
        /// Scores start at float.MaxValue, so a point the search has not touched is never chosen as
        /// the lowest f.
        /// </summary>
        public float h = float.MaxValue;
        public float g = float.MaxValue;  //発点到当前位置
        public float f = float.MaxValue;  //f=g+h
        public int index;

        public AStarPoint2f father;

        private IList edges = new ArrayList();
         public AStarPoint2f( )
        {
           
        }

         public void caculateDestDistance( AStarPoint2f destPoint)
         {
             // The goal itself gets h 0 without any distance being computed.
             if (destPoint == this)
             {
                 h = 0;
             }
             else
             {
                 h = DoodleMath.ManhattanDistance(x,y,destPoint.x,destPoint.y);
             }

             // f is only correct if g has been set before this call; setStartPointIndex sets g to
             // 0 first.
             f = g + h;

         }


         public static float caculcateMahattnaDistane( AStarPoint2f a, AStarPoint2f b)
         {
             return DoodleMath.ManhattanDistance(a.x,a.y,b.x,b.y);
         }

         public void AddEge( AStarPathEdge edge)
         {
             if (edge != null)
             {
                 // Duplicate targets are ignored, so a second edge to the same point keeps the
                 // first edge's cost.
                 foreach (AStarPathEdge e in this.edges)
                 {
                     if (e.endPoint == edge.endPoint)
                     {
                         return;
                     }
                 }

                 this.edges.Add(edge);
             }             
         }

        public void print()
        {
            string str = "   "+this.index+" edges:  ";
            foreach (AStarPathEdge edge in this.edges)
            {
                str += edge.ToString();
            }
            Debug.Log(str);
        }

        public override string ToString()
        {
            string s = "   "+this.index;
            return s;
        }

        public IList getEdges()
        {
            return this.edges;
        }
    }
}
