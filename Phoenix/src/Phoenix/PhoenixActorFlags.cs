/*
 * Actor bit flags; setting both gives 0x3, and there is no named zero member.
 */
using System;

namespace Phoenix
{
	[Flags]
	public enum PhoenixActorFlags
	{
		CollisionAvoidanceObstacle = 0x1,
		EnableCollisionAvoidance = 0x2
	}
}
