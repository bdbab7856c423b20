/*
 * Finds a route over a fixed-size graph of 2D points with A*, using Manhattan distance both for
 * edge costs and for the estimate to the goal. addEdge creates points as they first appear and
 * links them in both directions. Callers then pick an end point and a start point, each snapped to
 * the nearest stored point, and call getAStarPath. That call runs the search over the open and
 * close lists and writes the route from end back to start by following each point's father link.
 * Search state lives on the shared point objects, so one AStar serves one search at a time.
 */
using System;
using System.Collections;
namespace DoodleTool
{
    public class AStar
    {
        public AStarPoint2f currentPoint;
        public AStarPoint2f startPoint;
        public AStarPoint2f endPoint;
        public IList open = new ArrayList();
        public IList close = new ArrayList();
        public AStarPoint2f shortestPoint;

        private AStarPoint2f[] points;

        public AStar(int pointLen)
        {
            // Slots stay null until addEdge fills them. The nearest-point search, print and
            // getAStarPath read every slot, so each index below pointLen must appear in some edge
            // before those calls.
            points = new AStarPoint2f[pointLen];
        }

        public void setStartPointIndex(int index)
        {
            // Needs endPoint set first, because the start's h and f are computed against it.
            this.startPoint = points[index];
            this.startPoint.g = 0;
            this.startPoint.caculateDestDistance(endPoint);
            this.open.Add(this.startPoint);
        }
        public void setStartPoint(float x, float y)
        {
            int index = findClosestPointIndex(x, y);
            setStartPointIndex(index);
        }

        public void setEndPoint(float x, float y)
        {
            this.setEndPointIndx(findClosestPointIndex(x, y));
        }

        private int findClosestPointIndex(float x, float y)
        {
            float min = float.MaxValue;
            int n = points.Length;
            int j = 0;
            // Linear scan for the smallest squared distance; on a tie the lower index is kept.
            // Example: with points at (0,0) and (4,0), a query at (1,0) gives 1 and 9, so the
            // result is index 0.
            for (int i = 0; i != n; ++i)
            {
                var point = points[i];
                float dx = x - point.x;
                float dy = y - point.y;
                float to = dx * dx + dy * dy;
                if (to < min)
                {
                    j = i;
                    min = to;
                }
            }
            return j;

        }

        public void setEndPointIndx(int index)
        {
            this.endPoint = points[index];
        }

        public void addEdge(int startPointIndex, float x1, float y1,
                            int endPointIndex, float x2, float y2)
        {

            AStarPoint2f startPoint = this.points[startPointIndex];
            // A point seen for the first time is created here. A point seen again keeps its object
            // and its edges, but its coordinates are overwritten with the ones passed in.
            if (startPoint == null)
            {
                startPoint = new AStarPoint2f();
                startPoint.index = startPointIndex;
                this.points[startPointIndex] = startPoint;
            }

            AStarPoint2f endPoint = this.points[endPointIndex];
            if (endPoint == null)
            {
                endPoint = new AStarPoint2f();
                endPoint.index = endPointIndex;
                this.points[endPointIndex] = endPoint;
            }

            startPoint.x = x1;
            startPoint.y = y1;
            endPoint.x = x2;
            endPoint.y = y2;

            AStarPathEdge edge = new AStarPathEdge();
            edge.endPoint = endPoint;
            edge.distance = AStarPoint2f.caculcateMahattnaDistane(startPoint, endPoint);
            startPoint.AddEge(edge);

            // The reverse edge reuses the same cost, which makes the graph undirected. AddEge
            // ignores an edge to a neighbour that is already linked.
            AStarPathEdge edge2 = new AStarPathEdge();
            edge2.endPoint = startPoint;
            edge2.distance = edge.distance;
            endPoint.AddEge(edge2);

        }

        public void print()
        {
            foreach (AStarPoint2f point in this.points)
            {
                point.print();
            }
        }

        public void start()
        {
            this.open.Clear();
            this.close.Clear();

            this.open.Add(startPoint);
            // Each round takes the lowest-f point off open. The loop stops when that point is the
            // end point, or when open runs empty and the end was not reached.
            while ((currentPoint = findShortestFPoint()) != null)
            {
                if (currentPoint == this.endPoint)
                {
                    return;
                }
                updateNeighborPoints(currentPoint);
            }            
        }


        private AStarPoint2f findShortestFPoint()
        {
            this.shortestPoint = null;
            // The comparison is strict, so a point whose f is still float.MaxValue is never
            // picked. If every open point has that f, nothing moves to close and the null result
            // ends the search.
            float fmin = float.MaxValue;

            foreach (AStarPoint2f point in this.open)
            {
                if (point.f < fmin)
                {
                    fmin = point.f;
                    this.shortestPoint = point;

                }
            }

            if (fmin != float.MaxValue)
            {
                // The chosen point moves from open to close, so it is never expanded again.
                this.open.Remove(this.shortestPoint);
                this.close.Add(this.shortestPoint);
            }

            return this.shortestPoint;
        }


        private void updateNeighborPoints(AStarPoint2f point)
        {
            IList edges = point.getEdges();
            foreach (AStarPathEdge edge in edges)
            {
                AStarPoint2f neighbor = edge.endPoint;
                // Closed neighbours are skipped; only open or new points are scored.
                if (this.pointAvailable(neighbor))
                {
                    this.updatePoint(point, neighbor, edge.distance);
                }
            }
        }


        private void updatePoint(AStarPoint2f last, AStarPoint2f newPoint, 
            float mahattanDistance)
        {
            // Example: last.g 5, edge cost 3 and distance 4 to the end give g 8, h 4, f 12. A
            // later route that reaches the same open point with f 11 replaces these values and its
            // father.
            float gNew = last.g + mahattanDistance;
            float hNew = AStarPoint2f.caculcateMahattnaDistane(newPoint, endPoint);
            float fNew = gNew + hNew;
            // A point not yet on open takes the new values without comparison, whatever g, h and f
            // it kept from an earlier search.
            if (!this.open.Contains(newPoint))
            {
                this.open.Add(newPoint);
                newPoint.father = last;

                newPoint.h = hNew;
                newPoint.g = gNew;
                newPoint.f = fNew;

            }
            else if (fNew < newPoint.f)
            {
                newPoint.h = hNew;
                newPoint.g = gNew;
                newPoint.f = fNew;

                newPoint.father = last;
            }
        }

        //判断某个点是否可达  
        private bool pointAvailable(AStarPoint2f point)
        {

            foreach (AStarPoint2f xpoint in this.close)
            {
                // Points match by reference or by index, so two point objects sharing an index
                // count as the same point.
                if (xpoint == point || xpoint.index == point.index)
                {
                    return false;
                }
            }

            return true;
        }

        private void printPoint( AStarPoint2f point)
        {
            UnityEngine.Debug.Log("index : "+point.index);
        }

        private void printPath()
        {
            UnityEngine.Debug.Log("print path begin :");
            AStarPoint2f p_index = this.endPoint.father;

            string str = string.Empty;

            str += this.endPoint.ToString();
            while (p_index != null)
            {
                str += p_index.ToString();
                p_index = p_index.father;
            }

            UnityEngine.Debug.Log(str);
        }

        public AStarPoint2f[] getAllPoints()
        {
            return points;
        }


        public void getAStarPath(DoodleIntArray array)
        {
            // Father links on every point are cleared first, so the chain followed below only
            // contains links made in this search.
            array.reset();
            foreach (var point in points)
            {
                point.father = null;
            }

            this.start();

            AStarPoint2f p_index = this.endPoint.father;
            // The end index is always written first. If the end was not reached its father stays
            // null, and the array holds only that index.
            array.add(this.endPoint.index);
            // Walks back toward the start, e.g. 8, 7, 6, 3, 0, 1. The start is closed before any
            // neighbour can set its father, so the loop ends after adding it.
            while (p_index != null)
            {
                array.add(p_index.index);
                p_index = p_index.father;
            }
        }
    }
}
