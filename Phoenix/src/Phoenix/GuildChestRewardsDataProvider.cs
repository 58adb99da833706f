/*
 * Data provider that passes the game and the GuildChestRewards.db bundle path to
 * ObjectDataProvider.
 */
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
    internal class GuildChestRewardsDataProvider : ObjectDataProvider
    {
        public GuildChestRewardsDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/GuildChestRewards.db")
        { }
    }
}
