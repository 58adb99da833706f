/*
 * Spawns one unit for the running actor's player at the actor's grid cell. With Source set to
 * Database, the unit type is found by UnitName in the units data. With Source set to Actor, it
 * comes from the UnitID in the actor's SpellData, provided the actor is a spell. When no unit data
 * is found the node only logs it and still returns Success, so the tree carries on.
 */
using DalviVan.BehaviorTree;
using DalviVan;

using UnityEngine;

namespace Phoenix
{
    public partial class SpawnUnitEx : BehaviorNode
    {
        public enum SourceType
        {
            Database,
            Actor
        }

        [ShowPropertyInInspector]
        public string UnitName
        {
            get;
            set;
        }

        [ShowPropertyInInspector]
        public SourceType Source
        {
            get;
            set;
        }

        public SpawnUnitEx()
        {
            Source = SourceType.Database;
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

            if (actor == null)
            {
                PhoenixLog.LogError("Behaviour does not have Actor!");
                return BehaviorStatus.Failure;
            }

            UnitData nextUnit = null;
            if (Source == SourceType.Database)
            {
                nextUnit = PhoenixGame.UnitsDataManager.FindDataByName(UnitName);
            }
            else if (actor.ActorType == PhoenixActorType.Spell)
            {
                SpellData spellData = actor.GetObjectData<SpellData>();
                if (spellData != null)
                {
                    nextUnit = PhoenixGame.UnitsDataManager.FindDataByID(spellData.UnitID);
                }
            }

            if (nextUnit != null)
            {
                game.SpawnPlayerUnitByUnitID(actor.Player, nextUnit.ID, actor.PositionOnGridX, actor.PositionOnGridY, actor);
            }
            else
            {
                PhoenixLog.Log("Cannot find unit data for name: " + UnitName);
            }
            return BehaviorStatus.Success;
        }
    }

}
