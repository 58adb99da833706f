using System;
using System.Collections.Generic;
using UnityEngine;

namespace DalviVan.NavMesh
{
    /// <summary>
    /// Rectangle navmesh built from a grid source: neighbouring cells holding the same cell data are
    /// merged into rectangles (polygons). Polygon vertices are the grid points on a polygon's border,
    /// so a corner of one polygon lying on the side of another is a vertex of both, and
    /// VerticesPolygons joins them for NavMeshPathFinder. Positions are in world units, x and y.
    /// </summary>
    public class NavMesh
    {
        // grid point of each vertex
        private int[]   m_verticesGridX;
        private int[]   m_verticesGridY;

        // vertices next to a flagged polygon or on the border of the mesh
        private bool[]  m_edgeVertices;

        // polygons whose cell data had flags when the mesh was built (cell data only loses flags
        // in place, a new obstacle rebuilds the mesh)
        private int[]   m_flaggedPolygons;

        public Vector2[]        Vertices                { get; private set; }
        public Vector2[]        Normals                 { get; private set; }
        public bool[]           EnabledVertices         { get; private set; }
        public List<int>[]      VerticesPolygons        { get; private set; }
        public NavMeshPoly[]    Polygons                { get; private set; }

        // polygon index of each grid cell, x + y * PolygonsGridMapWidth
        public int[]            PolygonsGridMap         { get; private set; }
        public uint             PolygonsGridMapWidth    { get; private set; }
        public uint             PolygonsGridMapHeight   { get; private set; }
        public float            PolygonsGridCellSize    { get; private set; }
        public float            InvPolygonsGridCellSize { get; private set; }

        public NavMesh()
        {
            Vertices          = new Vector2[0];
            Normals           = new Vector2[0];
            EnabledVertices   = new bool[0];
            VerticesPolygons  = new List<int>[0];
            Polygons          = new NavMeshPoly[0];
            PolygonsGridMap   = new int[0];
            m_verticesGridX   = new int[0];
            m_verticesGridY   = new int[0];
            m_edgeVertices    = new bool[0];
            m_flaggedPolygons = new int[0];
        }

        /// <summary>
        /// Rebuilds the whole mesh. Cells are merged row by row: a rectangle grows right while the
        /// cells hold the same cell data, then up while the whole row does. The collision rects
        /// give the actor id of the polygons holding their cell data (-1 for the others).
        /// </summary>
        public void GenerateFromGridSource(NavMeshGridSource source, List<NavMeshRect> collisionRects)
        {
            int width  = (int)source.Width;
            int height = (int)source.Height;

            PolygonsGridMapWidth    = source.Width;
            PolygonsGridMapHeight   = source.Height;
            PolygonsGridCellSize    = source.CellSize;
            InvPolygonsGridCellSize = 1.0f / source.CellSize;

            // actor ids by cell data
            Dictionary<NavMeshGridSourceCell, int> actorIds = new Dictionary<NavMeshGridSourceCell, int>();
            for (int i = 0; i < collisionRects.Count; ++i)
            {
                if (!actorIds.ContainsKey(collisionRects[i].cellData))
                {
                    actorIds.Add(collisionRects[i].cellData, collisionRects[i].actorId);
                }
            }

            int[] gridMap = new int[width * height];
            for (int i = 0; i < gridMap.Length; ++i)
            {
                gridMap[i] = -1;
            }

            List<NavMeshPoly> polygons    = new List<NavMeshPoly>();
            // grid bounds of each polygon: minX, minY, maxX, maxY (max exclusive)
            List<int>         polygonsBox = new List<int>();

            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    if (gridMap[x + y * width] >= 0)
                    {
                        continue;
                    }

                    NavMeshGridSourceCell cellData = source.GetCellData((uint)x, (uint)y);

                    // grow right
                    int maxX = x + 1;
                    while (maxX < width && gridMap[maxX + y * width] < 0 && source.GetCellData((uint)maxX, (uint)y) == cellData)
                    {
                        ++maxX;
                    }

                    // grow up while the whole row matches
                    int maxY = y + 1;
                    while (maxY < height)
                    {
                        bool rowMatches = true;
                        for (int rowX = x; rowX < maxX; ++rowX)
                        {
                            if (gridMap[rowX + maxY * width] >= 0 || source.GetCellData((uint)rowX, (uint)maxY) != cellData)
                            {
                                rowMatches = false;
                                break;
                            }
                        }

                        if (!rowMatches)
                        {
                            break;
                        }

                        ++maxY;
                    }

                    int polyIndex = polygons.Count;
                    for (int cellY = y; cellY < maxY; ++cellY)
                    {
                        for (int cellX = x; cellX < maxX; ++cellX)
                        {
                            gridMap[cellX + cellY * width] = polyIndex;
                        }
                    }

                    int actorId;
                    if (!actorIds.TryGetValue(cellData, out actorId))
                    {
                        actorId = -1;
                    }

                    NavMeshPoly poly      = new NavMeshPoly();
                    poly.rect             = new NavMeshRect()
                    {
                        rect     = new Rect() { xMin = x * source.CellSize, xMax = maxX * source.CellSize, yMin = y * source.CellSize, yMax = maxY * source.CellSize },
                        cellData = cellData,
                        actorId  = actorId
                    };
                    poly.indices          = new List<int>();
                    poly.adjacentPolygons = new List<int>();
                    polygons.Add(poly);

                    polygonsBox.Add(x);
                    polygonsBox.Add(y);
                    polygonsBox.Add(maxX);
                    polygonsBox.Add(maxY);
                }
            }

            // polygon corners are the vertices
            int           gridPointsWidth = width + 1;
            int[]         vertexAtPoint   = new int[gridPointsWidth * (height + 1)];
            List<Vector2> vertices        = new List<Vector2>();
            List<int>     verticesGridX   = new List<int>();
            List<int>     verticesGridY   = new List<int>();

            for (int i = 0; i < vertexAtPoint.Length; ++i)
            {
                vertexAtPoint[i] = -1;
            }

            for (int p = 0; p < polygons.Count; ++p)
            {
                for (int corner = 0; corner < 4; ++corner)
                {
                    int pointX = polygonsBox[p * 4 + ((corner == 1 || corner == 2) ? 2 : 0)];
                    int pointY = polygonsBox[p * 4 + ((corner >= 2) ? 3 : 1)];
                    int point  = pointX + pointY * gridPointsWidth;

                    if (vertexAtPoint[point] < 0)
                    {
                        vertexAtPoint[point] = vertices.Count;
                        vertices.Add(new Vector2(pointX * source.CellSize, pointY * source.CellSize));
                        verticesGridX.Add(pointX);
                        verticesGridY.Add(pointY);
                    }
                }
            }

            List<int>[] verticesPolygons = new List<int>[vertices.Count];
            for (int i = 0; i < verticesPolygons.Length; ++i)
            {
                verticesPolygons[i] = new List<int>();
            }

            // every vertex on a polygon's border, counter-clockwise from its lower left corner
            for (int p = 0; p < polygons.Count; ++p)
            {
                int minX = polygonsBox[p * 4];
                int minY = polygonsBox[p * 4 + 1];
                int maxX = polygonsBox[p * 4 + 2];
                int maxY = polygonsBox[p * 4 + 3];

                List<int> indices = polygons[p].indices;

                for (int pointX = minX; pointX < maxX; ++pointX)
                {
                    AddPolygonVertex(indices, vertexAtPoint[pointX + minY * gridPointsWidth]);
                }
                for (int pointY = minY; pointY < maxY; ++pointY)
                {
                    AddPolygonVertex(indices, vertexAtPoint[maxX + pointY * gridPointsWidth]);
                }
                for (int pointX = maxX; pointX > minX; --pointX)
                {
                    AddPolygonVertex(indices, vertexAtPoint[pointX + maxY * gridPointsWidth]);
                }
                for (int pointY = maxY; pointY > minY; --pointY)
                {
                    AddPolygonVertex(indices, vertexAtPoint[minX + pointY * gridPointsWidth]);
                }

                for (int i = 0; i < indices.Count; ++i)
                {
                    verticesPolygons[indices[i]].Add(p);
                }
            }

            // polygons sharing a side
            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    int poly = gridMap[x + y * width];

                    if (x + 1 < width)
                    {
                        AddAdjacentPolygons(polygons, poly, gridMap[x + 1 + y * width]);
                    }

                    if (y + 1 < height)
                    {
                        AddAdjacentPolygons(polygons, poly, gridMap[x + (y + 1) * width]);
                    }
                }
            }

            Polygons         = polygons.ToArray();
            PolygonsGridMap  = gridMap;
            Vertices         = vertices.ToArray();
            VerticesPolygons = verticesPolygons;
            Normals          = new Vector2[Vertices.Length];
            EnabledVertices  = new bool[Vertices.Length];
            m_edgeVertices   = new bool[Vertices.Length];
            m_verticesGridX  = verticesGridX.ToArray();
            m_verticesGridY  = verticesGridY.ToArray();

            List<int> flaggedPolygons = new List<int>();
            for (int p = 0; p < Polygons.Length; ++p)
            {
                if (Polygons[p].rect.cellData.flags.flags != 0)
                {
                    flaggedPolygons.Add(p);
                }
            }
            m_flaggedPolygons = flaggedPolygons.ToArray();

            for (int v = 0; v < Vertices.Length; ++v)
            {
                UpdateVertex(v);
            }
        }

        /// <summary>
        /// Recomputes normals, edge and enabled state of the vertices of the polygons within one cell
        /// of position, after the cell data there changed in place (a destroyed building).
        /// </summary>
        public void UpdateVerticesNormals(Vector2 position)
        {
            int x, y;
            CalcGridCoord(position, out x, out y);

            for (int cellY = y - 1; cellY <= y + 1; ++cellY)
            {
                for (int cellX = x - 1; cellX <= x + 1; ++cellX)
                {
                    if (cellX < 0 || cellY < 0 || cellX >= (int)PolygonsGridMapWidth || cellY >= (int)PolygonsGridMapHeight)
                    {
                        continue;
                    }

                    List<int> indices = Polygons[PolygonsGridMap[cellX + cellY * (int)PolygonsGridMapWidth]].indices;
                    for (int i = 0; i < indices.Count; ++i)
                    {
                        UpdateVertex(indices[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Index of the polygon holding position, or -1 off the mesh.
        /// </summary>
        public int FindPolygonFromPosition(Vector2 position)
        {
            int x, y;
            CalcGridCoord(position, out x, out y);

            if (x < 0 || y < 0 || x >= (int)PolygonsGridMapWidth || y >= (int)PolygonsGridMapHeight)
            {
                return -1;
            }

            return PolygonsGridMap[x + y * (int)PolygonsGridMapWidth];
        }

        /// <summary>
        /// Grid cell holding position; negative or past the grid size when position is off the grid.
        /// </summary>
        public void CalcGridCoord(Vector2 position, out int x, out int y)
        {
            x = (int)Math.Floor(position.x * InvPolygonsGridCellSize);
            y = (int)Math.Floor(position.y * InvPolygonsGridCellSize);
        }

        /// <summary>
        /// True for vertices next to a flagged polygon or on the border of the mesh.
        /// </summary>
        public bool IsEdgeVertex(int vertex)
        {
            return m_edgeVertices[vertex];
        }

        public bool IsVertexFromPolygon(int vertex, int polygon)
        {
            return Polygons[polygon].indices.Contains(vertex);
        }

        /// <summary>
        /// The actor of the first polygon along the segment from..to whose cell data blocks
        /// collisionMask, or null.
        /// </summary>
        public Actor.Actor GetActorOnPath(Vector2 from, Vector2 to, CollisionMask collisionMask)
        {
            Actor.Actor actor  = null;
            float       firstT = float.MaxValue;

            for (int i = 0; i < m_flaggedPolygons.Length; ++i)
            {
                NavMeshRect rect = Polygons[m_flaggedPolygons[i]].rect;
                NavMeshGridSourceCell cellData = rect.cellData;

                if (cellData.actor == null || !cellData.flags.Check(collisionMask))
                {
                    continue;
                }

                float enterT;
                if (ClipSegment(from, to, rect.rect, out enterT) && enterT < firstT)
                {
                    firstT = enterT;
                    actor  = cellData.actor;
                }
            }

            return actor;
        }

        /// <summary>
        /// True when the segment a..b comes closer than radius to a polygon whose cell data blocks
        /// collisionMask.
        /// </summary>
        public bool IsAnyCollisionBetweenPositions(Vector2 a, Vector2 b, float radius, CollisionMask collisionMask)
        {
            // path points are pushed out by exactly radius, so they sit on the limit
            float clearance = radius - 0.001f;

            for (int i = 0; i < m_flaggedPolygons.Length; ++i)
            {
                NavMeshRect rect = Polygons[m_flaggedPolygons[i]].rect;

                if (!rect.cellData.flags.Check(collisionMask))
                {
                    continue;
                }

                if (SegmentToRectDistance(a, b, rect.rect) < clearance)
                {
                    return true;
                }
            }

            return false;
        }

        private static void AddPolygonVertex(List<int> indices, int vertex)
        {
            if (vertex >= 0)
            {
                indices.Add(vertex);
            }
        }

        private static void AddAdjacentPolygons(List<NavMeshPoly> polygons, int first, int second)
        {
            if (first == second || polygons[first].adjacentPolygons.Contains(second))
            {
                return;
            }

            polygons[first].adjacentPolygons.Add(second);
            polygons[second].adjacentPolygons.Add(first);
        }

        /// <summary>
        /// The normal points away from the flagged polygons around the vertex and into the mesh at
        /// its border. A vertex with flagged polygons all round, or squeezed between two flagged
        /// polygons touching only at their corners, gets no normal and is disabled, so no path
        /// slips through a gap of zero width.
        /// </summary>
        private void UpdateVertex(int vertex)
        {
            int pointX = m_verticesGridX[vertex];
            int pointY = m_verticesGridY[vertex];

            int  normalX = 0;
            int  normalY = 0;
            bool flagged = false;

            List<int> polygons = VerticesPolygons[vertex];
            for (int i = 0; i < polygons.Count; ++i)
            {
                NavMeshRect rect = Polygons[polygons[i]].rect;

                if (rect.cellData.flags.flags == 0)
                {
                    continue;
                }

                flagged = true;

                int minX = (int)Math.Round(rect.rect.xMin * InvPolygonsGridCellSize);
                int maxX = (int)Math.Round(rect.rect.xMax * InvPolygonsGridCellSize);
                int minY = (int)Math.Round(rect.rect.yMin * InvPolygonsGridCellSize);
                int maxY = (int)Math.Round(rect.rect.yMax * InvPolygonsGridCellSize);

                normalX += (pointX <= minX) ? -1 : ((pointX >= maxX) ? 1 : 0);
                normalY += (pointY <= minY) ? -1 : ((pointY >= maxY) ? 1 : 0);
            }

            bool border = pointX == 0 || pointY == 0 || pointX == (int)PolygonsGridMapWidth || pointY == (int)PolygonsGridMapHeight;

            if (pointX == 0)                                normalX += 1;
            if (pointX == (int)PolygonsGridMapWidth)        normalX -= 1;
            if (pointY == 0)                                normalY += 1;
            if (pointY == (int)PolygonsGridMapHeight)       normalY -= 1;

            Normals[vertex]         = new Vector2(normalX, normalY).normalized;
            m_edgeVertices[vertex]  = flagged || border;
            EnabledVertices[vertex] = !flagged || normalX != 0 || normalY != 0;
        }

        /// <summary>
        /// Clips the segment a..b to the inside of the rect; a segment only running along the
        /// border or touching a corner does not cross it. enterT is where it enters, 0 at a and 1
        /// at b.
        /// </summary>
        private static bool ClipSegment(Vector2 a, Vector2 b, Rect rect, out float enterT)
        {
            float t0 = 0.0f;
            float t1 = 1.0f;
            float dx = b.x - a.x;
            float dy = b.y - a.y;

            enterT = 0.0f;

            if (!ClipSide(-dx, a.x - rect.xMin, ref t0, ref t1) ||
                !ClipSide( dx, rect.xMax - a.x, ref t0, ref t1) ||
                !ClipSide(-dy, a.y - rect.yMin, ref t0, ref t1) ||
                !ClipSide( dy, rect.yMax - a.y, ref t0, ref t1))
            {
                return false;
            }

            enterT = t0;
            return t0 < t1;
        }

        private static bool ClipSide(float direction, float distance, ref float t0, ref float t1)
        {
            if (direction == 0.0f)
            {
                return distance > 0.0f;
            }

            float t = distance / direction;

            if (direction < 0.0f)
            {
                if (t > t1) return false;
                if (t > t0) t0 = t;
            }
            else
            {
                if (t < t0) return false;
                if (t < t1) t1 = t;
            }

            return true;
        }

        /// <summary>
        /// 0 when the segment crosses the rect; otherwise the nearest pair is a segment end and the
        /// rect or a rect corner and the segment.
        /// </summary>
        private static float SegmentToRectDistance(Vector2 a, Vector2 b, Rect rect)
        {
            float enterT;
            if (ClipSegment(a, b, rect, out enterT))
            {
                return 0.0f;
            }

            float distance = Math.Min(PointToRectDistance(a, rect), PointToRectDistance(b, rect));
            distance = Math.Min(distance, PointToSegmentDistance(new Vector2(rect.xMin, rect.yMin), a, b));
            distance = Math.Min(distance, PointToSegmentDistance(new Vector2(rect.xMax, rect.yMin), a, b));
            distance = Math.Min(distance, PointToSegmentDistance(new Vector2(rect.xMax, rect.yMax), a, b));
            distance = Math.Min(distance, PointToSegmentDistance(new Vector2(rect.xMin, rect.yMax), a, b));
            return distance;
        }

        private static float PointToRectDistance(Vector2 point, Rect rect)
        {
            float dx = Math.Max(Math.Max(rect.xMin - point.x, 0.0f), point.x - rect.xMax);
            float dy = Math.Max(Math.Max(rect.yMin - point.y, 0.0f), point.y - rect.yMax);
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        private static float PointToSegmentDistance(Vector2 point, Vector2 a, Vector2 b)
        {
            Vector2 ab     = b - a;
            float   lenSqr = ab.sqrMagnitude;
            float   t      = 0.0f;

            if (lenSqr > 0.0f)
            {
                t = ((point.x - a.x) * ab.x + (point.y - a.y) * ab.y) / lenSqr;
                t = Math.Max(0.0f, Math.Min(1.0f, t));
            }

            return (a + ab * t - point).magnitude;
        }
    }
}
