/*
 * Single-bit collision categories that combine with OR, e.g. Walls|Environment = 0xC.
 */
using System;

namespace Phoenix
{
	[Flags]
	public enum CollisionFlags
	{
		Building = 0x1,
		Flying = 0x2,
		Walls = 0x4,
		Environment = 0x8,
		MeleeUnit = 0x10,
		RangeUnit = 0x20
	}
}
