/*
 * Data provider that passes the game and the InAppProducts.db bundle path to ObjectDataProvider.
 */
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
	internal class InAppProductDataProvider : ObjectDataProvider
	{
		public InAppProductDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/InAppProducts.db")
		{ }
	}
}
