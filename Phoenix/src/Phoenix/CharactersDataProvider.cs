/*
 * Data provider that passes the game and the Characters.db bundle path to ObjectDataProvider.
 */
using DalviVan;
using DalviVan.GameFramework;
using ProtoBuf;

namespace Phoenix
{
    internal class CharactersDataProvider : ObjectDataProvider
    {
        public CharactersDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Characters.db")
        {
        }
    }
}
