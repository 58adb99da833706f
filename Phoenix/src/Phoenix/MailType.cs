/*
 * Mail reward categories and mission categories, each numbered from zero.
 */
namespace Phoenix
{
	public enum MailType
	{
		LeagueReward,
		SocialReward,
		FreeGift,
		GuildReward
	}

	public enum MissionType
	{
		Adventure,
		Economy,
		Magic,
		Units,
		Defense
	}
}
