/*
 * Behavior-tree condition that succeeds when some unlocked unit of UnitEntityId has an equipped
 * rune that passes optional level, rarity and tier filters. IsValidRuneEquipped walks the player's
 * unit unlocks, skips each one that fails a filter, and returns true at the first one that passes
 * them all.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;

    public class RuneEquipped : BehaviorNode
    {
        [ShowPropertyInInspector(Category = "Runes")]
        public int MinRuneTier { get; set; }
        [ShowPropertyInInspector(Category = "Runes")]
        public bool ValidateRarity { get; set; }
        [ShowPropertyInInspector(Category = "Runes")]
        public RuneRarity RuneRarity { get; set; }
        [ShowPropertyInInspector(Category = "Runes", DataProviderType = typeof(UnitEntityDataProvider))]
        public int UnitEntityId { get; set; }
        [ShowPropertyInInspector(Category = "Runes")]
        public int UnitLevel { get; set; }

        public RuneEquipped()
        {
            // A value of -1 turns off the tier and unit-level filters; the rarity filter stays off
            // until ValidateRarity is set.
            MinRuneTier = -1;
            UnitLevel = -1;
            ValidateRarity = false;
        }

        protected override BehaviorStatus OnTick()
        {
            if(IsValidRuneEquipped())
            {
                return BehaviorStatus.Success;
            }
            return BehaviorStatus.Failure;
        }

        private bool IsValidRuneEquipped()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            if (game == null)
            {
                return false;
            }

            SecurityCheckList<UnlockEntity> unlocks = game.Player.Unlocks.Units;
            for (int i = 0; i < unlocks.Count; i++)
            {
                // Unlocks whose Level is -1 are never matched.
                if(unlocks[i].Level != -1 && unlocks[i].DatabaseID == UnitEntityId)
                {
                    // UnitLevel is one-based against the stored level, so UnitLevel 3 matches only
                    // stored level 2.
                    if(UnitLevel != -1 && unlocks[i].Level != UnitLevel - 1)
                    {
                        continue;
                    }

                    int runeId = unlocks[i].Rune;
                    // A rune ID of zero or below, or one that GetRuneByInventoryId cannot find,
                    // skips this unlock.
                    if(runeId <= 0)
                    {
                        continue;
                    }

                    Rune rune = game.Player.GetRuneByInventoryId(runeId);
                    if(rune == null)
                    {
                        continue;
                    }

                    RuneEntityData data = PhoenixGame.RuneEntityManager.FindDataByID(rune.DatabaseID);
                    if(ValidateRarity && data.Rarity != RuneRarity)
                    {
                        continue;
                    }
                    // The tier is computed from the rune's XP and compared with the same offset of
                    // one, so MinRuneTier 3 needs a computed tier of at least 2.
                    if (MinRuneTier != -1 && data.GetTierForXp(rune.Xp, PhoenixGame.RuneManager) < MinRuneTier - 1)
                    {
                        continue;
                    }

                    return true;
                }
            }

            return false;
        }
    }
}
