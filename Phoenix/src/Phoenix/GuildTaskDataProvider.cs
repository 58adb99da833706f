/*
 * Data provider that passes the game and the GuildTasksData.db bundle path to ObjectDataProvider.
 */
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
    internal class GuildTaskDataProvider : ObjectDataProvider
    {
        public GuildTaskDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/GuildTasksData.db")
        { }
    }
}
