using System.Collections.Generic;

namespace Phoenix
{
    /// <summary>
    /// The player's battle slots of one kind (units or spells). How many a player gets follows
    /// the town hall level, as the army's slot tables give it.
    /// </summary>
    public class ActionSlotsManager
    {
        public enum SlotsKind
        {
            Units,
            Spells
        }

        private List<ActionSlot> m_slots = new List<ActionSlot>();
        private SlotsKind m_kind;
        private Player m_player;

        public List<ActionSlot> Slots { get { return m_slots; } }

        public int MaximumSlotsCount
        {
            get
            {
                if (m_player == null || m_player.Army == null || m_player.Game == null)
                {
                    return 0;
                }
                return m_kind == SlotsKind.Units ? m_player.Army.GetAvailableDeckSlotsCount() : m_player.Army.GetAvailableSpellSlotsCount();
            }
        }

        public ActionSlotsManager(SlotsKind kind, Player player)
        {
            m_kind = kind;
            m_player = player;
        }

        /// <summary>
        /// The slot commands (g_useUnitSlotAt, g_useSpellSlotAt) are registered with the game's
        /// own commands; no other slot command is issued anywhere, so there is nothing to add.
        /// </summary>
        public static void RegisterCommands(PhoenixGame game)
        {
        }
    }
}
