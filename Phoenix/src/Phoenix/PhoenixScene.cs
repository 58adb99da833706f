/*
 * Keeps every actor of the current level in per-side, per-type lists and mirrors them into two
 * helpers: a quadtree over the map grid for range queries and an RVO simulator for collision
 * avoidance, with buildings also registered in StaticActors. AddActor, RemoveActorEntity,
 * ActorSwitchPlayer and the GridPositionChanged handler must keep the lists and the tree in step,
 * because tree leaves index actors by the same side and type keys. Tick drives actor logic, then
 * feeds desired velocities into the simulator, steps it and hands the avoided velocities back to
 * the actors. The remaining methods are read-only lookups over the lists, mostly over the side-0
 * building list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding.RVO;
using DalviVan.NavMesh;

namespace Phoenix
{
    /// <summary>
    /// Holds all Actors for Current Level and deletes them at scene clean up.
    /// </summary>
    public class PhoenixScene
    {
        private PhoenixGame m_game;
        /// <summary>
        /// Indexed as [side][(int)type]: side 0 holds actors whose player IsAttacker, side 1 the
        /// rest. The constructor fills both sides with six lists, and every loop in the class
        /// assumes that 2 by 6 shape.
        /// </summary>
        private List<ActorEntity>[][] m_actorListsByType = new List<ActorEntity>[2][];
        public StaticActors StaticActors { get { return m_staticActors; } }
        private StaticActors m_staticActors;

        /// <summary>
        /// Stays -1 until the constructor replaces it with the mask built from the "TownHall"
        /// archetype ID; GetTownHallLevel and GetTownHallData filter buildings with it.
        /// </summary>
        private long m_thArchetype = -1;

        /// <summary>
        /// Filters by equality with IsAlive, so alive = false returns only dead actors rather than
        /// all of them. Results are appended, so anything already in listToAppend is kept.
        /// </summary>
        public void GetUnits(List<PhoenixActor> listToAppend, bool attacker, PhoenixActorType type, bool alive = true)
        {
            var listByType = m_actorListsByType[attacker ? 0 : 1][(int)type];
            for (int idx = 0; idx < listByType.Count; ++idx)
            {
                if (alive == listByType[idx].Actor.IsAlive)
                    listToAppend.Add(listByType[idx].Actor);
            }
        }

        /// <summary>
        /// Gets its walls and time step in the constructor; AddActor and RemoveActorEntity add and
        /// remove agents, and Tick steps it once per call.
        /// </summary>
        private Simulator m_rvoSimulator = new Simulator(0, false);

        public bool HasUnits
        {
            get
            {
                // Counts dead actors too, since the lists hold every actor until it is removed,
                // whatever its IsAlive state.
                int totalCount = 0;
                for (int pl = 0; pl < 2; ++pl)
                {
                    for (int type = 0; type < 6; ++type)
                    {
                        totalCount += m_actorListsByType[pl][type].Count;
                    }
                }
                return totalCount > 0;
            }
        }

        /// <summary>
        /// Spatial index node: an inner node has four children and no lists, a leaf has lists laid
        /// out like m_actorListsByType and no children. Code tells the two apart by checking
        /// whether m_nodes or m_actors is null.
        /// </summary>
        private class QuadTreeNode
        {
            public QuadTreeNode[] m_nodes;
            private List<ActorEntity>[][] m_actors;
            /// <summary>
            /// X, Y is the inclusive corner and X1, Y1 the exclusive one, in grid cells.
            /// </summary>
            public int X;
            public int Y;
            public int X1;
            public int Y1;

            /// <summary>
            /// Builds the whole subtree eagerly. For a 44-wide square map with minSize 8 the
            /// halving goes 44, 22, 11, then 5 and 6, so the leaves are 5 or 6 cells wide.
            /// </summary>
            public void Init(int x, int y, int w, int h, int minSize)
            {
                X = x;
                Y = y;
                X1 = X + w;
                Y1 = Y + h;
                // A cell splits only while both sides are larger than minSize. With odd sizes the
                // second half takes the extra row: for w = 17 the children get 8 and 9 columns.
                if (w > minSize && h > minSize)
                {
                    m_nodes = new QuadTreeNode[4];
                    m_nodes[0] = new QuadTreeNode();
                    m_nodes[1] = new QuadTreeNode();
                    m_nodes[2] = new QuadTreeNode();
                    m_nodes[3] = new QuadTreeNode();
                    m_nodes[0].Init(X, Y, w / 2, h / 2, minSize);
                    m_nodes[1].Init(X + w / 2, Y, w - w / 2, h / 2, minSize);
                    m_nodes[2].Init(X, Y + h / 2, w / 2, h - h / 2, minSize);
                    m_nodes[3].Init(X + w / 2, Y + h / 2, w - w / 2, h - h / 2, minSize);
                }
                else
                {
                    // Only leaves get lists, so AddActor must reach a leaf before it touches
                    // m_actors.
                    m_actors = new List<ActorEntity>[2][];
                    for (int pl = 0; pl < 2; ++pl)
                    {
                        m_actors[pl] = new List<ActorEntity>[6];
                        for (int t = 0; t < 6; ++t)
                        {
                            m_actors[pl][t] = new List<ActorEntity>();
                        }
                    }
                }
            }

            /// <summary>
            /// The range is half-open, so a point on X1 or Y1 belongs to the neighbouring cell.
            /// This keeps children of one parent from both claiming a shared edge.
            /// </summary>
            public bool Contains(int x, int y)
            {
                return x >= X && x < X1 && y >= Y && y < Y1;
            }

            /// <summary>
            /// Returns the leaf containing (x, y), or null when the point lies outside every child,
            /// that is, off the map.
            /// </summary>
            public QuadTreeNode GetNodeForXY(int x, int y)
            {
                // A leaf returns itself without testing the point; callers start at the root,
                // whose children together cover the whole parent area.
                if (m_nodes == null)
                    return this;
                for (int i = 0; i < 4; i++)
                {
                    if (m_nodes[i].Contains(x, y))
                        return m_nodes[i].GetNodeForXY(x, y);
                }
                return null;
            }

            /// <summary>
            /// Looks for the actor by list membership, not by position, so it still finds the leaf
            /// after the actor has moved out of it. That is the leaf UpdateMovingActor needs. The
            /// search is depth-first and may visit every leaf.
            /// </summary>
            public QuadTreeNode GetNodeWithActor(ActorEntity actor)
            {
                if (m_nodes == null)
                {
                    if (m_actors[actor.Actor.Player.IsAttacker ? 0 : 1][(int)actor.Actor.ActorType].Contains(actor))
                        return this;
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        var node = m_nodes[i].GetNodeWithActor(actor);
                        if (node != null)
                            return node;
                    }
                }
                return null;
            }

            /// <summary>
            /// Picks the leaf from the actor's current PositionOnGridX/Y. It returns false and
            /// stores nothing when that point is off the map, so the actor then stays out of the
            /// tree until it is inserted again.
            /// </summary>
            public bool AddActor(ActorEntity actor)
            {
                QuadTreeNode node = GetNodeForXY(actor.Actor.PositionOnGridX, actor.Actor.PositionOnGridY);
                if (node != null)
                {
                    node.m_actors[actor.Actor.Player.IsAttacker ? 0 : 1][(int)actor.Actor.ActorType].Add(actor);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Descends by the actor's current position. It only finds the entry if the actor is
            /// still filed in the leaf that covers where it now stands.
            /// </summary>
            public bool RemoveActor(ActorEntity actor)
            {
                if (Contains(actor.Actor.PositionOnGridX, actor.Actor.PositionOnGridY))
                {
                    if (m_nodes == null)
                    {
                        m_actors[actor.Actor.Player.IsAttacker ? 0 : 1][(int)actor.Actor.ActorType].Remove(actor);
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            if (m_nodes[i].RemoveActor(actor))
                                return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Searches every leaf until a list removal succeeds, ignoring position. This makes it
            /// the removal that still works when the actor moved without its leaf being updated.
            /// </summary>
            public bool RemoveActorFromList(ActorEntity actor)
            {
                if (m_actors == null)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (m_nodes[i].RemoveActorFromList(actor))
                            return true;
                    }
                    return false;
                }
                else
                {
                    return m_actors[actor.Actor.Player.IsAttacker ? 0 : 1][(int)actor.Actor.ActorType].Remove(actor);
                }
            }

            /// <summary>
            /// Sweeps all leaves and moves out each actor whose position has left its leaf. The
            /// outgoing actors are appended to actorsToReinsert for the caller to insert again from
            /// the root.
            /// </summary>
            public void CheckActors(List<ActorEntity> actorsToReinsert)
            {
                if (m_nodes == null)
                {
                    // Marks where this leaf's additions start in the shared list, so the removal
                    // loop below only touches actors taken from this leaf.
                    int toReinsert = actorsToReinsert.Count;
                    for (int pl = 0; pl < 2; ++pl)
                    {
                        for (int t = 0; t < 6; ++t)
                        {
                            for (int i = 0; i < m_actors[pl][t].Count; i++)
                            {
                                var ae = m_actors[pl][t][i];
                                if (Contains(ae.Actor.PositionOnGridX, ae.Actor.PositionOnGridY))
                                    continue;
                                actorsToReinsert.Add(ae);
                            }
                        }
                    }
                    // Removal happens after the scan because removing inside the index loop above
                    // would shift the list and skip the next actor.
                    for (int i = toReinsert; i < actorsToReinsert.Count; ++i)
                    {
                        m_actors[actorsToReinsert[i].Actor.Player.IsAttacker ? 0 : 1][(int)actorsToReinsert[i].Actor.ActorType].Remove(actorsToReinsert[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        m_nodes[i].CheckActors(actorsToReinsert);
                    }
                }
            }

            /// <summary>
            /// Uses non-strict comparisons, so a query box that only touches this node's edge,
            /// including the X1 or Y1 edge, still counts as intersecting.
            /// </summary>
            bool RectIntersects(int x0, int y0, int x1, int y1)
            {
                return !(x0 > X1 || x1 < X || y0 > Y1 || y1 < Y);
            }

            /// <summary>
            /// Appends whole leaf lists for the given side and type without checking each actor's
            /// exact position. Callers must therefore filter by distance. The bool is true only
            /// when a leaf itself added actors.
            /// </summary>
            public bool GetActorsInRange(int x0, int y0, int x1, int y1, List<ActorEntity> actors, int playerIdx, int typeIdx)
            {
                if (RectIntersects(x0,y0,x1,y1))
                {
                    if (m_nodes == null)
                    {
                        if (m_actors[playerIdx][typeIdx].Count > 0)
                        {
                            actors.AddRange(m_actors[playerIdx][typeIdx]);
                            return true;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            m_nodes[i].GetActorsInRange(x0, y0, x1, y1, actors, playerIdx, typeIdx);
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Thin wrapper that starts every operation at the root node covering (0,0) to (w,h).
        /// </summary>
        private class QuadTree
        {
            private QuadTreeNode m_root;

            public QuadTree(int w, int h, int minSize)
            {
                m_root = new QuadTreeNode();
                m_root.Init(0, 0, w, h, minSize);
            }

            public bool AddActor(ActorEntity actor)
            {
                return m_root.AddActor(actor);
            }

            public bool RemoveActor(ActorEntity actor)
            {
                return m_root.RemoveActor(actor);
            }

            public bool RemoveActorFromList(ActorEntity actor)
            {
                return m_root.RemoveActorFromList(actor);
            }

            /// <summary>
            /// Two-phase refresh: CheckActors first pulls every misplaced actor out of its leaf,
            /// then each one is added again by its new position. An actor now off the map is
            /// dropped from the tree.
            /// </summary>
            public void UpdateMovingActors()
            {
                List<ActorEntity> actorsToReinsert = new List<ActorEntity>();

                m_root.CheckActors(actorsToReinsert);

                for (int i = 0; i < actorsToReinsert.Count; i++)
                {
                    m_root.AddActor(actorsToReinsert[i]);
                }
            }

            /// <summary>
            /// Incremental form of UpdateMovingActors for a single actor. Nothing happens if the
            /// actor is not in any leaf or is still inside its leaf.
            /// </summary>
            public void UpdateMovingActor(ActorEntity actor)
            {
                QuadTreeNode node = m_root.GetNodeWithActor(actor);
                if (node != null && node.Contains(actor.Actor.PositionOnGridX, actor.Actor.PositionOnGridY) == false)
                {
                    node.RemoveActorFromList(actor);
                    m_root.AddActor(actor);
                }
            }

            /// <summary>
            /// range is the full box width, so each side gets range / 2 after integer division.
            /// Both 12 and 13 give gridX - 6 to gridX + 6.
            /// </summary>
            public bool GetActorsInRange(int gridX, int gridY, int range, List<ActorEntity> actors, int playerIdx, int typeIdx)
            {
                int x = gridX - range / 2;
                int y = gridY - range / 2;
                int x1 = gridX + range / 2;
                int y1 = gridY + range / 2;
                return m_root.GetActorsInRange(x, y, x1, y1, actors, playerIdx, typeIdx);
            }
        }

        private QuadTree m_tree;

        /// <summary>
        /// Wrapper that gives each actor one entry object. The side lists and the tree leaves share
        /// that same object, and removal from either relies on reference equality.
        /// </summary>
        private class ActorEntity
        {
            public PhoenixActor Actor { get; set; }
        }

        /// <summary>
        /// Order matters: the lists must exist before any actor is added, and the map is read here
        /// to size the walls and the quadtree.
        /// </summary>
        public PhoenixScene(PhoenixGame game)
        {
            m_game = game;

            for (int pl = 0; pl < 2; ++pl)
            {
                m_actorListsByType[pl] = new List<ActorEntity>[6];
                for (int i = 0; i < 6; ++i)
                {
                    m_actorListsByType[pl][i] = new List<ActorEntity>();
                }
            }

            Map map = m_game.Map;

            // The simulator steps by the game's fixed tick length, matching one Tick call per
            // fixed step.
            m_rvoSimulator.DesiredDeltaTime = m_game.Timer.FixedDeltaTimeInSeconds;
            m_rvoSimulator.WallThickness = 100.0f;

            // Each wall sits half a wall thickness outside its map edge. With WallThickness 100
            // the left wall runs along x = -50 and the right one along x = Width * CellSize + 50.
            // Every wall is 20 high starting at y = -10, so it spans the y = 0 plane where agents
            // are placed.
            float w2 = m_rvoSimulator.WallThickness * 0.5f;
            // left
            Vector3[] left = new Vector3[] { new Vector3(-w2, -10, map.Height * map.CellSize), new Vector3(-w2, -10, 0) };
            // The layer cast from -1 has every flag bit set.
            m_rvoSimulator.AddObstacle(left, 20.0f, Matrix4x4.identity, (Pathfinding.RVO.RVOLayer)(-1));
            // right
            Vector3[] right = new Vector3[] { new Vector3(map.Width * map.CellSize + w2, -10, 0), new Vector3(map.Width * map.CellSize + w2, -10, map.Height * map.CellSize) };
            m_rvoSimulator.AddObstacle(right, 20.0f, Matrix4x4.identity, (Pathfinding.RVO.RVOLayer)(-1));
            // top
            Vector3[] top = new Vector3[] { new Vector3(0, -10, map.Height * map.CellSize + w2), new Vector3(map.Width * map.CellSize, -10, map.Height * map.CellSize + w2) };
            m_rvoSimulator.AddObstacle(top, 20.0f, Matrix4x4.identity, (Pathfinding.RVO.RVOLayer)(-1));
            // bottom
            Vector3[] bottom = new Vector3[] { new Vector3(0, -10, -w2), new Vector3(map.Width * map.CellSize, -10, -w2) };
            m_rvoSimulator.AddObstacle(bottom, 20.0f, Matrix4x4.identity, (Pathfinding.RVO.RVOLayer)(-1));

            // Applies the four obstacles added above to the simulator in one call after all of
            // them are in place.
            m_rvoSimulator.UpdateObstacles();

            m_staticActors = new StaticActors(m_game, m_game.Map.Width, m_game.Map.Height);

            // Looks up by name. The result is dereferenced without a null check, so the archetype
            // data must contain an entry with that name before a scene is built.
            var TH = PhoenixGame.ArchetypeDataManager.FindDataByName("TownHall");
            m_thArchetype = ArchetypeData.IdToMask(TH.ID);

            // The tree is sized in grid cells, while the walls above use world units (cells times
            // CellSize).
            m_tree = new QuadTree((int)m_game.Map.Width, (int)m_game.Map.Height, 8);
        }

        /// <summary>
        /// The actor is looked up in the list for the side opposite the new player, which is the
        /// side it belongs to before the switch. If it is not found there, nothing changes.
        /// </summary>
        public void ActorSwitchPlayer(PhoenixActor actor, Player player)
        {
            var list = m_actorListsByType[player.IsAttacker ? 1 : 0][(int)actor.ActorType];

            int idx = list.FindIndex(strutAE => strutAE.Actor == actor);

            if (idx < 0)
                return;

            var actorEntity = list[idx];

            // The actor is taken out of the tree before actor.Player changes, because tree leaves
            // pick their list by the player's side. Removing after the switch would search the
            // wrong list.
            if (m_tree != null)
            {
                m_tree.RemoveActor(actorEntity);
            }

            actor.Player = player;

            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i].Actor == actor)
                {
                    m_actorListsByType[player.IsAttacker ? 0 : 1][(int)actor.ActorType].Add(list[i]);
                    list.RemoveAt(i);
                    break;
                }
            }

            // Units and buildings that were targeting this actor drop their target groups, since
            // the actor may now be on their own side.
            for (int i = 0; i < actor.UnitsTargetingMe.Count; ++i)
            {
                if (actor.UnitsTargetingMe[i].ActorType == PhoenixActorType.Building || actor.UnitsTargetingMe[i].ActorType == PhoenixActorType.Unit)
                    actor.UnitsTargetingMe[i].TargetGroup.Clear();
            }

            if (m_tree != null)
            {
                m_tree.AddActor(actorEntity);
            }

            actor.PlayerSwitched = true;
        }

        /// <summary>
        /// Registration order: an RVO agent if needed, the side list, a fresh grid position, the
        /// tree, StaticActors for buildings, and then the grid-move subscription.
        /// </summary>
        public void AddActor(PhoenixActor actor)
        {
            var actorEntity = new ActorEntity();
            actorEntity.Actor = actor;


            // Only actors carrying CollisionAvoidanceObstacle get an agent, placed at their logic
            // position flattened to y = 0. Removal checks the same flag before calling
            // RemoveAgent.
            if ((actor.Flags & PhoenixActorFlags.CollisionAvoidanceObstacle) == PhoenixActorFlags.CollisionAvoidanceObstacle)
            {
                actor.RVOAgent = m_rvoSimulator.AddAgent(new Vector3(actor.LogicPosition.x, 0, actor.LogicPosition.z));

                if (actor.RVOAgent != null)
                {
                    actor.RVOAgent.NeighbourDist = Config.Current.rvo_neighborDist;
                    actor.RVOAgent.MaxNeighbours = Config.Current.rvo_maxNeighbors;
                    actor.RVOAgent.AgentTimeHorizon = Config.Current.rvo_timeHorizon;
                    actor.RVOAgent.ObstacleTimeHorizon = Config.Current.rvo_timeHorizonObst;
                    actor.RVOAgent.Radius = actor.Radius;
                    actor.RVOAgent.MaxSpeed = actor.Speed;

                    CollisionMask mask = actor.ComputeRVOCollisionMask();
                    // The actor's collision mask supplies both sides of the filter: flags become
                    // the agent's own layer and mask the layers it avoids.
                    actor.RVOAgent.Layer = (Pathfinding.RVO.RVOLayer)mask.flags;
                    actor.RVOAgent.CollidesWith = (Pathfinding.RVO.RVOLayer)mask.mask;
                }
            }

            m_actorListsByType[actor.Player.IsAttacker ? 0 : 1][(int)actor.ActorType].Add(actorEntity);
            // The grid position is refreshed before the tree insert because QuadTree.AddActor
            // files the actor under PositionOnGridX/Y.
            actor.UpdateMapGridPosition();
            if (m_tree != null)
            {
                m_tree.AddActor(actorEntity);
            }
            if (actor.ActorType == PhoenixActorType.Building)
            {
                m_staticActors.AddActor(actor);
            }
            // Bullets are not subscribed, so their tree entry is not moved as they travel.
            // GetUnitsInRange therefore reads bullets from the flat list instead of the tree.
            if (actor.ActorType != PhoenixActorType.Bullet)
                actor.GridPositionChanged += OnActorGridPositionChanged;
        }

        /// <summary>
        /// Undoes AddActor for one entry found in the given list; an actor not in that list is
        /// ignored. StaticActors is not touched here, which is why DestroyActor handles buildings
        /// itself.
        /// </summary>
        private void RemoveActorEntity(PhoenixActor actor, List<ActorEntity> list)
        {
            int idx = list.FindIndex(strutAE => strutAE.Actor == actor);
            if (idx < 0)
                return;

            if ((actor.Flags & PhoenixActorFlags.CollisionAvoidanceObstacle) == PhoenixActorFlags.CollisionAvoidanceObstacle)
            {
                m_rvoSimulator.RemoveAgent(actor.RVOAgent);
            }

            // RemoveActorFromList searches by list membership, so the entry is removed even if the
            // actor's grid position changed since it was filed.
            if (m_tree != null)
            {
                m_tree.RemoveActorFromList(list[idx]);
            }

            list.RemoveAt(idx);
            if (actor.ActorType != PhoenixActorType.Bullet)
                actor.GridPositionChanged -= OnActorGridPositionChanged;
        }

        /// <summary>
        /// Order: StaticActors first, then the destroyed event, then the scene lists, then the
        /// game. Event handlers therefore still find the actor in this scene's lists.
        /// </summary>
        public void DestroyActor(PhoenixActor actorDestroyed, PhoenixActor actorAttacking = null, bool fromMapDestroy = false)
        {
            if (actorDestroyed.ActorType == PhoenixActorType.Building)
            {
                m_staticActors.RemoveActor(actorDestroyed);
            }

            m_game.InvokeActorDestroyed(actorDestroyed, actorAttacking, fromMapDestroy);
            RemoveActorEntity(actorDestroyed, m_actorListsByType[actorDestroyed.Player.IsAttacker ? 0 : 1][(int)actorDestroyed.ActorType]);
            m_game.DestroyActor(actorDestroyed);
        }

        /// <summary>
        /// Fills units and distances as parallel lists, so distances[i] belongs to units[i]. Actors
        /// equal to ignore and dead actors are skipped. Both bounds are inclusive on squared
        /// distance.
        /// </summary>
        public void GetUnitsInRange(Vector3 point, float minRange, float range, List<PhoenixActor> units, List<float> distances, bool attacker, PhoenixActorType type, PhoenixActor ignore = null)
        {
            if (range == float.MaxValue)
            {
                // An unbounded search with no minimum returns every living actor of the side and
                // type and skips the tree.
                if (minRange <= 0)
                {
                    var actors = m_actorListsByType[attacker ? 0 : 1][(int)type];
                    for (int i = 0; i < actors.Count; ++i)
                    {
                        if (actors[i].Actor == ignore)
                            continue;
                        if (!actors[i].Actor.IsAlive)
                            continue;
                        units.Add(actors[i].Actor);
                        distances.Add(actors[i].Actor.GetLogicDistanceToPoint(point, 0f));
                    }
                    return;
                }
                else
                {
                    // With a minimum range the search needs a finite bound. (2 * Width + Height) *
                    // CellSize is always larger than the map diagonal, because 2W + H ≥ W + H ≥
                    // √(W² + H²).
                    range = (m_game.Map.Width * 2 + m_game.Map.Height) * m_game.Map.CellSize;
                }
            }
            float cellsize = m_game.Map.CellSize;

            // World x and z map to grid x and y; truncation toward zero gives the cell index for
            // points on the map.
            int gridX = (int)(point.x / cellsize);
            int gridY = (int)(point.z / cellsize);

            // Pads the box by ceil(cellsize) extra cells. With range 5 and cellsize 1 the count is
            // 5 + 1 = 6, the tree gets 12, and the box spans gridX - 6 to gridX + 6.
            int gridRange = Mathf.CeilToInt(range / cellsize) + Mathf.CeilToInt(cellsize);

            // Squared limits avoid a square root per candidate; Sqrt runs only for actors that
            // pass.
            float qRange = range * range;
            float qMinRange = minRange * minRange;

            List<ActorEntity> actorsInNodes = new List<ActorEntity>();

            // For bullets, actorsInNodes becomes the scene's own list, so it must not be modified
            // below.
            if (type != PhoenixActorType.Bullet)
                m_tree.GetActorsInRange(gridX, gridY, gridRange * 2, actorsInNodes, attacker ? 0 : 1, (int)type);
            else
                actorsInNodes = m_actorListsByType[attacker ? 0 : 1][(int)type];

            for (int idx = 0; idx < actorsInNodes.Count; ++idx)
            {
                if (actorsInNodes[idx].Actor == ignore)
                    continue;
                // The tree returns whole leaves, so this exact distance test is what actually
                // enforces range and minRange.
                float distQSqr = actorsInNodes[idx].Actor.GetLogicDistanceToPointSquared(point, 0f);
                if (distQSqr <= qRange && distQSqr >= qMinRange && actorsInNodes[idx].Actor.IsAlive)
                {
                    units.Add(actorsInNodes[idx].Actor);
                    distances.Add(Mathf.Sqrt(distQSqr));
                }
            }
        }

        /// <summary>
        /// Subscribed in AddActor for non-bullets. It re-files the moved actor's tree entry, and
        /// actors no longer in their side list are ignored.
        /// </summary>
        private void OnActorGridPositionChanged(PhoenixActor actor)
        {
            var list = m_actorListsByType[actor.Player.IsAttacker ? 0 : 1][(int)actor.ActorType];
            int idx = list.FindIndex(strutAE => strutAE.Actor == actor);
            if (idx < 0)
                return;
            if (m_tree != null)
            {
                m_tree.UpdateMovingActor(list[idx]);
            }
        }

        /// <summary>
        /// Order per call: actor logic, RVO input, one simulator step, RVO output with map
        /// clamping, then facing toward targets for idle actors.
        /// </summary>
        public void Tick()
        {
            // Both sides tick only in attack or replay mode with a running battle. Otherwise the
            // break after the first pass limits the tick to side 0.
            bool updateAllUnits = ((m_game.GlobalGameState == PhoenixGame.GameState.AttackMode || m_game.GlobalGameState == PhoenixGame.GameState.ReplayMode) && m_game.BattleManager != null && m_game.BattleManager.BattleState == BattleManager.State.Running);

            if (m_game.BattleManager == null || m_game.BattleManager.BattleState == BattleManager.State.Running)
            {
                for (int pl = 0; pl < 2; ++pl)
                {
                    for (int t = 0; t < 6; ++t)
                    {
                        for (int i = 0; i < m_actorListsByType[pl][t].Count; ++i)
                        {
                            m_actorListsByType[pl][t][i].Actor.Tick();
                        }
                    }
                    if(!updateAllUnits)
                        break;
                }
            }
            else if (m_game.BattleManager != null && m_game.BattleManager.BattleState == BattleManager.State.Finishing)
            {
                // While a battle is finishing, actors only run FollowPath(false) and are not
                // ticked.
                for (int pl = 0; pl < 2; ++pl)
                {
                    for (int t = 0; t < 6; ++t)
                    {
                        for (int i = 0; i < m_actorListsByType[pl][t].Count; ++i)
                        {
                            m_actorListsByType[pl][t][i].Actor.FollowPath(false);
                        }
                    }
                }
            }

            for (int pl = 0; pl < 2; ++pl)
            {
                // Only type indices 2 and 1 feed the simulator, type 2 first within each side.
                List<ActorEntity>[] lists = new List<ActorEntity>[] { m_actorListsByType[pl][2], m_actorListsByType[pl][1] };
                for (int l = 0; l < 2; ++l)
                {
                    List<ActorEntity> list = lists[l];

                    for (int i = 0; i < list.Count; ++i)
                    {
                        if ((list[i].Actor.Flags & PhoenixActorFlags.EnableCollisionAvoidance) == PhoenixActorFlags.EnableCollisionAvoidance && list[i].Actor.RVOAgent != null)
                        {
                            // Step1 returns a 2D desired velocity; its y becomes the agent's z
                            // because the simulator works in the x-z plane.
                            var desiredVelocity = list[i].Actor.FollowPath_Step1();
                            list[i].Actor.RVOAgent.MaxSpeed = list[i].Actor.Speed;
                            list[i].Actor.RVOAgent.DesiredVelocity = new Vector3(desiredVelocity.x, 0, desiredVelocity.y);
                        }
                    }
                }
            }

            // A single step for all agents, after every desired velocity is set, so agents avoid
            // each other using this tick's intentions.
            m_rvoSimulator.Update();

            for (int pl = 0; pl < 2; ++pl)
            {
                // Only type-2 actors read results back; type-1 agents still take part in avoidance
                // above but never get Step2 here.
                List<ActorEntity> list = m_actorListsByType[pl][2];

                for (int i = 0; i < list.Count; ++i)
                {
                    if ((list[i].Actor.Flags & PhoenixActorFlags.EnableCollisionAvoidance) == PhoenixActorFlags.EnableCollisionAvoidance && list[i].Actor.RVOAgent != null)
                    {

                        PhoenixActor actor = list[i].Actor;
                        Vector3 vel = actor.RVOAgent.Velocity;
                        Vector3 pos = actor.RVOAgent.Position;
                        bool b = false;
                        // Keeps the agent's centre at least one radius inside the bounds computed
                        // from the current game data. Each axis is clamped on its own.
                        if (pos.x < actor.Radius)
                        {
                            pos.x = actor.Radius;
                            b = true;
                        }
                        if (pos.z < actor.Radius)
                        {
                            pos.z = actor.Radius;
                            b = true;
                        }
                        if (pos.x > PhoenixGame.CurrentGameData.CellSize * PhoenixGame.CurrentGameData.MapSizeX * 2 - actor.Radius)
                        {
                            pos.x = PhoenixGame.CurrentGameData.CellSize * PhoenixGame.CurrentGameData.MapSizeX * 2 - actor.Radius;
                            b = true;
                        }
                        if (pos.z > PhoenixGame.CurrentGameData.CellSize * PhoenixGame.CurrentGameData.MapSizeY - actor.Radius)
                        {
                            pos.z = PhoenixGame.CurrentGameData.CellSize * PhoenixGame.CurrentGameData.MapSizeY - actor.Radius;
                            b = true;
                        }
                        // The agent is only teleported when a bound was hit, so unclamped agents
                        // keep the position the simulator produced.
                        if (b)
                        {
                            pos.y = 0;
                            actor.RVOAgent.Teleport(pos);
                        }

                        // Step2 receives the simulator's velocity and the possibly clamped
                        // position, both projected to (x, z).
                        list[i].Actor.FollowPath_Step2(new Vector2(vel.x, vel.z), new Vector2(pos.x, pos.z));
                    }

                    // An actor moving slower than 0.1 with a target turns to face the first target
                    // in its group.
                    if (list[i].Actor.Velocity.magnitude < 0.1f && list[i].Actor.HasTargetGroup)
                    {
                        var direction = (list[i].Actor.TargetGroup[0].LogicPosition - list[i].Actor.LogicPosition).normalized;
                        list[i].Actor.SetDirection(direction);
                    }
                }
            }

            // Same facing rule for every actor of both sides, including the type-2 actors handled
            // just above.
            for (int pl = 0; pl < 2; ++pl)
            {
                for (int t = 0; t < 6; ++t)
                {
                    for (int i = 0; i < m_actorListsByType[pl][t].Count; ++i)
                    {
                        PhoenixActor actor = m_actorListsByType[pl][t][i].Actor;
                        if (actor.Velocity.magnitude < 0.1f && actor.HasTargetGroup)
                        {
                            var direction = (actor.TargetGroup[0].LogicPosition - actor.LogicPosition).normalized;
                            actor.SetDirection(direction);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks only at side 0 buildings and matches on ObjectData.ID; null entries and entries
        /// without an actor are skipped.
        /// </summary>
        public bool HasBuilding(int bID)
        {
            var list = m_actorListsByType[0][(int)PhoenixActorType.Building];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].Actor != null && list[i].Actor.ObjectData.ID == bID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Like HasBuilding, but a building whose action is still BUILDING does not count.
        /// </summary>
        public bool HasBuildingBuilt(int bID)
        {
            var list = m_actorListsByType[0][(int)PhoenixActorType.Building];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].Actor != null && list[i].Actor.ObjectData.ID == bID && list[i].Actor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.BUILDING)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Matches the per-instance UniqueID on side 0 and returns the first hit, or null.
        /// </summary>
        public PhoenixActor FindActorByUniqueBuildingID(int uniqueID)
        {
            var list = m_actorListsByType[0][(int)PhoenixActorType.Building];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].Actor != null && list[i].Actor.PlayerMapBuilding.UniqueID == uniqueID)
                    return list[i].Actor;
            }
            return null;
        }

        /// <summary>
        /// The ref lists are always replaced by new ones, so the caller's old lists are left
        /// untouched. A container is kept only if both data lookups succeed. One building can land
        /// in both lists when it has both MaxGold and MaxElixir above 0.
        /// </summary>
        public void GetPlayerContainers(bool attacker, ref List<PhoenixActor> gContainers, ref List<PhoenixActor> eContainers)
        {
            var list = m_actorListsByType[attacker ? 0 : 1][(int)PhoenixActorType.Building];
            gContainers = new List<PhoenixActor>();
            eContainers = new List<PhoenixActor>();
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] == null || list[i].Actor == null)
                    continue;

                int bId = list[i].Actor.PlayerMapBuilding.ID;
                BuildingEntityData bData = PhoenixGame.BuildingEntityManager.FindDataByID(bId);
                var bd = list[i].Actor.GetObjectData<BuildingData>();
                if (bData == null || bData.IsContainer == false || bd == null)
                    continue;

                if (bd.MaxGold > 0)
                {
                    gContainers.Add(list[i].Actor);
                }
                if (bd.MaxElixir > 0)
                {
                    eContainers.Add(list[i].Actor);
                }
            }
        }

        /// <summary>
        /// Gold production takes precedence: a building that produces both gold and elixir goes
        /// only into gFactories.
        /// </summary>
        public void GetPlayerFactories(bool attacker, ref List<PhoenixActor> gFactories, ref List<PhoenixActor> eFactories)
        {
            var list = m_actorListsByType[attacker ? 0 : 1][(int)PhoenixActorType.Building];
            gFactories = new List<PhoenixActor>();
            eFactories = new List<PhoenixActor>();
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] == null || list[i].Actor == null)
                    continue;

                int bId = list[i].Actor.PlayerMapBuilding.ID;
                BuildingEntityData bData = PhoenixGame.BuildingEntityManager.FindDataByID(bId);
                var bd = list[i].Actor.GetObjectData<BuildingData>();
                if (bData == null || bd == null)
                    continue;

                if (bd.ProdutionElixir == 0 && bd.ProdutionGold == 0)
                    continue;

                if (bd.ProdutionGold > 0)
                {
                    gFactories.Add(list[i].Actor);
                }
                else if (bd.ProdutionElixir > 0)
                {
                    eFactories.Add(list[i].Actor);
                }
            }
        }

        /// <summary>
        /// Counts side 0 buildings by their PlayerMapBuilding.ID, so several instances of one
        /// building kind are all counted.
        /// </summary>
        public int CountBuildings(int bID)
        {
            int num = 0;
            var list = m_actorListsByType[0][(int)PhoenixActorType.Building];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].Actor != null && list[i].Actor.PlayerMapBuilding.ID == bID)
                    ++num;
            }

            return num;
        }

        /// <summary>
        /// Appends to the caller's list, so results add to anything already in
        /// buildingsWithArchetype.
        /// </summary>
        public void GetBuildingsWithArchetype(long archetypeMask, List<PhoenixActor> buildingsWithArchetype, bool attacker = true)
        {
            var list = m_actorListsByType[attacker ? 0 : 1][(int)PhoenixActorType.Building];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].Actor != null)
                {
                    var data = list[i].Actor.GetObjectData<BuildingData>();
                    if (data != null && data.CheckArchetype(archetypeMask))
                        buildingsWithArchetype.Add(list[i].Actor);
                }
            }
        }

        /// <summary>
        /// Matches PlayerMapBuilding.ID on the chosen side and appends every match.
        /// </summary>
        public void GetBuildingsWithEntityID(int entityID, List<PhoenixActor> buildingsWithArchetype, bool attacker = true)
        {
            var list = m_actorListsByType[attacker ? 0 : 1][(int)PhoenixActorType.Building];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].Actor != null && list[i].Actor.PlayerMapBuilding.ID == entityID)
                {
                    buildingsWithArchetype.Add(list[i].Actor);
                }
            }
        }

        /// <summary>
        /// Matches the BuildingData ID and returns the first match on the chosen side; a null
        /// argument returns null straight away.
        /// </summary>
        public PhoenixActor GetActorForBuilding(BuildingData bData, bool attacker = true)
        {
            if (bData == null)
                return null;
            var list = m_actorListsByType[attacker ? 0 : 1][(int)PhoenixActorType.Building];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null && list[i].Actor != null)
                {
                    var data = list[i].Actor.GetObjectData<BuildingData>();
                    if (data != null && data.ID == bData.ID)
                        return list[i].Actor;
                }
            }
            return null;
        }

        /// <summary>
        /// Every remaining actor raises the destroyed event with fromMapDestroy set to true before
        /// its list is cleared. The tree and StaticActors are not cleared here.
        /// </summary>
        public void Destroy()
        {
            for (int pl = 0; pl < 2; ++pl)
            {
                for (int t = 0; t < 6; ++t)
                {
                    for (int i = 0; i < m_actorListsByType[pl][t].Count; ++i)
                    {
                        m_game.InvokeActorDestroyed(m_actorListsByType[pl][t][i].Actor, null, true);
                    }
                    m_actorListsByType[pl][t].Clear();
                }
            }
            m_rvoSimulator.ClearAgents();
        }

        /// <summary>
        /// Uses the first side-0 building with the town hall archetype. It returns 0 when there is
        /// none.
        /// </summary>
        public int GetTownHallLevel()
        {
            List<PhoenixActor> townHallList = new List<PhoenixActor>();
            GetBuildingsWithArchetype(m_thArchetype, townHallList, true);
            if (townHallList == null || townHallList.Count < 1)
                return 0;
            return townHallList[0].PlayerMapBuilding.BuildingLevel;
        }

        /// <summary>
        /// Same lookup as GetTownHallLevel, returning the entity data for that building or null.
        /// </summary>
        public BuildingEntityData GetTownHallData()
        {
            List<PhoenixActor> townHallList = new List<PhoenixActor>();
            GetBuildingsWithArchetype(m_thArchetype, townHallList, true);
            if (townHallList == null || townHallList.Count < 1)
                return null;
            return PhoenixGame.BuildingEntityManager.FindDataByID(townHallList[0].PlayerMapBuilding.ID);
        }

        /// <summary>
        /// playerIndex is used directly as the side index, so only 0 and 1 are valid.
        /// </summary>
        public List<PhoenixActor> GetAllBuildings(int playerIndex)
        {
            List<PhoenixActor> buildingActors = new List<PhoenixActor>();

            var list = m_actorListsByType[playerIndex][(int)PhoenixActorType.Building];
            for (int i = 0; i < list.Count; ++i)
            {
                buildingActors.Add(list[i].Actor);
            }
            return buildingActors;
        }

        /// <summary>
        /// Output follows the order of ids, and an id matched by several buildings adds each of
        /// them.
        /// </summary>
        public List<PhoenixActor> GetBuildingActors(List<int> ids)
        {
            List<PhoenixActor> buildingActors = new List<PhoenixActor>();

            var list = m_actorListsByType[0][(int)PhoenixActorType.Building];
            if (ids == null || ids.Count == 0)
                return buildingActors;
            for (int i = 0; i < ids.Count; ++i)
            {
                for (int j = 0; j < list.Count; j++)
                {
                    if (list[j].Actor.PlayerMapBuilding.UniqueID == ids[i])
                        buildingActors.Add(list[j].Actor);
                }
            }
            return buildingActors;
        }

        /// <summary>
        /// A living unit gets the buff only if it has a rune and its unlock entry's Rune equals
        /// runeInventoryID. The unlock entry comes from m_game.Player for the attacking side and
        /// m_game.EnemyPlayer otherwise.
        /// </summary>
        public void ApplyBuffToActors(bool applyToAttacker, int runeInventoryID, int buffID)
        {
            List<PhoenixActor> units = new List<PhoenixActor>();
            GetUnits(units, applyToAttacker, PhoenixActorType.Unit, true);

            for(int i = 0; i < units.Count; ++i)
            {
                var u = units[i];
                if (units[i].AttachedRune != null)
                {
                    if (m_game.FindUnitUnlockEntityByUnitDataID(applyToAttacker ? m_game.Player : m_game.EnemyPlayer, u.ObjectData.ID).Rune == runeInventoryID)
                    {
                        units[i].ApplyBuff(buffID);
                    }
                }
            }
        }

        /// <summary>
        /// Dead units still in the list are counted too; units without a rune never match because
        /// of the null-conditional.
        /// </summary>
        public int GetUnitsWithRuneCount(int runeID, bool attacker)
        {
            int count = 0;
            var list = m_actorListsByType[attacker ? 0 : 1][(int)PhoenixActorType.Unit];
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j].Actor.AttachedRune?.ID == runeID)
                    ++count;
            }
            return count;
        }

        /// <summary>
        /// Buffs every living unit on the player's side with the call-to-arms buff, and always
        /// returns true.
        /// </summary>
        public bool UseCallToArmsAt(Player player, int x, int y)
        {
            List<PhoenixActor> units = new List<PhoenixActor>();
            GetUnits(units, player.IsAttacker, PhoenixActorType.Unit, true);
            for (int i = 0; i < units.Count; i++)
            {
                units[i].ApplyBuff(player.Game.GuildManager.CallToArms.GetBuffID());
            }
            return true;
        }
    }
}
