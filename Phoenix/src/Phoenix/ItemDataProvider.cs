/*
 * Data provider that passes the game and the Items.db bundle path to ObjectDataProvider.
 */
using DalviVan;
using DalviVan.GameFramework;
using ProtoBuf;

namespace Phoenix
{
    internal class ItemDataProvider : ObjectDataProvider
    {
        public ItemDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Items.db")
        {
        }
    }
}
