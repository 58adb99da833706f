namespace Phoenix
{
    /// <summary>
    /// One battle slot the player uses at a map cell: a squad (UnitActionSlot) or a spell
    /// (SpellActionSlot).
    /// </summary>
    public abstract class ActionSlot
    {
        protected PhoenixGame m_game;
        protected Player m_player;

        protected ActionSlot(Player player, PhoenixGame game)
        {
            m_player = player;
            m_game = game;
        }

        public abstract string Name();

        public abstract bool Validate();

        public abstract bool PreValidate();

        public abstract bool UseAtLocation(int x, int y);

        /// <summary>
        /// Cooldown progress from 0 to 1; 1 means ready.
        /// </summary>
        public abstract float CooldownFactor(bool ignoreStartup = false);

        /// <summary>
        /// Mana a use takes. Units carry no mana cost in their data, so a slot costs nothing unless
        /// it says otherwise.
        /// </summary>
        public virtual float ManaCost()
        {
            return 0f;
        }
    }
}
