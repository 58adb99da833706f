/*
 * Map actor that keeps a walkability grid at twice the resolution of its logical cells and
 * rebuilds the nav mesh from it. Each logical cell covers 2x2 sub-cells, each CellSize/2 wide.
 * SetCellData stamps an area into the grid and either records or drops a collision rectangle for
 * an actor. Every change regenerates the nav mesh unless callers wrap a batch of edits in
 * BeginUpdateCellData and EndUpdateCellData.
 */
using UnityEngine;
using System.Collections.Generic;
using PhoenixSerializer = global::PhoenixSerializer;
using DalviVan.NavMesh;
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
    public class Map : PhoenixActor
    {
        private NavMesh m_navMesh = new NavMesh();
        private List<NavMeshRect> m_navMeshCollRects = new List<NavMeshRect>(100);
        private uint m_width;
        private uint m_height;
        private NavMeshGridSourceCell[] m_cells;
        private float m_cellSize = 1f;
        private bool m_isInUpdateingCellsMode = false;

        public uint Width { get { return m_width; } }
        public uint Height { get { return m_height; } }
        public float CellSize { get { return m_cellSize; } }
        public NavMesh NavMesh { get { return m_navMesh; } }

        public Map(GameBase game, uint width, uint height, float cellSize)
            : base(game)
        {
            ActorType = PhoenixActorType.Map;
            m_width = width;
            m_height = height;
            // The grid is (2*width) by (2*height), row-major; for example, a 40x40 map gives 80*80
            // = 6400 sub-cells.
            m_cells = new NavMeshGridSourceCell[m_width * 2 * m_height * 2];
            m_cellSize = cellSize;
            for (int i = 0; i < m_cells.Length; ++i)
            {
                m_cells[i] = NavMeshGridSourceCell.Empty;
            }
            UpdatenavMesh();
        }

        public NavMeshGridSourceCell GetCellData(uint x, uint y)
        {
            // Reads the top-left sub-cell of logical cell (x, y), at index 2x + 2y*(2*width).
            return m_cells[x * 2 + y * 2 * m_width * 2];
        }

        public void SetCellData(uint x, uint y, uint w, uint h, NavMeshGridSourceCell cellData, int actorId)
        {
            uint xMinCorrection = x * 2;
            uint yMinCorrection = y * 2;
            uint xMaxCorrection = (x + w) * 2;
            uint yMaxCorrection = (y + h) * 2;
            // Footprints wider than one cell shrink by one sub-cell on every side. Example: x=3,
            // w=2 spans sub-cells 6 up to 10; with w>1 this becomes 7 up to 9, so cells 7 and 8
            // are written. Only w is tested, so a footprint one cell wide and two cells tall keeps
            // its full extent.
            if (w > 1)
            {
                xMinCorrection += 1;
                yMinCorrection += 1;
                xMaxCorrection -= 1;
                yMaxCorrection -= 1;
            }
            // A non-empty value adds a rectangle in world units (sub-cell index times CellSize/2).
            // Writing Empty drops every rectangle with this actorId, whatever its area.
            if (cellData != NavMeshGridSourceCell.Empty)
                m_navMeshCollRects.Add(new NavMeshRect() { cellData = cellData, rect = new Rect() { xMin = xMinCorrection * m_cellSize * 0.5f, xMax = xMaxCorrection * m_cellSize * 0.5f, yMin = yMinCorrection * m_cellSize * 0.5f, yMax = yMaxCorrection * m_cellSize * 0.5f }, actorId = actorId });
            else
                m_navMeshCollRects.RemoveAll(item => item.actorId == actorId);
            for (uint cellY = yMinCorrection; cellY < yMaxCorrection; ++cellY)
            {
                for (uint cellX = xMinCorrection; cellX < xMaxCorrection; ++cellX)
                {
                    m_cells[cellX + cellY * m_width * 2] = cellData;
                }
            }
            // Inside a Begin/End batch, regeneration waits for EndUpdateCellData.
            if (m_isInUpdateingCellsMode == false)
                UpdatenavMesh();
        }

        private NavMeshGridSource CreateNavMeshGridSource()
        {
            // The source is built over the shared cell array at half the cell size, matching the
            // doubled grid.
            return new NavMeshGridSource(m_width * 2, m_height * 2, m_cells, m_cellSize * 0.5f);
        }

        public void UpdatenavMesh()
        {
            m_navMesh.GenerateFromGridSource(CreateNavMeshGridSource(), m_navMeshCollRects);
        }

        public void BeginUpdateCellData()
        {
            m_isInUpdateingCellsMode = true;
        }

        /// <summary>
        /// Passing false leaves the mesh stale until UpdatenavMesh is called.
        /// </summary>
        public void EndUpdateCellData(bool updateNavMesh = true)
        {
            m_isInUpdateingCellsMode = false;
            if (updateNavMesh == true)
                UpdatenavMesh();
        }

        public void UpdateVerticesNormals(Vector2 position)
        {
            m_navMesh.UpdateVerticesNormals(position);
        }
    }
}
