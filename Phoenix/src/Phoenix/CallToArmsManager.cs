using UnityEngine;
using System.Collections.Generic;
using DalviVan;

namespace Phoenix
{
    /// <summary>
    /// Holds the player's call-to-arms state: how many are owned, which ids were sent or can be
    /// received, and the guild level that picks buff and cap.
    /// </summary>
    public class CallToArmsManager
    {
        #region Public members

        public uint FirstTimestamp { get; set; }

        public int Owned { get; set; }

        public bool Initialized { get; private set; }

        public List<uint> CanReceive { get; set; } = new List<uint>();

        public List<uint> Sent { get; set; } = new List<uint>();
        #endregion

        #region Private members

        Player m_player;
        int m_guildLevel;

        #endregion

        #region Constructors
        #endregion

        #region Public methods

        /// <summary>
        /// Initializes the specified owned, sentIds, canReceiveIds and guildLevel.
        /// </summary>
        /// <param name="player">Player.</param>
        /// <param name="owned">Owned.</param>
        /// <param name="firstTimestamp">First timestamp.</param>
        /// <param name="sentIds">Sent identifiers.</param>
        /// <param name="canReceiveIds">Can receive identifiers.</param>
        /// <param name="guildLevel">Guild level.</param>
        public void Initialize(Player player, int owned, uint firstTimestamp, List<uint> sentIds, List<uint> canReceiveIds, int guildLevel)
        {
            // A null player leaves the manager uninitialized, so UseAtLocation keeps returning
            // false.
            if (player == null)
                return;

            m_player = player;
            m_guildLevel = guildLevel;

            this.Owned = owned;
            // The lists are stored by reference, not copied, so later changes by the caller show
            // up here.
            this.CanReceive = canReceiveIds;
            this.Sent = sentIds;
            this.FirstTimestamp = firstTimestamp;

            this.Initialized = true;

            // Raised only after every field is set, so listeners see complete state.
            player.Game.InvokeGotCallToArmsDetails();
        }

        /// <summary>
        /// Uses at location.
        /// </summary>
        /// <returns><c>true</c>, if at location was used, <c>false</c> otherwise.</returns>
        /// <param name="player">Player.</param>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        public bool UseAtLocation(Player player, int x, int y)
        {
            // Refuses until Initialize has succeeded and the game and scene exist.
            if (!Initialized || player == null || player.Game == null || player.Game.Scene == null)
                return false;

            // Placement uses the player stored at Initialize, not the player argument.
            if (!player.Game.Scene.UseCallToArmsAt(this.m_player, x, y))
                return false;

            // A charge is spent only in attack mode; a successful use in any other state leaves
            // Owned unchanged.
            if (player.Game.GlobalGameState == PhoenixGame.GameState.AttackMode)
                Owned--;

            return true;
        }

        /// <summary>
        /// Gets the buff I.
        /// </summary>
        /// <returns>The buff I.</returns>
        public int GetBuffID()
        {
            // An empty table yields 0 instead of an index error.
            if (PhoenixGame.CurrentGameData.CallToArmsBuffs.Count == 0)
                return 0;

            // The guild level is clamped to the table, so a level above the last entry uses the
            // last buff, e.g. level 7 with 5 entries reads index 4.
            var index = Mathf.Clamp(m_guildLevel, 0, PhoenixGame.CurrentGameData.CallToArmsBuffs.Count - 1);

            return PhoenixGame.CurrentGameData.CallToArmsBuffs[index];
        }

        /// <summary>
        /// Gets the current max.
        /// </summary>
        /// <returns>The current max.</returns>
        public int GetCurrentMax()
        {
            if (PhoenixGame.CurrentGameData.CallToArmsMaxOwned.Count == 0)
                return 0;

            // Same clamp as GetBuffID: a negative level reads entry 0 and a level past the end
            // reads the last entry.
            var index = Mathf.Clamp(m_guildLevel, 0, PhoenixGame.CurrentGameData.CallToArmsMaxOwned.Count - 1);

            return PhoenixGame.CurrentGameData.CallToArmsMaxOwned[index];
        }

        #endregion

        #region Static methods
        #endregion
    }
}
