/*
 * Builds a provider whose base class is given the SocialObjects.db bundle path.
 */
using DalviVan.GameFramework;

namespace Phoenix
{
    internal class SocialObjectsDataProvider : ObjectDataProvider
    {
        public SocialObjectsDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/SocialObjects.db")
        {
        }
    }
}
