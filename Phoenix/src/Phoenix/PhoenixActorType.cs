/*
 * Actor categories; Count, value 6, equals how many members come before it.
 */
namespace Phoenix
{
	public enum PhoenixActorType
	{
		Map,
		Building,
		Unit,
		Bullet,
		Buff,
		Spell,
		Count
	}
}
