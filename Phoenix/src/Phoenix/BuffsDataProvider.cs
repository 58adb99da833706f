/*
 * Loads buff data from the Buffs.db bundle path.
 */
using DalviVan.GameFramework;

namespace Phoenix
{
  class BuffsDataProvider : ObjectDataProvider
  {
    public BuffsDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Buffs.db") { }
  }
}
