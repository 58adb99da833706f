/*
 * Data provider that hands the game and the BuildingsEntityData.db bundle path to the
 * ObjectDataProvider base.
 */
using DalviVan;
using DalviVan.GameFramework;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    internal class BuildingsEntityDataProvider : ObjectDataProvider
    {
        public BuildingsEntityDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/BuildingsEntityData.db")
        { }
    }
}
