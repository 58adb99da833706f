/*
 * Guild ranks use spaced values 0, 10, 30 and 100, with None highest; task types start at 1, so
 * zero names no task.
 */
namespace Phoenix
{
	public enum GuildRank
	{
		Member,
		Leader = 10,
		Officer = 0x1E,
		None = 0x64
	}

	public enum GuildTaskType
	{
		Badges = 1,
		DonateGold,
		DonateElixir,
		PvP3StarFights,
		DonateRuneDust,
		CollectRuneDust,
		UseRuneDustToEnhance,
		ReachGuildChestLevel3,
		ReachGuildChestLevel4,
		ReachGuildChestLevel5,
		OpenTimeChest,
		UseUnit_Gunner,
		UseUnit_Warrior,
		UseUnit_Healer,
		UseUnit_Bat,
		UseUnit_Dragon,
		UseUnit_Boar,
		UseUnit_Catapult,
		UseUnit_Walker,
		UseUnit_Tank,
		UseUnit_Shaman
	}
}
