/*
 * Builds a small map with a one-tile wall, then runs the path finder for a melee unit that
 * collides with enemy walls. One test checks that the path goes round the wall's free end, the
 * other that a goal inside the wall moves to a free point on the start side.
 */
using System.Collections.Generic;
using DalviVan.NavMesh;
using Phoenix;
using UnityEngine;
using Xunit;

namespace Phoenix.Tests
{
    public class NavMeshTests
    {
        // 10 x 10 tiles of 1 unit; a wall one tile wide covers x 4..5, y 0..8
        private static Map WallMap()
        {
            // The map is built on a fresh game object, so these tests need no booted game.
            Map map = new Map(new PhoenixGame(), 10, 10, 1f);
            NavMeshGridSourceCell wall = new NavMeshGridSourceCell();
            // The map as the cell's actor is what FindFirstActorOnPath returns when a leg crosses
            // the wall.
            wall.actor = map;
            wall.flags = new CollisionMask((int)CollisionMasks.EnemyWalls, 0);
            map.SetCellData(4, 0, 1, 8, wall, map.UniqueId);
            return map;
        }

        [Fact]
        public void UnitWalksAroundAWallOnTheMap()
        {
            Map map = WallMap();
            // The unit's second mask part names EnemyWalls, the layer the wall cell carries in its
            // first part.
            CollisionMask unit = new CollisionMask((int)CollisionMasks.FriendlyMeleeUnit, (int)CollisionMasks.EnemyWalls);
            Vector2 start = new Vector2(1f, 2f);
            Vector2 end = new Vector2(8f, 2f);

            List<Vector2> path = NavMeshPathFinder.FindPath(map.NavMesh, start, end, 0f, unit, new CollisionMask(0, 0), 1f, new CollisionMask(0, 0), unit, 0.5f);

            Assert.NotNull(path);
            Assert.Equal(end, path[path.Count - 1]);
            // round the top end of the wall, and no leg runs through it
            Assert.Contains(path, point => point.y > 8f);
            // The path is prepended with the start so the first leg is checked too; mask (-1, -1)
            // matches any actor.
            List<Vector2> legs = new List<Vector2> { start };
            legs.AddRange(path);
            Assert.Null(NavMeshPathFinder.FindFirstActorOnPath(map.NavMesh, legs, new CollisionMask(-1, -1)));
            // The straight line from start to end crosses the wall, so it hits the map.
            Assert.Same(map, NavMeshPathFinder.FindFirstActorOnPath(map.NavMesh, new List<Vector2> { start, end }, new CollisionMask(-1, -1)));
        }

        [Fact]
        public void AGoalInsideTheWallMovesToAFreePointBesideIt()
        {
            Map map = WallMap();
            CollisionMask unit = new CollisionMask((int)CollisionMasks.FriendlyMeleeUnit, (int)CollisionMasks.EnemyWalls);
            // Both coordinates lie inside the wall's cells.
            Vector2 end = new Vector2(4.5f, 2.5f);

            List<Vector2> path = NavMeshPathFinder.FindPath(map.NavMesh, new Vector2(1f, 2f), end, 0f, unit, new CollisionMask(0, 0), 1f, new CollisionMask(0, 0), unit, 0.5f);

            Assert.NotNull(path);
            Vector2 last = path[path.Count - 1];
            int polygon = map.NavMesh.FindPolygonFromPosition(last);
            Assert.True(polygon >= 0 && !map.NavMesh.Polygons[polygon].rect.cellData.flags.Check(unit), "ends at " + last);
            // For example (3.5, 2.5) is on the start side and 1 unit from the goal.
            Assert.True(last.x < 4f && Vector2.Distance(last, end) < 2f, "ends at " + last);
        }
    }
}
