/*
 * Decides whether the actor's building has got far enough through one timed action. The node fails
 * unless the actor is a building whose current action equals Action. It then takes the time
 * elapsed between the action's timestamp and RealTime.UnixTimestamp. It divides that time by the
 * duration the game data gives for the action, looked up as building, unit or spell data at the
 * right level. It succeeds when Factor is at most that ratio; every other path, including an
 * action with no branch, ends in Failure.
 */
using System;
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public class BuildingActionReachedTime : BehaviorNode
    {
        [ShowPropertyInInspector]
        public PlayerMapBuilding.BuildingAction Action { get; set; }
        [ShowPropertyInInspector]
        public float Factor { get; set; }

        protected override BehaviorStatus OnTick()
        {
            var game = this.BehaviorTree.Game as PhoenixGame;
            var myBuilding = this.BehaviorTree.BTContext.Actor as PhoenixActor;

            // Only building actors take part; an actor that isn't a PhoenixActor makes the cast
            // yield null and also fails here.
            if (myBuilding == null || myBuilding.ActorType != PhoenixActorType.Building)
            {
                return BehaviorStatus.Failure;
            }
            if (myBuilding.PlayerMapBuilding.Action != Action)
            {
                return BehaviorStatus.Failure;
            }

            long currentTimestamp = RealTime.UnixTimestamp;

            // The entity and level data of the current level are resolved before the branches,
            // because the production branch needs them; a missing entry fails the tick for every
            // action.
            BuildingEntityData currentEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(myBuilding.PlayerMapBuilding.ID);
            if (currentEntityData == null)
            {
                PhoenixLog.Log("Error: Current building Entity data not found!");
                return BehaviorStatus.Failure;
            }
            BuildingData currentBuildingData = PhoenixGame.BuildingsDataManager.FindDataByID(currentEntityData.GetLevel(myBuilding.PlayerMapBuilding.BuildingLevel));
            if (currentBuildingData == null)
            {
                return BehaviorStatus.Failure;
            }

            // Build measures against the BuildTime of the level being built (the current BuildingLevel),
            // an upgrade against the next level's, as FinishBuilding and UpgradeBuilding do.
            if (Action == PlayerMapBuilding.BuildingAction.BUILDING)
            {
                // Elapsed time since the action started: started at 1000 and now 1030 with
                // BuildTime 60 gives 30/60 = 0.5, so a Factor of 0.5 succeeds.
                long actionStamp = currentTimestamp - myBuilding.PlayerMapBuilding.ActionTimeStamp;

                BuildingEntityData entityData = PhoenixGame.BuildingEntityManager.FindDataByID(myBuilding.PlayerMapBuilding.ID);
                if (entityData == null)
                {
                    PhoenixLog.Log("Error: Building Entity data not found!");
                    return BehaviorStatus.Failure;
                }
                BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(entityData.GetLevel(myBuilding.PlayerMapBuilding.BuildingLevel));
                if (buildingData == null)
                {
                    return BehaviorStatus.Failure;
                }

                // The ratio is not clamped here, so a Factor above 1 still succeeds once the
                // elapsed time passes that multiple of BuildTime.
                if (Factor <= actionStamp / (float)buildingData.BuildTime)
                {
                    return BehaviorStatus.Success;
                }
            }
            else if (Action == PlayerMapBuilding.BuildingAction.UPGRADE)
            {
                long actionStamp = currentTimestamp - myBuilding.PlayerMapBuilding.ActionTimeStamp;

                BuildingEntityData entityData = PhoenixGame.BuildingEntityManager.FindDataByID(myBuilding.PlayerMapBuilding.ID);
                if (entityData == null)
                {
                    PhoenixLog.Log("Error: Building Entity data not found!");
                    return BehaviorStatus.Failure;
                }
                // The upgrade duration comes from level + 1, the level the building is moving to.
                BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(entityData.GetLevel(myBuilding.PlayerMapBuilding.BuildingLevel + 1));
                if (buildingData == null)
                {
                    return BehaviorStatus.Failure;
                }

                if (Factor <= actionStamp / (float)buildingData.BuildTime)
                {
                    return BehaviorStatus.Success;
                }
            }
            else if (Action == PlayerMapBuilding.BuildingAction.PRODUCTION)
            {
                // A negative production value fails the check before any time ratio is worked out.
                if (currentBuildingData.Production() < 0)
                {
                    return BehaviorStatus.Failure;
                }
                // Production gathered between the action's timestamp and now, as the building data
                // calculates it.
                float production = currentBuildingData.CalculateProductionForTime(myBuilding.PlayerMapBuilding.ActionTimeStamp, currentTimestamp);

                // The fill ratio of storage is capped at 1, so a Factor above 1 never succeeds
                // here; 150 produced into a storage of 300 gives 0.5.
                if (Factor <= UnityEngine.Mathf.Min(production / currentBuildingData.MaxResourceStorage(), 1f))
                {
                    return BehaviorStatus.Success;
                }
            }
            else if (Action == PlayerMapBuilding.BuildingAction.UPGRADE_TROOP)
            {
                // ActionParam holds the unit entity ID that is being upgraded.
                int entityId = myBuilding.PlayerMapBuilding.ActionParam;
                // Stays -1 when the player has no unlock for that unit, so the lookup below asks
                // for level 0.
                int unitLevel = -1;
                for (int i = 0; i < myBuilding.Player.Unlocks.Units.Count; i++)
                {
                    if (myBuilding.Player.Unlocks.Units[i].DatabaseID == entityId)
                    {
                        unitLevel = myBuilding.Player.Unlocks.Units[i].Level;
                        break;
                    }
                }

                long actionStamp = currentTimestamp - myBuilding.PlayerMapBuilding.ActionTimeStamp;

                // The duration is the BuildTime of the unit's next level.
                int unitDataId = PhoenixGame.UnitEntityManager.FindDataByID(entityId).GetLevel(unitLevel + 1);
                var unitData = PhoenixGame.UnitsDataManager.FindDataByID(unitDataId);

                if (Factor <= actionStamp / (float)unitData.BuildTime)
                {
                    return BehaviorStatus.Success;
                }
            }
            else if (Action == PlayerMapBuilding.BuildingAction.REFUEL)
            {
                float actionStamp = currentTimestamp - myBuilding.PlayerMapBuilding.ActionTimeStamp;
                // Fallback duration of 1 when no unit data is found, which makes the ratio the raw
                // elapsed time, capped at 1.
                float time = 1;

                UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(myBuilding.PlayerMapBuilding.UnitEntityID);
                if (unitEntityData == null)
                {
                    PhoenixLog.Log("Error: Unit Entity data not found!");
                    return BehaviorStatus.Failure;
                }
                // The level index is computed from the unit entity's two menu-order fields, as
                // written here.
                UnitData unitData = PhoenixGame.UnitsDataManager.FindDataByID(unitEntityData.GetLevel(unitEntityData.MenuOrderY * 5 + unitEntityData.MenuOrderX));
                if (unitData != null)
                {
                    time = unitData.RecruitTime;
                }

                if (Factor <= UnityEngine.Mathf.Min(actionStamp / time, 1f))
                {
                    return BehaviorStatus.Success;
                }
            }
            else if (Action == PlayerMapBuilding.BuildingAction.UPGRADE_SPELL)
            {
                float actionStamp = currentTimestamp - myBuilding.PlayerMapBuilding.ActionTimeStamp;
                // Stays 0 if the spell entity, the player's unlock, the next level or the spell
                // data is missing; a positive elapsed time divided by 0 gives infinity, which Min
                // caps at 1.
                float time = 0;

                int spellEntityId = myBuilding.PlayerMapBuilding.ActionParam;
                SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID(spellEntityId);
                if (spellEntityData != null)
                {
                    UnlockEntity unlockEntity = myBuilding.Player.GetSpellEntityByDatabaseID(spellEntityId);
                    if (unlockEntity != null)
                    {
                        int spellDataId = spellEntityData.GetLevel(unlockEntity.Level + 1);
                        // A level ID of -1 or below means there is no next level to upgrade to.
                        if (spellDataId > -1)
                        {
                            var spellData = PhoenixGame.SpellsDataManager.FindDataByID(spellDataId);
                            if (spellData != null)
                            {
                                time = spellData.UpgradeTime;
                            }
                        }
                    }
                }

                if (Factor <= UnityEngine.Mathf.Min(actionStamp / time, 1f))
                {
                    return BehaviorStatus.Success;
                }
            }
            else if (Action == PlayerMapBuilding.BuildingAction.REMOVING)
            {
                // Removal is measured against the BuildTime of the building's current level, the
                // same as building.
                long actionStamp = currentTimestamp - myBuilding.PlayerMapBuilding.ActionTimeStamp;

                BuildingEntityData entityData = PhoenixGame.BuildingEntityManager.FindDataByID(myBuilding.PlayerMapBuilding.ID);
                if (entityData == null)
                {
                    PhoenixLog.Log("Error: Building Entity data not found!");
                    return BehaviorStatus.Failure;
                }
                BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(entityData.GetLevel(myBuilding.PlayerMapBuilding.BuildingLevel));
                if (buildingData == null)
                {
                    return BehaviorStatus.Failure;
                }

                if (Factor <= actionStamp / (float)buildingData.BuildTime)
                {
                    return BehaviorStatus.Success;
                }
            }
            // Reached when the action has no branch or the ratio is still below Factor.
            return BehaviorStatus.Failure;
        }
    }
}
