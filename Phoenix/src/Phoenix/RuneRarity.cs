/*
 * Rune rarities; Count is 3, the number of rarities listed before it.
 */
namespace Phoenix
{
	public enum RuneRarity
	{
		Common,
		Rare,
		Legendary,
		Count
	}
}
