/*
 * A plain data node holding a point, a unit direction, a convexity flag and an id, linked to the
 * previous and next Obstacle.
 */
using UnityEngine;

namespace RVO
{
    class Obstacle
    {
        public Obstacle()
        {
        }

        internal Vector2 point_;

        internal Vector2 unitDir_;

        internal bool isConvex_;

        internal int id_;

        internal Obstacle prevObstacle;

        internal Obstacle nextObstacle;
    }
}
