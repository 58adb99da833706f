/*
 * Provider bound to the game and the unit entity data file path.
 */
using ProtoBuf;
using DalviVan.GameFramework;

namespace Phoenix
{
	internal class UnitEntityDataProvider : ObjectDataProvider
	{
		public UnitEntityDataProvider(GameBase baseGame)
			: base(baseGame, "Bundles/ObjectsData/UnitEntityData.db")
		{
		}
	}
}
