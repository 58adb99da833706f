/*
 * Reward kinds, numbered from Gold at 0 to RuneId at 6.
 */
namespace Phoenix
{
	public enum RewardType
	{
		Gold,
		Elixir,
		RuneDust,
		Gems,
		SilverKey,
		GoldKey,
		RuneId
	}
}
