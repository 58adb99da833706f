/*
 * Records and queries which tutorial sequences the player has started, keeping one flag per known
 * sequence in the player's solo-mode save data. Queries only read those flags. MarkTutorialStarted
 * creates the flag set on first use and sets one flag while the player-data initialization switch
 * is held on.
 */
namespace Phoenix
{
    /// <summary>
    /// Which tutorial sequences the player has started; a started sequence is never replayed.
    /// The marks live in the saved SoloMode.StartedSequences.
    /// </summary>
    public class TutorialManager
    {
        public const string BattleTutorial = "BattleTutorial";
        public const string RuneLab = "RuneLab";
        public const string RuneEnhance = "RuneEnhance";
        public const string BunkerTutorial = "BunkerTutorial";

        private Player m_player;

        public TutorialManager(Player player)
        {
            m_player = player;
        }

        private TutorialSequences Sequences
        {
            // Null when the player has no solo-mode data, and TutorialStarted reports that as not
            // started.
            get { return m_player.SoloMode != null ? m_player.SoloMode.StartedSequences : null; }
        }

        /// <summary>
        /// True when the sequence is marked started. Only the four saved sequences are tracked;
        /// any other name (or none) is never marked.
        /// </summary>
        public bool TutorialStarted(string sequence)
        {
            TutorialSequences sequences = Sequences;
            if (sequences == null)
            {
                return false;
            }
            switch (sequence)
            {
                case BattleTutorial: return sequences.BattleTutorial;
                case RuneLab: return sequences.RuneLab;
                case RuneEnhance: return sequences.RuneEnhance;
                case BunkerTutorial: return sequences.BunkerTutorial;
                default: return false;
            }
        }

        public void MarkTutorialStarted(string sequence)
        {
            if (m_player.SoloMode == null)
            {
                return;
            }
            // The old value of the static switch is saved and put back at the end, so a call made
            // while initialization is already on leaves it on afterwards.
            bool wasInitializing = ServerSecurityCheck.IsPlayerDataInitializing;
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            if (m_player.SoloMode.StartedSequences == null)
            {
                m_player.SoloMode.StartedSequences = new TutorialSequences();
            }
            TutorialSequences sequences = m_player.SoloMode.StartedSequences;
            // A name that matches no case sets nothing, but the flag set may already have been
            // created above.
            switch (sequence)
            {
                case BattleTutorial: sequences.BattleTutorial = true; break;
                case RuneLab: sequences.RuneLab = true; break;
                case RuneEnhance: sequences.RuneEnhance = true; break;
                case BunkerTutorial: sequences.BunkerTutorial = true; break;
            }
            ServerSecurityCheck.IsPlayerDataInitializing = wasInitializing;
        }

        public bool StartedBunkerTutorial()
        {
            return TutorialStarted(BunkerTutorial);
        }
    }
}
