/*
 * Data provider that passes the game and the DamageTypesData.db bundle path to ObjectDataProvider.
 */
namespace Phoenix
{
    internal class DamageTypesDataProvider : ObjectDataProvider
    {
        public DamageTypesDataProvider(DalviVan.GameFramework.GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/DamageTypesData.db")
        {
        }
    }
}
