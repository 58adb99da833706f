/*
 * League participation states; NotInLeague is the zero default, then Started and Cooldown.
 */
namespace Phoenix
{
	public enum LeagueStatus
	{
		NotInLeague,
		Started,
		Cooldown
	}
}
