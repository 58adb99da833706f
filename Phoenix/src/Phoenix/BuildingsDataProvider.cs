/*
 * Loads building data from the Buildings.db bundle path.
 */
using DalviVan.GameFramework;

namespace Phoenix
{
  class BuildingsDataProvider : ObjectDataProvider
  {
    public BuildingsDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Buildings.db") { }
  }
}
