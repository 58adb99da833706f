/*
 * Supplies the Units.db entries that UnitEntityData's LevelNN inspector fields name as their
 * DataProviderType.
 */
using ProtoBuf;
using DalviVan.GameFramework;

namespace Phoenix
{
	internal class UnitsDataProvider : ObjectDataProvider
	{
		public UnitsDataProvider(GameBase baseGame)
			: base(baseGame, "Bundles/ObjectsData/Units.db")
		{
		}
	}
}
