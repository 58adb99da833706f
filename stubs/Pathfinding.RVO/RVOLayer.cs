// Stand-in for the local-avoidance (RVO) part of the A* pathfinding package (namespace Pathfinding.RVO): the layer
// bits an agent is on and collides with. The game casts its own collision flags/masks into it, and -1 for "all".
using System;

namespace Pathfinding.RVO
{
    [Flags]
    public enum RVOLayer
    {
    }
}
