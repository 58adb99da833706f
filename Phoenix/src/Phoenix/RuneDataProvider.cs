/*
 * Points the shared object-data provider at the rune database bundle.
 */
using DalviVan.GameFramework;

namespace Phoenix
{
  class RuneDataProvider : ObjectDataProvider
  {
    public RuneDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Runes.db")
    {
    }
  }
}
