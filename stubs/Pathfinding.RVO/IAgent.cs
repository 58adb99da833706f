// Stand-in for the local-avoidance (RVO) part of the A* pathfinding package (namespace Pathfinding.RVO): one agent
// of the Simulator. The game sets its wanted velocity before each Simulator.Update and reads back the velocity and
// position the step gave it. NeighbourDist, MaxNeighbours and the two time horizons are kept but not used by this
// stand-in (it looks at every agent it could touch, and does not steer ahead of time).
using UnityEngine;

namespace Pathfinding.RVO
{
    public interface IAgent
    {
        float NeighbourDist { get; set; }
        int MaxNeighbours { get; set; }
        float AgentTimeHorizon { get; set; }
        float ObstacleTimeHorizon { get; set; }
        float Radius { get; set; }
        float MaxSpeed { get; set; }
        RVOLayer Layer { get; set; }
        RVOLayer CollidesWith { get; set; }

        Vector3 DesiredVelocity { get; set; }
        Vector3 Velocity { get; }
        Vector3 Position { get; }

        void Teleport(Vector3 pos);
    }

    internal class Agent : IAgent
    {
        public Agent(Vector3 position)
        {
            Position = position;
        }

        public float NeighbourDist { get; set; }
        public int MaxNeighbours { get; set; }
        public float AgentTimeHorizon { get; set; }
        public float ObstacleTimeHorizon { get; set; }
        public float Radius { get; set; }
        public float MaxSpeed { get; set; }
        public RVOLayer Layer { get; set; }
        public RVOLayer CollidesWith { get; set; }

        public Vector3 DesiredVelocity { get; set; }
        public Vector3 Velocity { get; internal set; }
        public Vector3 Position { get; internal set; }

        // Position at the start of the running step; walls are crossed from this side only.
        internal Vector3 StepStart;

        // Place in the simulator's agent list during a step.
        internal int Index;

        public void Teleport(Vector3 pos)
        {
            Position = pos;
            Velocity = Vector3.zero;
        }
    }
}
