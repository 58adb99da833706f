/*
 * Upgrade bits placed differently from SpellStats: Damage is 0x2 here but 0x4 there.
 */
using System;

namespace Phoenix
{
	[Flags]
	public enum UpgradeProperty
	{
		Duration = 0x1,
		Damage = 0x2,
		ManaCost = 0x4,
		Health = 0x8,
		ExtraSpeed = 0x10,
		Range = 0x20,
		ExtraDamage = 0x40,
		StunDuration = 0x80,
		AntiArmorDuration = 0x100,
		Healing = 0x200
	}
}
