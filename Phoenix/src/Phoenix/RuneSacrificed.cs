/*
 * Behavior-tree condition that detects a rune in the player's inventory gaining XP up to
 * TierToReach by comparing current XP with a snapshot kept between ticks. Each tick runs
 * CheckSacrificedRunes first. Only after a failed check is the snapshot rebuilt, and only when the
 * inventory's rune count differs from it. The first pass over a complete snapshot tests every
 * rune; after that, only runes whose XP differs from the snapshot are tested.
 */
namespace Phoenix
{
    using System.Collections.Generic;
    using DalviVan;
    using DalviVan.BehaviorTree;

    public class RuneSacrificed : BehaviorNode
    {
        /// <summary>
        /// This flag stays false until a check finds the snapshot the same size as the inventory;
        /// while it is false, every snapshotted rune is tested even if its XP is unchanged.
        /// </summary>
        bool m_firstCheck;
        [ShowPropertyInInspector(Category = "Runes")]
        public int TierToReach { get; set; }
        [ShowPropertyInInspector(Category = "Runes")]
        public bool ValidateRarity { get; set; }
        [ShowPropertyInInspector(Category = "Runes")]
        public RuneRarity RuneRarity { get; set; }

        /// <summary>
        /// Maps inventory ID to XP at the last rebuild. Entries are not updated when XP changes, so
        /// a rune that gained XP keeps differing until the next rebuild.
        /// </summary>
        private Dictionary<int, int> m_runesToXp = new Dictionary<int, int>();

        public RuneSacrificed()
        {
            TierToReach = 2;
            ValidateRarity = false;
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;

            if(CheckSacrificedRunes())
            {
                return BehaviorStatus.Success;
            }

            // Rebuilding after the check means a rune that gained XP in the same tick another rune
            // left the inventory is still compared with its old XP first.
            if (game.Player.Inventory.Runes.Count != m_runesToXp.Count)
            {
                RecreateData();
            }

            return BehaviorStatus.Failure;
        }

        private bool CheckSacrificedRunes()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;

            SecurityCheckList<Rune> playerRunes = game.Player.Inventory.Runes;
            for (int i = 0; i < playerRunes.Count; i++)
            {
                if(m_runesToXp.ContainsKey(playerRunes[i].InventoryID))
                {
                    int oldXp = m_runesToXp[playerRunes[i].InventoryID];
                    if(oldXp != playerRunes[i].Xp || !m_firstCheck)
                    {
                        RuneEntityData data = PhoenixGame.RuneEntityManager.FindDataByID(playerRunes[i].DatabaseID);
                        if(ValidateRarity && data.Rarity != RuneRarity)
                        {
                            continue;
                        }

                        // The old XP must be one tier below the target, and the new XP at the
                        // target: with TierToReach 2, old tier exactly 0 and new tier at least 1.
                        // The first check, which tests every rune, takes any old tier from one
                        // below the target up, so a rune already at the target counts there.
                        int oldTier = data.GetTierForXp(oldXp, PhoenixGame.RuneManager);
                        if (oldTier < TierToReach - 2 || (m_firstCheck && oldTier != TierToReach - 2))
                        {
                            continue;
                        }
                        if (data.GetTierForXp(playerRunes[i].Xp, PhoenixGame.RuneManager) < TierToReach - 1)
                        {
                            continue;
                        }

                        return true;
                    }
                }
            }
            
            if(game.Player.Inventory.Runes.Count == m_runesToXp.Count)
            {
                m_firstCheck = true;
            }

            return false;
        }

        private void RecreateData()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            m_runesToXp.Clear();
            SecurityCheckList<Rune> playerRunes = game.Player.Inventory.Runes;
            for (int i = 0; i < playerRunes.Count; i++)
            {
                // A repeated InventoryID keeps the first rune's XP, which leaves the map smaller
                // than the inventory.
                if (!m_runesToXp.ContainsKey(playerRunes[i].InventoryID))
                {
                    m_runesToXp.Add(playerRunes[i].InventoryID, playerRunes[i].Xp);
                }
            }
        }
    }
}
