/*
 * A behavior-tree condition node that reads the rune equipped on the actor's unit. On the first
 * tick for a context, it goes from the actor's player to the unit's unlock entry, then to the rune
 * inventory item, then to the rune entity data, and stores that entity and its UnitLevel in
 * ContextData. Every tick then checks the stored rarity and compares the stored level with Level.
 */
using UnityEngine;
using DalviVan;
using DalviVan.BehaviorTree;
namespace Phoenix
{
    /// <summary>
    /// Compares the level of the rune equipped on the unit against Level, but only when the rune's
    /// rarity matches Rarity.
    /// </summary>
    public class AmIEquippedWithRuneOfType : BehaviorNode
    {

        /// <summary>
        /// Per-context state, created by CreateContextData, so each tree context keeps its own
        /// lookup result.
        /// </summary>
        public class ContextData : BehaviorContextData
        {
            public RuneEntityData m_runeEntity;
            /// <summary>
            /// Copy of the entity's UnitLevel, taken at lookup time and used for every later
            /// comparison.
            /// </summary>
            public int m_level;
        }

        [ShowPropertyInInspector]
        public RuneRarity Rarity { get; set; }

        [ShowPropertyInInspector]
        public int Level { get; set; }

        [ShowPropertyInInspector]
        public CheckInt.Op Operation { get; set; }

        public AmIEquippedWithRuneOfType()
        {

        }

        protected override BehaviorStatus OnTick()
        {
            ContextData data = GetContextData<ContextData>();

            // The rune lookup runs once per context and is then cached. After that, later changes
            // to the equipped rune are not picked up.
            if (data.m_runeEntity == null)
            {
                PhoenixActor pa = BehaviorTree.BTContext.Actor as PhoenixActor;

                // When the actor has no player, nothing is stored, so this tick fails and the next
                // tick tries the lookup again.
                if (pa.Player != null)
                {
                    PhoenixGame game = (PhoenixGame)pa.Game;

                    UnlockEntity unlockEntity = game.FindUnitUnlockEntityByUnitDataID(pa.Player, pa.ObjectData.ID);
                    Rune rune = pa.Player.GetRuneByInventoryId(unlockEntity.Rune);
                    if (rune == null)
                    {
                        // Nothing has been stored yet, so a missing rune is looked up again on the
                        // next tick.
                        return BehaviorStatus.Failure;
                    }
                    data.m_runeEntity = PhoenixGame.RuneEntityManager.FindDataByID(rune.DatabaseID);
                    data.m_level = data.m_runeEntity.UnitLevel;
                }
            }
            
            if (data.m_runeEntity != null)
            {
                if (data.m_runeEntity.Rarity == Rarity)
                {
                    switch (Operation)
                    {
                        // Each case returns Failure when the comparison does not hold, and Success
                        // otherwise.
                        case CheckInt.Op.Equal:
                            if(data.m_level != Level)
                            {
                                return BehaviorStatus.Failure;
                            }
                            return BehaviorStatus.Success;

                        case CheckInt.Op.Greater:
                            // Greater is strict. For example, a stored level of 3 with Level 3
                            // fails, while a stored level of 4 succeeds.
                            if (data.m_level <= Level)
                            {
                                return BehaviorStatus.Failure;
                            }
                            return BehaviorStatus.Success;

                        case CheckInt.Op.Less:
                            if (data.m_level >= Level)
                            {
                                return BehaviorStatus.Failure;
                            }
                            return BehaviorStatus.Success;

                        case CheckInt.Op.GEqual:
                            if (data.m_level < Level)
                            {
                                return BehaviorStatus.Failure;
                            }
                            return BehaviorStatus.Success;

                        case CheckInt.Op.LEqual:
                            if (data.m_level > Level)
                            {
                                return BehaviorStatus.Failure;
                            }
                            return BehaviorStatus.Success;

                    }
                }
            }

            // A rarity mismatch, a missing rune or an unhandled operation all end in Failure.
            return BehaviorStatus.Failure;
        }

        protected override BehaviorContextData CreateContextData()
        {
            // A new ContextData starts with a null rune entity, which triggers the lookup on its
            // first tick.
            return new ContextData();
        }
    }
}
