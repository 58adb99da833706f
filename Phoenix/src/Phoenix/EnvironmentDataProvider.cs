/*
 * Data provider that passes the game and the Environment.db bundle path to ObjectDataProvider.
 */
using DalviVan;
using DalviVan.GameFramework;
using System;

namespace Phoenix
{
    internal class EnvironmentDataProvider : ObjectDataProvider
    {
        public EnvironmentDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Environment.db")
        {
        }
    }
}
