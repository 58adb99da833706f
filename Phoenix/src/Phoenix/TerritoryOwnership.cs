/*
 * Ownership flags; Mine|Enemys = 0x3 marks both sides, and None marks neither.
 */
using System;

namespace Phoenix
{
	[Flags]
	public enum TerritoryOwnership
	{
		None = 0x0,
		Mine = 0x1,
		Enemys = 0x2
	}
}
