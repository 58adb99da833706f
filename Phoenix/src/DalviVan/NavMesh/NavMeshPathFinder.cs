using System;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

namespace DalviVan.NavMesh
{
    /// <summary>
    /// Weighted A* over navmesh vertices, where nodes are polygon vertices and moves go through
    /// neighbouring polygons. Scratch buffers are static and shared, so calls must not run on more
    /// than one thread at once.
    /// </summary>
    public class NavMeshPathFinder
    {
        // for internal use
        private static float[]              G_scores;
        private static float[]              F_scores;
        private static NodeState[]          nodesState;
        private static NodeState[]          polygonState;
        private static List<Node>           openSet;
        private static int[]                cameFrom;

        public enum NodeState
        {
            None,
            Open,
            Closed,
        }

        struct Node
        {
            public int  polygon;
            public int  vertex;
        };

        /// <summary>
        /// Tests each consecutive segment of the path in order and returns the first actor hit; a
        /// path of fewer than two points returns null.
        /// </summary>
        public static Actor.Actor FindFirstActorOnPath(NavMesh navMesh, List<Vector2> path, CollisionMask collisionMask)
        {
            for (int i = 1; i < path.Count; ++i)
            {
                Actor.Actor actor = navMesh.GetActorOnPath(path[i - 1], path[i], collisionMask);
                if (actor != null)
                {
                    return actor;
                }
            }

            return null;
        }

        public static List<Vector2> FindPath(NavMesh navMesh,
                                             Vector2 start,
                                             Vector2 end,
                                             float minRange,
                                             CollisionMask collisionMask,
                                             CollisionMask weightCollisionMask,
                                             float weightModifier,
                                             CollisionMask weightModifierCollisionMask,
                                             CollisionMask rvoCollisionMask,
                                             float scoresRatio)
        {
            // Uses a move-away distance of 0.3 and a search range of 10 when snapping the goal
            // onto the navmesh.
            return FindPath(navMesh, start, end, minRange, collisionMask, weightCollisionMask, weightModifier, weightModifierCollisionMask, rvoCollisionMask, 0.3f,  10f, true, scoresRatio);
        }

        public static List<Vector2> FindPath(NavMesh navMesh,
                                             Vector2 start,
                                             Vector2 end,
                                             float minRange,
                                             CollisionMask collisionMask,
                                             CollisionMask weightCollisionMask,
                                             float weightModifier,
                                             CollisionMask weightModifierCollisionMask,
                                             CollisionMask rvoCollisionMask,
                                             float moveAwayDistance,
                                             float rangeToFindPointOnNavMesh,
                                             bool simplifyPath = true,
                                             float m_scoresRatio = 0.5f)
        {
            if (navMesh == null)
            {
                return null;
            }

            // find start polygon
            int startPoly = navMesh.FindPolygonFromPosition(start);

            // find goal polygon
            int goalPoly = navMesh.FindPolygonFromPosition(end);

            // if start polygon is not found
            if (startPoly < 0)
            {
                // not found
                return null;
            }

            // A goal outside the mesh, or inside a polygon blocked by collisionMask, is moved to a
            // nearby reachable point before searching.
            if (goalPoly < 0 || navMesh.Polygons[goalPoly].rect.cellData.flags.Check(collisionMask))
            {
                // The snap uses rvoCollisionMask rather than collisionMask, so the new goal is
                // only guaranteed free of the RVO flags.
                end = FindNearestPointOnNavMesh(navMesh, start, end, rvoCollisionMask, moveAwayDistance, rangeToFindPointOnNavMesh);

                // find goal polygon
                goalPoly = navMesh.FindPolygonFromPosition(end);

                if (goalPoly < 0)
                {
                    // not found
                    return null;
                }
            }

            // if start polygon and goal polygon are the same
            if (startPoly == goalPoly)
            {
                // done
                return new List<Vector2> { end };
            }

            // allocate node data
            if (G_scores == null || G_scores.Length < navMesh.Vertices.Length)
            {
                // Buffers only grow, so they can be longer than this navmesh; the reset loops
                // below cover their whole length.
                G_scores = new float[navMesh.Vertices.Length];
            }

            // allocate node data
            if (F_scores == null || F_scores.Length < navMesh.Vertices.Length)
            {
                F_scores = new float[navMesh.Vertices.Length];
            }

            // allocate node data
            if (polygonState == null || polygonState.Length < navMesh.Polygons.Length)
            {
                polygonState = new NodeState[navMesh.Polygons.Length];
            }

            // allocate node data
            if (nodesState == null || nodesState.Length < navMesh.Vertices.Length)
            {
                nodesState = new NodeState[navMesh.Vertices.Length];
            }

            if (null == openSet)
            {
                // create open set list
                openSet = new List<Node>(navMesh.Vertices.Length);
            }

            // allocate node data
            if (cameFrom == null || cameFrom.Length < navMesh.Vertices.Length)
            {
                cameFrom = new int[navMesh.Vertices.Length];
            }

            // for all polygons
            for (int i = 0; i < polygonState.Length; ++i)
            {
                // reset node data
                polygonState[i] = NodeState.None;
            }

            // for all vertices
            for (int i = 0; i < cameFrom.Length; ++i)
            {
                // reset node data
                nodesState[i] = NodeState.None;
                // -1 marks a vertex with no parent, which ReconstructPath uses to stop walking
                // back.
                cameFrom[i]   = -1;
                G_scores[i]   = F_scores[i] = 0.0f;
            }

            // clear open set
            openSet.Clear();

            // for all vertices of the start polygon
            for (int i = 0; i < navMesh.Polygons[startPoly].indices.Count; ++i)
            {
                // get vertex index
                int vertexIndex = navMesh.Polygons[startPoly].indices[i];

                // create new node
                Node node       = new Node();

                // init node data
                node.polygon    = startPoly;
                node.vertex     = vertexIndex;

                // add node to open set
                openSet.Add(node);

                // set vertex as open
                nodesState[node.vertex] = NodeState.Open;

                // calculate cost to reach goal point
                float costToReachGoal = (navMesh.Vertices[node.vertex] - end).sqrMagnitude;

                // Edge vertices get a 50% heuristic penalty, so interior vertices are preferred
                // when scores are close.
                if (navMesh.IsEdgeVertex(node.vertex))
                {
                    costToReachGoal *= 1.5f;
                }

                // calculate cost to start
                G_scores[node.vertex] = (navMesh.Vertices[node.vertex] - start).sqrMagnitude;

                // calculate heighest score
                F_scores[node.vertex] = (G_scores[node.vertex] * (1.0f - m_scoresRatio)) +
                                        (costToReachGoal       * m_scoresRatio);
            }

            // calculate minimum range square
            float minRangeSqr = minRange * minRange;

            // node waiting to be processed
            Node node2 = new Node();

            // while we have unprocessed vertices in the open set
            while (openSet.Count > 0)
            {
                // find the node with the lowest f score
                int indexInOpenSet = FindNodeInOpenSetWithLowestF(openSet, F_scores);

                // get node
                node2 = openSet[indexInOpenSet];

                // if distance between goal point and node vertex is lower than minimum range or node is in goal polygon
                if ((end - navMesh.Vertices[node2.vertex]).sqrMagnitude < minRangeSqr || navMesh.IsVertexFromPolygon(node2.vertex, goalPoly))
                {
                    // reconstruct path
                    return ReconstructPath(navMesh, cameFrom, node2.vertex, start, end, moveAwayDistance, rvoCollisionMask, simplifyPath);
                }

                // remove vertex from open set
                openSet[indexInOpenSet] = openSet[openSet.Count - 1];
                // Swap-with-last removal is O(1); open-set order does not matter because the
                // lowest F is found by a linear scan.
                openSet.RemoveAt(openSet.Count - 1);

                // set vertex as closed
                nodesState[node2.vertex] = NodeState.Closed;

                // find neighbour polygons
                List<int> neighboursPolygons = navMesh.VerticesPolygons[node2.vertex];

                // for all neighbour polygons
                for (int i = 0; i < neighboursPolygons.Count; ++i)
                {
                    // find neighbour polygon index
                    int neighbourPolyIndex = neighboursPolygons[i];

                    // if node polygon is neighbour polygon
                    if (neighbourPolyIndex == node2.polygon)
                    {
                        // continue with another neighbour
                        continue;
                    }

                    NavMeshPoly neighbourPoly = navMesh.Polygons[neighbourPolyIndex];

                    var cellData = neighbourPoly.rect.cellData;

                    // if polygon has not the right flags
                    if (cellData.flags.Check(collisionMask))
                    {
                        // continue with another neighbour
                        continue;
                    }

                    // set polygon as closed
                    polygonState[neighbourPolyIndex] = NodeState.Closed;

                    // for all polygon vertices
                    for (int p = 0; p < neighbourPoly.indices.Count; ++p)
                    {
                        // get vertex index
                        int neighbourVertexIndex = neighbourPoly.indices[p];

                        // if vertex is closed
                        if (nodesState[neighbourVertexIndex] == NodeState.Closed)
                        {
                            // continue with another vertex
                            continue;
                        }

                        // if vertex is not enabled
                        if (!navMesh.EnabledVertices[neighbourVertexIndex])
                        {
                            // continue with another vertex
                            continue;
                        }

                        // create new vertex node
                        Node neighbourNode = new Node();

                        // init node data
                        neighbourNode.polygon = neighbourPolyIndex;
                        neighbourNode.vertex  = neighbourVertexIndex;

                        // find travel cost
                        float travelCost = 1.0f;
                        if (cellData.flags.Check(weightCollisionMask))
                        {
                            travelCost = cellData.weight;
                        }

                        if (cellData.flags.Check(weightModifierCollisionMask))
                        {
                            // A zero or negative modifier resets the cost to 1, overriding any
                            // cell weight from the flags above.
                            if (weightModifier <= 0.0f)
                            {
                                travelCost = 1.0f;
                            }
                            else
                            {
                                travelCost *= weightModifier;
                            }
                        }

                        // find this vertex cost to reach start
                        float tentative_g_score = G_scores[node2.vertex] + travelCost * (navMesh.Vertices[node2.vertex] - navMesh.Vertices[neighbourNode.vertex]).sqrMagnitude;

                        // decide if this node is in the openset
                        bool nodeInOpenSet = (NodeState.Open == nodesState[neighbourNode.vertex]);

                        // if this path is better
                        if (!nodeInOpenSet || tentative_g_score < G_scores[neighbourNode.vertex])
                        {
                            // calculate cost to reach goal point
                            float costToReachGoal = (navMesh.Vertices[neighbourNode.vertex] - end).sqrMagnitude;

                            // Unlike the start-polygon loop, the edge penalty here tests the
                            // current vertex, not the neighbour being scored.
                            if (navMesh.IsEdgeVertex(node2.vertex))
                            {
                                costToReachGoal *= 1.5f;
                            }

                            // calculate parent of finded node
                            cameFrom[neighbourNode.vertex] = node2.vertex;

                            // calculate cost to start
                            G_scores[neighbourNode.vertex] = tentative_g_score;

                            // calculate heighest score
                            F_scores[neighbourNode.vertex] = (tentative_g_score * (1.0f - m_scoresRatio)) +
                                                             (costToReachGoal   * m_scoresRatio);

                            // Neighbours already open only get a lower score; they are not added
                            // twice.
                            if (false == nodeInOpenSet)
                            {
                                // add to open set
                                openSet.Add(neighbourNode);

                                // mark this vertex as open
                                nodesState[neighbourNode.vertex] = NodeState.Open;
                            }
                        }
                    }
                }
            }

            // path not found
            return null;
        }

        /// <summary>
        /// Searches a square of grid cells around the goal for the nearest cell whose polygon is
        /// free of collisionMask, preferring cells also near the start.
        /// </summary>
        private static Vector2 FindNearestPointOnNavMesh(NavMesh navMesh,
            Vector2 start,
            Vector2 end,
            CollisionMask collisionMask,
            float moveAwayDistance,
            float range)
        {
            int endX, endY;
            int startX, startY;
            int maxWidth  = (int)navMesh.PolygonsGridMapWidth;
            int maxHeight = (int)navMesh.PolygonsGridMapHeight;

            // calculate polygons grid space position of end
            navMesh.CalcGridCoord(end, out endX, out endY);

            // A goal outside the grid bounds is returned unchanged; the search runs only when end
            // lies inside the grid.
            if (endX < 0 || endY < 0 || endX >= maxWidth || endY >= maxHeight)
            {
                return end;
            }

            // calculate polygons grid space position of start
            navMesh.CalcGridCoord(start, out startX, out startY);

            // When start lies outside the grid, end is returned unchanged.
            if (startX < 0 || startY < 0 || startX >= maxWidth || startY >= maxHeight)
            {
                return end;
            }

            // find range based on polygons grid cell size in pixels
            int r   = (int)(range * navMesh.InvPolygonsGridCellSize);

            // find box range based on end and start with validation
            int rangeMinX = endX - r;
            int rangeMaxX = endX + r;
            int rangeMinY = endY - r;
            int rangeMaxY = endY + r;

            if (rangeMinX < 0)          rangeMinX = 0;
            // Max bounds are exclusive, so clamping to the grid size keeps indices in range.
            if (rangeMaxX > maxWidth)   rangeMaxX = maxWidth;
            if (rangeMinY < 0)          rangeMinY = 0;
            if (rangeMaxY > maxHeight)  rangeMaxY = maxHeight;

            int foundX = -1;
            int foundY = -1;

            // set default value for closest distance
            int closestDistanceToEnd   = int.MaxValue;
            int closestDistanceToStart = int.MaxValue;

            // loop every column grid navmesh position
            for (int y = rangeMinY; y < rangeMaxY; ++y)
            {
                // loop every row grid navmesh position
                for (int x = rangeMinX; x < rangeMaxX; ++x)
                {
                    // calculate position in polygon grdi map
                    int polyIndex = navMesh.PolygonsGridMap[x + y * maxWidth];

                    // if there is no polygon in this position
                    if (polyIndex < 0)
                    {
                        // continue with other pixel
                        continue;
                    }

                    // if polygon is from unwanted group
                    if (navMesh.Polygons[polyIndex].rect.cellData.flags.Check(collisionMask))
                    {
                        // continue with other pixel
                        continue;
                    }

                    // calculcate distancce to end point
                    var diffEndX = (x - endX);
                    var diffEndY = (y - endY);

                    int distanceToEnd = diffEndX * diffEndX + diffEndY * diffEndY;

                    // calculcate distance to start point
                    var diffStartX = (x - startX);
                    var diffStartY = (y - startY);

                    // This score is the distance to start plus the distance to end, so a cell must
                    // improve both totals to be picked.
                    int distanceToStart = diffStartX * diffStartX + diffStartY * diffStartY + distanceToEnd;

                    // if distance to end is shorter and distance to start is shorter
                    if (distanceToEnd < closestDistanceToEnd && distanceToStart < closestDistanceToStart)
                    {
                        // store new closest distance
                        closestDistanceToEnd   = distanceToEnd;
                        closestDistanceToStart = distanceToStart;

                        // get this pixel coord
                        foundX = x;
                        foundY = y;
                    }
                }
            }

            // No usable cell in range leaves the goal unchanged, which the caller then reports as
            // not found.
            if (foundX < 0 || foundY < 0)
            {
                return end;
            }

            // Cell coordinates are the lower corner of the cell; the offsets below pull the point
            // inside by moveAwayDistance on the side facing the original goal.
            Vector2 newEndPoint = new Vector2(foundX * navMesh.PolygonsGridCellSize, foundY * navMesh.PolygonsGridCellSize);

            int toEndDirX = foundX - endX;
            int toEndDirY = foundY - endY;

            if (toEndDirX < 0)
            {
                newEndPoint.x += (navMesh.PolygonsGridCellSize - moveAwayDistance);
            }
            else if (toEndDirX > 0)
            {
                newEndPoint.x += moveAwayDistance;
            }

            if (toEndDirY < 0)
            {
                newEndPoint.y += (navMesh.PolygonsGridCellSize - moveAwayDistance);
            }
            else if (toEndDirY > 0)
            {
                newEndPoint.y += moveAwayDistance;
            }

            return newEndPoint;
        }

        /// <summary>
        /// Linear scan; the first lowest F wins ties. openSet must not be empty.
        /// </summary>
        private static int FindNodeInOpenSetWithLowestF(List<Node> openSet, float[] F_scores)
        {
            // store first node in open set as one with lowest distance
            int closestNodeIndex      = 0;
            // store first node distance as actually lowest
            float lowestF_node        = F_scores[openSet[closestNodeIndex].vertex];

            // for all nodes in open set
            for (int i = 1; i < openSet.Count; ++i)
            {
                // if this node has lower distance to target
                if (F_scores[openSet[i].vertex] < lowestF_node)
                {
                    // store this node as closest node
                    closestNodeIndex = i;
                    // store this nodes distance to target
                    lowestF_node     = F_scores[openSet[i].vertex];
                }
            }

            // return found closest node
            return closestNodeIndex;
        }

        /// <summary>
        /// Walks cameFrom from the reached vertex back to a root, offsets each vertex along its
        /// normal by moveAwayDistance, then adds start and end and reverses so the path runs start
        /// to end.
        /// </summary>
        private static List<Vector2> ReconstructPath(NavMesh    navMesh,
                                                     int[]      cameFrom,
                                                     int        currentVertex,
                                                     Vector2    start,
                                                     Vector2    end,
                                                     float      moveAwayDistance,
                                                     CollisionMask collisionMask,
                                                     bool       simplifyPath)
        {
            // create path list
            List<Vector2> path = new List<Vector2>();

            // if found vertex has been reached by another vertex 
            if (cameFrom[currentVertex] > -1)
            {
                // store path point
                path.Add(navMesh.Vertices[currentVertex] + navMesh.Normals[currentVertex] * moveAwayDistance);

                // reach previous vertex
                currentVertex = cameFrom[currentVertex];
            }

            // while this vertex has parent
            while (cameFrom[currentVertex] > -1)
            {
                // get vertex position
                Vector3 point = navMesh.Vertices[currentVertex] + navMesh.Normals[currentVertex] * moveAwayDistance;

                // store path point
                path.Add(point);

                // reach previous vertex
                currentVertex = cameFrom[currentVertex];
            }

            // store path point
            path.Add(navMesh.Vertices[currentVertex] + navMesh.Normals[currentVertex] * moveAwayDistance);

            // store path point
            path.Add(start);

            // revert path
            path.Reverse();

            // store path point
            path.Add(end);

            // Simplifying happens while start is still at index 0, so the first segment from start
            // can be shortcut too; start is removed afterwards.
            if (simplifyPath)
            {
                // simplify path
                SimplifyPath(navMesh, path, moveAwayDistance, collisionMask);
            }

            // remove start position
            path.RemoveAt(0);

            // return path
            return path;
        }

        /// <summary>
        /// Greedy line-of-sight pruning: from each point, finds the farthest later point with no
        /// collision and removes everything between them.
        /// </summary>
        private static void SimplifyPath(NavMesh        navMesh,
                                         List<Vector2>  path,
                                         float          moveAwayDistance,
                                         CollisionMask  collisionMask)
        {
            // for all path points
            for (int i = 0; i < path.Count; ++i)
            {
                int lastIndex = (path.Count - 1);

                while (lastIndex > (i + 1))
                {
                    if (navMesh.IsAnyCollisionBetweenPositions(path[i], path[lastIndex], moveAwayDistance, collisionMask))
                    {
                        // reach previous position
                        --lastIndex;
                    }
                    else
                    {
                        // Always true here because the loop runs only while lastIndex > i + 1.
                        if ((lastIndex - i) > 1)
                        {
                            // remove points
                            path.RemoveRange(i + 1, lastIndex - i - 1);

                            // option is found
                            break;
                        }
                        else
                        {
                            // reach previous position
                            --lastIndex;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when every polygon around the vertex is free of collisionMask and has the same
        /// weight as cellData.
        /// </summary>
        private static bool CanVertexbeSkipped(NavMesh          navMesh,
                                               int[]            cameFrom,
                                               int              currentVertex,
                                               CollisionMask    collisionMask,
                                               NavMeshGridSourceCell   cellData)
        {
            // gather all vertex polygons
            var vertexPolygons = navMesh.VerticesPolygons[currentVertex];

            // for all polygon indices
            for (int i = 0; i < vertexPolygons.Count; ++i)
            {
                // get idnex
                int polyIndex = vertexPolygons[i];

                if (polyIndex < 0 ||
                    navMesh.Polygons[polyIndex].rect.cellData.flags.Check(collisionMask) ||
                    navMesh.Polygons[polyIndex].rect.cellData.weight != cellData.weight)
                {
                    // vertex cant be skipped
                    return false;
                }
            }

            // vertex can be skipped
            return true;
        }
    }
}
