/*
 * Builds a provider whose base class is given the SoloChapters.db bundle path.
 */
using DalviVan.GameFramework;

namespace Phoenix
{
    internal class SoloChapterDataProvider : ObjectDataProvider
    {
        public SoloChapterDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/SoloChapters.db")
        {
        }
    }
}
