/*
 * Supplies league stage records from LeagueStages.db; LeagueData's stage properties use it as
 * their inspector data provider.
 */
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
	internal class LeagueStageDataProvider : ObjectDataProvider
	{
		public LeagueStageDataProvider (GameBase baseGame)
			: base (baseGame, "Bundles/ObjectsData/LeagueStages.db")
		{
		}
	}
}
