/*
 * Data provider that gives ObjectDataProvider the game and the DamageTypeModData.db bundle path.
 */
using DalviVan;
using DalviVan.GameFramework;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    internal class DamageTypeModDataProvider : ObjectDataProvider
    {
        public DamageTypeModDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/DamageTypeModData.db")
        { }
    }
}
