/*
 * Holds a row-major grid of cells together with its width, height and cell size. GetCellData reads
 * column x of row y at index x + y * width; for example, (2, 1) in a 4-wide grid is index 6.
 */
using System;
using UnityEngine;
using Object = System.Object;

namespace DalviVan.NavMesh
{
    public class NavMeshGridSource
    {
        // Grid dimensions
        private uint m_width;
        private uint m_height;

        // grid size
        private float m_cellSize = 1.0f;

        // Weights
        private NavMeshGridSourceCell[] m_cellData = null;

        // Grid dimensions
        public uint Width
        {
            get { return m_width; }
        }

        public uint Height
        {
            get { return m_height; }
        }

        public NavMeshGridSourceCell[] CellWeights
        {
            get { return m_cellData; }
        }

        public float CellSize
        {
            get { return m_cellSize; }
        }

        /// <summary>
        /// The caller's array itself is stored, so changes made through CellWeights and through the
        /// caller's reference affect the same cells.
        /// </summary>
        public NavMeshGridSource(uint width, uint height, NavMeshGridSourceCell[] cellWeights, float cellSize)
        {
            m_cellSize  = cellSize;
            m_width     = width;
            m_height    = height;
            m_cellData  = new NavMeshGridSourceCell[m_width * m_height];
            m_cellData  = cellWeights;
        }

        public NavMeshGridSourceCell GetCellData(uint x, uint y)
        {
            return m_cellData[(int)(x + (y * m_width))];
        }
    }
}
