// Stand-in for the local-avoidance (RVO) part of the A* pathfinding package (namespace Pathfinding.RVO): the
// Simulator the battle scene steps once per game tick. It is a plain replacement, not an RVO/ORCA solver:
// - each agent moves toward its DesiredVelocity, capped at its MaxSpeed, for DesiredDeltaTime seconds, on the
//   ground plane (x, z);
// - an agent A keeps out of agent B (centres at least A.Radius + B.Radius apart) when A.CollidesWith shares a bit
//   with B.Layer: A's move stops where it would touch B and slides along B (to the right when met head-on);
//   agents left overlapping (placed or teleported onto each other) are pushed apart, by half each when both keep
//   out of each other; an agent with no MaxSpeed is never pushed;
// - obstacles (AddObstacle, live after UpdateObstacles) are walls WallThickness thick along their vertex chains,
//   spanning height upwards from their vertices; they stop every agent whose Layer shares a bit with theirs
//   (layer -1 stops all), and are never crossed.
// Agents are moved one after another in the order they were added. Velocity reads back the movement actually made
// in the step.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding.RVO
{
    public class Simulator
    {
        private struct Wall
        {
            public Vector3 A;
            public Vector3 B;
            public float Bottom;
            public float Height;
            public RVOLayer Layer;
        }

        private const int SeparationPasses = 8;
        private const float Epsilon = 0.0001f;

        private readonly List<Agent> m_agents = new List<Agent>();
        private readonly List<Wall> m_addedWalls = new List<Wall>();
        private readonly List<Wall> m_walls = new List<Wall>();

        // Agents by grid cell, rebuilt for each phase of a step.
        private readonly Dictionary<long, List<Agent>> m_grid = new Dictionary<long, List<Agent>>();
        private readonly List<Agent> m_nearby = new List<Agent>();
        private float m_cellSize = 1f;
        private float m_maxRadius;

        public Simulator(int workers, bool doubleBuffering)
        {
        }

        public float DesiredDeltaTime { get; set; }

        public float WallThickness { get; set; }

        public void AddObstacle(Vector3[] vertices, float height, Matrix4x4 matrix, RVOLayer layer)
        {
            for (int i = 0; i + 1 < vertices.Length; i++)
            {
                Vector3 a = matrix.MultiplyPoint3x4(vertices[i]);
                Vector3 b = matrix.MultiplyPoint3x4(vertices[i + 1]);
                m_addedWalls.Add(new Wall { A = a, B = b, Bottom = Math.Min(a.y, b.y), Height = height, Layer = layer });
            }
        }

        public void UpdateObstacles()
        {
            m_walls.Clear();
            m_walls.AddRange(m_addedWalls);
        }

        public IAgent AddAgent(Vector3 position)
        {
            Agent agent = new Agent(position);
            m_agents.Add(agent);
            return agent;
        }

        public void RemoveAgent(IAgent agent)
        {
            m_agents.Remove(agent as Agent);
        }

        public void ClearAgents()
        {
            m_agents.Clear();
        }

        public void Update()
        {
            float dt = Math.Max(DesiredDeltaTime, 0f);

            m_maxRadius = 0f;
            float maxStep = 0f;
            for (int i = 0; i < m_agents.Count; i++)
            {
                Agent agent = m_agents[i];
                agent.Index = i;
                agent.StepStart = agent.Position;
                m_maxRadius = Math.Max(m_maxRadius, agent.Radius);
                maxStep = Math.Max(maxStep, Math.Max(agent.MaxSpeed, 0f) * dt);
            }
            m_cellSize = Math.Max(2f * m_maxRadius, 0.5f);

            BuildGrid();
            for (int i = 0; i < m_agents.Count; i++)
            {
                Agent agent = m_agents[i];

                Vector3 velocity = new Vector3(agent.DesiredVelocity.x, 0f, agent.DesiredVelocity.z);
                float speed = velocity.magnitude;
                float maxSpeed = Math.Max(agent.MaxSpeed, 0f);
                if (speed > maxSpeed)
                {
                    velocity = speed > 0f ? velocity * (maxSpeed / speed) : Vector3.zero;
                }

                Vector3 step = velocity * dt;
                if (step.x != 0f || step.z != 0f)
                {
                    // Agents already moved this step are at most maxStep away from their cell.
                    FindNearby(agent.Position, agent.Radius + m_maxRadius + maxStep + step.magnitude);
                    Vector3 normal;
                    float t = FreeFraction(agent, step, out normal);
                    agent.Position = agent.Position + step * t;
                    if (t < 1f)
                    {
                        // Slide along what stopped the agent with the rest of the step.
                        Vector3 rest = step * (1f - t);
                        Vector3 along = rest - normal * Vector3.Dot(rest, normal);
                        // Met head-on: step aside to the right instead of standing still.
                        rest = along.sqrMagnitude > rest.sqrMagnitude * 0.0001f ? along : new Vector3(normal.z, 0f, -normal.x) * rest.magnitude;
                        float slide = FreeFraction(agent, rest, out normal);
                        agent.Position = agent.Position + rest * slide;
                    }
                }
                KeepOutOfWalls(agent);
            }

            for (int pass = 0; pass < SeparationPasses; pass++)
            {
                BuildGrid();
                bool moved = false;
                for (int i = 0; i < m_agents.Count; i++)
                {
                    Agent agent = m_agents[i];
                    FindNearby(agent.Position, agent.Radius + m_maxRadius);
                    for (int n = 0; n < m_nearby.Count; n++)
                    {
                        if (m_nearby[n].Index > i)
                        {
                            moved |= Separate(agent, m_nearby[n]);
                        }
                    }
                }
                if (!moved)
                {
                    break;
                }
                for (int i = 0; i < m_agents.Count; i++)
                {
                    KeepOutOfWalls(m_agents[i]);
                }
            }

            for (int i = 0; i < m_agents.Count; i++)
            {
                Agent agent = m_agents[i];
                Vector3 moved = agent.Position - agent.StepStart;
                agent.Velocity = dt > 0f ? new Vector3(moved.x, 0f, moved.z) / dt : Vector3.zero;
            }
        }

        private static bool Yields(Agent agent, Agent other)
        {
            return (agent.CollidesWith & other.Layer) != 0 && agent.MaxSpeed > 0f;
        }

        private long CellKey(int cx, int cz)
        {
            return ((long)cx << 32) ^ (uint)cz;
        }

        private void BuildGrid()
        {
            foreach (List<Agent> cell in m_grid.Values)
            {
                cell.Clear();
            }
            for (int i = 0; i < m_agents.Count; i++)
            {
                Agent agent = m_agents[i];
                long key = CellKey((int)Math.Floor(agent.Position.x / m_cellSize), (int)Math.Floor(agent.Position.z / m_cellSize));
                List<Agent> cell;
                if (!m_grid.TryGetValue(key, out cell))
                {
                    cell = new List<Agent>();
                    m_grid.Add(key, cell);
                }
                cell.Add(agent);
            }
        }

        // Fills m_nearby with the agents filed in the cells within range of centre, in a fixed order.
        private void FindNearby(Vector3 centre, float range)
        {
            m_nearby.Clear();
            int x0 = (int)Math.Floor((centre.x - range) / m_cellSize);
            int x1 = (int)Math.Floor((centre.x + range) / m_cellSize);
            int z0 = (int)Math.Floor((centre.z - range) / m_cellSize);
            int z1 = (int)Math.Floor((centre.z + range) / m_cellSize);
            for (int cx = x0; cx <= x1; cx++)
            {
                for (int cz = z0; cz <= z1; cz++)
                {
                    List<Agent> cell;
                    if (m_grid.TryGetValue(CellKey(cx, cz), out cell))
                    {
                        m_nearby.AddRange(cell);
                    }
                }
            }
        }

        // How much of step the agent can make before it touches an agent it keeps out of (0..1), and the normal of
        // that contact.
        private float FreeFraction(Agent agent, Vector3 step, out Vector3 normal)
        {
            float best = 1f;
            normal = Vector3.zero;
            for (int n = 0; n < m_nearby.Count; n++)
            {
                Agent other = m_nearby[n];
                if (other == agent || (agent.CollidesWith & other.Layer) == 0)
                {
                    continue;
                }

                float px = agent.Position.x - other.Position.x;
                float pz = agent.Position.z - other.Position.z;
                float minDistance = agent.Radius + other.Radius;
                float c = px * px + pz * pz - minDistance * minDistance;
                float b = px * step.x + pz * step.z;
                if (b >= 0f)
                {
                    // Moving apart or alongside.
                    continue;
                }

                float t;
                if (c <= 0f)
                {
                    // Already touching: no move further in.
                    t = 0f;
                }
                else
                {
                    float a = step.x * step.x + step.z * step.z;
                    float discriminant = b * b - a * c;
                    if (a <= 0f || discriminant < 0f)
                    {
                        continue;
                    }
                    t = (-b - (float)Math.Sqrt(discriminant)) / a;
                    if (t >= best)
                    {
                        continue;
                    }
                    t = Math.Max(t, 0f);
                }

                if (t < best || (t == best && normal == Vector3.zero))
                {
                    best = t;
                    float nx = px + step.x * t;
                    float nz = pz + step.z * t;
                    float length = (float)Math.Sqrt(nx * nx + nz * nz);
                    normal = length > Epsilon ? new Vector3(nx / length, 0f, nz / length) : Vector3.zero;
                }
            }
            return best;
        }

        // Pushes two overlapping agents apart along the line between their centres; returns whether one moved.
        private static bool Separate(Agent a, Agent b)
        {
            bool aYields = Yields(a, b);
            bool bYields = Yields(b, a);
            if (!aYields && !bYields)
            {
                return false;
            }

            float dx = b.Position.x - a.Position.x;
            float dz = b.Position.z - a.Position.z;
            float minDistance = a.Radius + b.Radius;
            float distanceSq = dx * dx + dz * dz;
            if (distanceSq >= minDistance * minDistance * (1f - Epsilon))
            {
                return false;
            }

            float distance = (float)Math.Sqrt(distanceSq);
            float nx, nz;
            if (distance > Epsilon)
            {
                nx = dx / distance;
                nz = dz / distance;
            }
            else
            {
                // Same centre: part them along the way they came from, or along x.
                Vector3 back = a.StepStart - b.StepStart;
                float backLength = (float)Math.Sqrt(back.x * back.x + back.z * back.z);
                if (backLength > Epsilon)
                {
                    nx = -back.x / backLength;
                    nz = -back.z / backLength;
                }
                else
                {
                    nx = 1f;
                    nz = 0f;
                }
            }

            float overlap = minDistance - distance;
            float aShare = aYields ? (bYields ? 0.5f : 1f) : 0f;
            float bShare = 1f - aShare;
            a.Position = new Vector3(a.Position.x - nx * overlap * aShare, a.Position.y, a.Position.z - nz * overlap * aShare);
            b.Position = new Vector3(b.Position.x + nx * overlap * bShare, b.Position.y, b.Position.z + nz * overlap * bShare);
            return true;
        }

        private void KeepOutOfWalls(Agent agent)
        {
            for (int pass = 0; pass < 2; pass++)
            {
                for (int w = 0; w < m_walls.Count; w++)
                {
                    Wall wall = m_walls[w];
                    if ((wall.Layer & agent.Layer) == 0)
                    {
                        continue;
                    }
                    if (agent.Position.y < wall.Bottom || agent.Position.y > wall.Bottom + wall.Height)
                    {
                        continue;
                    }
                    agent.Position = OutOfWall(wall, agent.StepStart, agent.Position, agent.Radius + WallThickness * 0.5f);
                }
            }
        }

        // Moves pos out of the band of half-width clearance around the wall, onto the side the step started from.
        private static Vector3 OutOfWall(Wall wall, Vector3 start, Vector3 pos, float clearance)
        {
            float ex = wall.B.x - wall.A.x;
            float ez = wall.B.z - wall.A.z;
            float lengthSq = ex * ex + ez * ez;

            float t = lengthSq > 0f ? ((pos.x - wall.A.x) * ex + (pos.z - wall.A.z) * ez) / lengthSq : 0f;
            t = Math.Max(0f, Math.Min(1f, t));
            float cx = wall.A.x + ex * t;
            float cz = wall.A.z + ez * t;

            float sideStart = ex * (start.z - wall.A.z) - ez * (start.x - wall.A.x);
            float sidePos = ex * (pos.z - wall.A.z) - ez * (pos.x - wall.A.x);
            bool crossed = lengthSq > 0f && (sideStart > 0f) != (sidePos > 0f) && SegmentsCross(start, pos, wall.A, wall.B);

            float dx = pos.x - cx;
            float dz = pos.z - cz;
            float distance = (float)Math.Sqrt(dx * dx + dz * dz);
            if (!crossed && distance >= clearance)
            {
                return pos;
            }

            float nx, nz;
            if (crossed || distance <= Epsilon)
            {
                // Back out along the wall's normal, toward the side the step started from.
                float length = (float)Math.Sqrt(lengthSq);
                if (length <= Epsilon)
                {
                    return start;
                }
                float sign = sideStart >= 0f ? 1f : -1f;
                nx = -ez / length * sign;
                nz = ex / length * sign;
            }
            else
            {
                nx = dx / distance;
                nz = dz / distance;
            }
            return new Vector3(cx + nx * clearance, pos.y, cz + nz * clearance);
        }

        private static bool SegmentsCross(Vector3 p1, Vector3 p2, Vector3 q1, Vector3 q2)
        {
            float d1 = Cross(q1, q2, p1);
            float d2 = Cross(q1, q2, p2);
            float d3 = Cross(p1, p2, q1);
            float d4 = Cross(p1, p2, q2);
            return ((d1 > 0f) != (d2 > 0f)) && ((d3 > 0f) != (d4 > 0f));
        }

        private static float Cross(Vector3 a, Vector3 b, Vector3 p)
        {
            return (b.x - a.x) * (p.z - a.z) - (b.z - a.z) * (p.x - a.x);
        }
    }
}
