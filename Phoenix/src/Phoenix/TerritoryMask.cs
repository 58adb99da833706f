/*
 * Plain holder for a territory mask's size and its Color32 pixel data, with a fixed cell factor of
 * 2.
 */
using UnityEngine;

namespace Phoenix
{
    public class TerritoryMask
    {
        public const int CellFactor = 2;

        public int Width { get; set; }
        public int Height { get; set; }

        public Color32[] Mask { get; set; }
    }
}
