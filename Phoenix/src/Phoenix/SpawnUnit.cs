/*
 * Spawns a building's squad once the running actor passes a chain of checks. The actor must exist
 * and have both a PlayerMapBuilding record and BuildingData; each missing piece is logged as an
 * error and fails. Next, attacker-owned actors other than spells fail without a log entry, as do
 * buildings whose UnitEntityID is -1. Only then does PhoenixGame.SpawnBunkerSquad run for the
 * actor.
 */
using DalviVan.BehaviorTree;
using DalviVan;

using UnityEngine;

namespace Phoenix
{
    public partial class SpawnUnit : BehaviorNode
    {
        public enum SpawnUnitMode
        {
            OneByOne,
            AllInOne,
            Wave
        }

        [ShowPropertyInInspector]
        public SpawnUnitMode SpawnMode
        {
            get;
            set;
        }

        [ShowPropertyInInspector(ToggleProperty ="SpawnMode", TogglePropertyValue = SpawnUnitMode.Wave)]
        public int SpawnCount
        {
            get;
            set;
        }

        public SpawnUnit()
        {
        }

        /// <summary>
        /// Adds nothing to base initialization and only passes the base result through.
        /// </summary>
        protected override bool OnInitialize()
        {
            if (!base.OnInitialize())
            {
                return false;
            }

            return true;
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                PhoenixLog.LogError("Behaviour does not have Actor!");
                return BehaviorStatus.Failure;
            }

            PlayerMapBuilding mapBuilding = actor.PlayerMapBuilding;
            if (mapBuilding == null)
            {
                PhoenixLog.LogError("Behaviour does not have PlayerMapBuilding!");
                return BehaviorStatus.Failure;
            }

            BuildingData buildingData = actor.GetObjectData<BuildingData>();
            if (buildingData == null)
            {
                PhoenixLog.LogError("Behaviour does not have BuildingData!");
                return BehaviorStatus.Failure;
            }

            // Spells are exempt from the attacker check, so an attacker's spell actor can still
            // reach the spawn.
            if (actor.Player.IsAttacker && actor.ActorType != PhoenixActorType.Spell)
            {
                return BehaviorStatus.Failure;
            }

            if (mapBuilding.UnitEntityID == -1)
            {
                return BehaviorStatus.Failure;
            }

            actor.PhoenixGame.SpawnBunkerSquad(actor);
            return BehaviorStatus.Success;
        }
    }
}
