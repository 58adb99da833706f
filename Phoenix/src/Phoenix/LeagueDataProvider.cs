/*
 * Supplies league records to the game from the bundled Leagues.db object data file.
 */
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
	internal class LeagueDataProvider : ObjectDataProvider
	{
		public LeagueDataProvider (GameBase baseGame)
			: base (baseGame, "Bundles/ObjectsData/Leagues.db")
		{
		}
	}
}
