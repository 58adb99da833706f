/*
 * Friendly and enemy versions of each collision category, one bit apiece, so
 * FriendlyWalls|EnemyWalls = 0x24 covers both sides.
 */
using System;
using DalviVan;

namespace Phoenix
{
	[Flags]
	public enum CollisionMasks
	{
		FriendlyBuilding = 0x1,
		FriendlyFlying = 0x2,
		FriendlyWalls = 0x4,
		EnemyBuilding = 0x8,
		EnemyFlying = 0x10,
		EnemyWalls = 0x20,
		FriendlyEnvironment = 0x40,
		EnemyEnvironment = 0x80,
		FriendlyMeleeUnit = 0x100,
		EnemyMeleeUnit = 0x200,
		FriendlyRangeUnit = 0x400,
		EnemyRangeUnit = 0x800
	}
}
