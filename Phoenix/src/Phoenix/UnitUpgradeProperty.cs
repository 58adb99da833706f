/*
 * Unit upgrade bits; Health|Damage|Armor = 0x7 selects the first three.
 */
using System;

namespace Phoenix
{
	[Flags]
	public enum UnitUpgradeProperty
	{
		Health = 0x1,
		Damage = 0x2,
		Armor = 0x4,
		SquadCapacity = 0x8,
		SquadCost = 0x10
	}
}
