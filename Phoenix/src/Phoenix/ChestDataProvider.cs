/*
 * Data provider that passes the game and the Chests.db bundle path to ObjectDataProvider.
 */
using DalviVan;
using DalviVan.GameFramework;
using ProtoBuf;

namespace Phoenix
{
    internal class ChestDataProvider : ObjectDataProvider
    {
        public ChestDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Chests.db")
        {
        }
    }
}
