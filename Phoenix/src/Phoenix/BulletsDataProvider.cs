/*
 * Data provider that hands the game and the Bullets.db bundle path to the ObjectDataProvider base.
 */
using DalviVan;
using DalviVan.GameFramework;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    internal class BulletsDataProvider : ObjectDataProvider
    {
        public BulletsDataProvider(GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/Bullets.db")
        {
        }
    }
}
