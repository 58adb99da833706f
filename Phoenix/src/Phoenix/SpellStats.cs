/*
 * Spell stat bits, one per stat, so Damage|Range|ManaCost = 0x64 selects three stats.
 */
using System;

namespace Phoenix
{
	[Flags]
	public enum SpellStats
	{
		Class = 0x1,
		Health = 0x2,
		Damage = 0x4,
		Armor = 0x8,
		Duration = 0x10,
		Range = 0x20,
		ManaCost = 0x40,
		ExtraSpeed = 0x80,
		ExtraDamage = 0x100,
		StunDuration = 0x200,
		AntiArmorDuration = 0x400,
		Healing = 0x800
	}
}
