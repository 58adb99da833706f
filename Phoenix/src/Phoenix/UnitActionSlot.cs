/*
 * Action slot that spawns squads of one unit type from the building that produces that unit. The
 * constructor resolves the unit data, the building and its scene actor, and records the army
 * amount available at the start. If the unit lookup fails, these stay null and both validation
 * methods reject the slot. Validate gates use on a running battle, present data, enough mana, a
 * full cooldown and at least one unit left. UseAtLocation sets the building's spawn point, spends
 * mana and raises the behavior tree action event. ProceedSlotUse is a separate step that ends the
 * startup phase, stamps the spawn time and counts the use, and that is what drives CooldownFactor.
 */
using UnityEngine;

namespace Phoenix
{
    public class UnitActionSlot : ActionSlot
    {
        UnitData           m_unitData = null;
        UnlockEntity       m_unitEntity = null;
        UnitEntityData     m_unitEntityData = null;
        BuildingData       m_buildingData = null;
        BuildingData       m_originalBuildingData = null;
        PhoenixActor       m_buildingActor = null;

        // Amount of stocked units at the start of the battle from the owner's army.
        int               m_startSquadCount;
        // Max amount of squad uses, allowed by the slot
        int               m_maxUses;
        // Total amount of squad uses from the start of the battle
        int               m_totalUses;
        /// <summary>
        /// The spawn time is stored twice and always written as a pair. LastSpawnTime compares the
        /// two copies before trusting either one.
        /// </summary>
        DalviVan.SecureTypes.SecureFloat     m_lastSpawnTime;
        DalviVan.SecureTypes.SecureFloat     m_lastSpawnTime_secCopy;

        public int m_slotIndex = -1;
        /// <summary>
        /// Stays true until the first ProceedSlotUse. While it is set, CooldownFactor uses the
        /// start cooldown instead of the next cooldown.
        /// </summary>
        bool m_isStartup = true;


        //======================================================================
        //  PROPERTIES
        //======================================================================
        public PhoenixActor BuildingActor { get { return m_buildingActor; } }
        public UnitEntityData UnitEntity { get { return m_unitEntityData; } }
        /// <summary>
        /// Max amount of squad uses, allowed by the slot.
        /// </summary>
        public int MaxUses { get { return m_startSquadCount; } }
        /// <summary>
        /// Amount of squad uses from the start of the battle.
        /// </summary>
        public int TotalUses { get { return m_totalUses; } }

        public float LastSpawnTime
        {
            get
            {
                // When the copies disagree, the current fixed time is returned. CooldownFactor
                // then sees zero elapsed time and yields 0, unless the cooldown is zero.
                if((float)m_lastSpawnTime != (float)m_lastSpawnTime_secCopy) {
                    return m_game.Timer.FixedTimeInSeconds;
                }
                else {
                    return (float)m_lastSpawnTime;
                }
            }
        }

        public int AvailableUses
        {
            get
            {
                // Reads the live deck amount on every call, and returns 0 when the army has no
                // entry for this unit.
                ArmyData armyPart = m_game.Player.Army.GetDeckDataByEntityID(m_unitEntityData.ID);
                return armyPart != null ? armyPart.Amount : 0;
            }
        }


        //======================================================================
        //  PUBLIC METHODS
        //======================================================================
        public UnitActionSlot(Player player, PhoenixGame game, int unitEntityID, int slotIdx)
            : base(player, game)
        {
            m_game = game;
            m_slotIndex = slotIdx;

            // On a failed lookup the building data and actor stay null, so Validate and
            // PreValidate return false.
            if (!m_player.GetUnitDatasFromUnitEntityID(unitEntityID, out m_unitEntity, out m_unitEntityData, out m_unitData, -1)) {
                return;
            }

            int unitIndex = -1;
            m_buildingData = m_player.GetBuildingForUnitEntity(unitEntityID, ref unitIndex);

            m_originalBuildingData = m_buildingData;

            m_buildingActor = m_game.Scene.GetActorForBuilding(m_buildingData, true);

            m_startSquadCount = m_maxUses = AvailableUses;
            // Both copies start at creation time, so the start cooldown counts from the moment the
            // slot is built.
            m_lastSpawnTime_secCopy = m_lastSpawnTime = (DalviVan.SecureTypes.SecureFloat)m_game.Timer.FixedTimeInSeconds;
            m_totalUses = 0;
        }

        // Another method of identification (using the localized name of the unit)
        public override string Name()
        {
            return LocalizationKit.Loc._(m_unitEntityData.DisplayNameId);
        }


        public override bool UseAtLocation(int x, int y)
        {
            // Use counts and cooldown do not change here. They change only when ProceedSlotUse is
            // called.
            m_buildingActor.UnitSpawningPoint = new IntVector2(x, y);

            UseSlot();

            return true;
        }


        public override bool Validate()
        {
            if (m_game == null || m_game.BattleManager == null) {
                return false;
            }

            if (m_game.BattleManager.BattleState != BattleManager.State.Running) {
                return false;
            }

            if (m_buildingActor == null) {
                return false;
            }

            if (GetBuildingData() == null) {
                return false;
            }

            if (GetUnitData() == null) {
                return false;
            }

            if (!m_buildingActor.Player.IsAttacker) {
                return false;
            }

            if (!m_player.ManaManager.HasEnoughMana(ManaCost())) {
                return false;
            }

            // Use requires a complete cooldown: the factor reaches 1 only once elapsed time is at
            // least the cooldown, or when the cooldown is zero.
            if (CooldownFactor() < 1f) {
                return false;
            }

            // At least one unit must remain in the army deck.
            if (AvailableUses < 1) {
                return false;
            }

            return true;
        }


        public override bool PreValidate()
        {
            if (m_buildingActor == null) {
                return false;
            }

            if (GetBuildingData() == null) {
                return false;
            }

            UnitData unitData = GetUnitData();

            if (unitData == null) {
                return false;
            }

            if (!m_buildingActor.Player.IsAttacker) {
                return false;
            }

            // We want to validate at least 2 squads, so we can give the default orders
            if (!m_player.ManaManager.HasEnoughMana(ManaCost() * 2f)) {
                return false;
            }

            // The next cooldown is checked directly, not through CooldownFactor, so elapsed time
            // and the startup phase are ignored here.
            if (unitData.AttackerNextCooldown != 0f) {
                return false;
            }

            // Requires at least two remaining units, matching the two squads covered by the mana
            // check.
            if (AvailableUses <= 1) {
                return false;
            }

            return true;
        }


        //======================================================================
        //  GETTERS
        //======================================================================
        public UnitData GetUnitData()
        {
            return m_unitData;
        }


        public UnitEntityData GetUnitEntityData()
        {
            return m_unitEntityData;
        }


        public UnlockEntity GetUnitUnlockEntity()
        {
            return m_unitEntity;
        }


        public BuildingData GetBuildingData()
        {
            return m_buildingData;
        }


        public BuildingData GetOriginalBuildingData()
        {
            return m_originalBuildingData;
        }


        public void ProceedSlotUse()
        {
            m_isStartup = false;
            // Writing both copies together keeps LastSpawnTime returning the stored value.
            m_lastSpawnTime_secCopy = m_lastSpawnTime = (DalviVan.SecureTypes.SecureFloat)m_game.Timer.FixedTimeInSeconds;
            ++m_totalUses;
        }

        public override float CooldownFactor(bool ignoreStartup = false)
        {
            UnitData unitData = GetUnitData();
            if (unitData == null) {
                return 0f;
            }

            float cooldown = unitData.AttackerNextCooldown;
            if (m_isStartup && !ignoreStartup) {
                cooldown = unitData.AttackerStartCooldown;
            }

            // Example: a next cooldown of 4, a last spawn at 10 and a current time of 12 give (12
            // - 10) / 4 = 0.5. At time 15 the result is 1.25, clamped to 1. A zero cooldown
            // returns 1 without dividing, and missing unit data returns 0 so Validate fails.
            return cooldown == 0f ? 1.0f : Mathf.Clamp01((m_game.Timer.FixedTimeInSeconds - (float)LastSpawnTime) / cooldown);
        }


        //======================================================================
        //  PRIVATE METHODS
        //======================================================================
        void UseSlot()
        {
            BuildingData buildingData = GetBuildingData();

            if (buildingData == null) {
                return;
            }

            // Mana is spent before, and regardless of, whether the building has a behavior tree to
            // receive the event.
            m_player.ManaManager.UseMana(ManaCost());

            if (m_buildingActor.BattleModeBehaviorTree != null) {
                m_buildingActor.InvokeBehaviorTreeEvent(PhoenixGame.BEHAVIOR_TREE_EVENT_ACTION);
            }
        }
    }
}
