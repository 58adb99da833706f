/*
 * Behavior-tree condition that succeeds when the player has the chosen spell at or above
 * UnlockedLevel, which defaults to 1.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class IsSpellWithLvlUnlocked : BehaviorNode
    {
        [ShowPropertyInInspector(DataProviderType = typeof(SpellEntityDataProvider))]
        public int Spell { get; set; }

        [ShowPropertyInInspector]
        public int UnlockedLevel { get; set; }

        public IsSpellWithLvlUnlocked()
        {
            UnlockedLevel = 1;
        }

        protected override BehaviorStatus OnTick()
        {
            Player player = (BehaviorTree.Game as PhoenixGame).Player;
            UnlockEntity spellEntity = player.GetSpellEntityByDatabaseID(Spell);

            // A spell the player has no entry for fails, whatever level is asked.
            if(spellEntity == null)
            {
                return BehaviorStatus.Failure;
            }

            // The stored level is offset by one, so a stored 2 meets UnlockedLevel 3 but not 4.
            if(spellEntity.Level + 1 < UnlockedLevel)
            {
                return BehaviorStatus.Failure;
            }

            return BehaviorStatus.Success;
        }
    }
}
