using DalviVan;
using ProtoBuf;
using DalviVan.SecureTypes;

namespace Phoenix
{
    /// <summary>
    /// Represents data connected with TH level
    /// </summary>
    [ProtoContract(UseProtoMembersOnly = true)]
    public class LeaguesTHLevelsData : ObjectDataBase
    {
        /// <summary>
        /// ID zero marks a blank entry; GetTHLevelData skips such entries.
        /// </summary>
        public const int NullDataID = 0;

        private SecureInt ___secured_THLevel = new SecureInt(0);

        [ShowPropertyInInspector(Category = "Castle")]
        [ProtoMember(1)]
        public int THLevel
        {
            get { return ___secured_THLevel; }
            set { ___secured_THLevel = value; }
        }

        /// <summary>
        /// Min, Mid and Max are league IDs from the Leagues data that form a three-step ladder for
        /// one headquarters level.
        /// </summary>
        private SecureInt ___secured_MinLeagueId = new SecureInt(0);

        [ProtoMember(2)]
        [ShowPropertyInInspector(Category = "League", DataProviderType = typeof(LeaguesDataProvider))]
        public int MinLeagueId
        {
            get { return ___secured_MinLeagueId; }
            set { ___secured_MinLeagueId = value; }
        }

        private SecureInt ___secured_MidLeagueId = new SecureInt(0);

        [ShowPropertyInInspector(Category = "League", DataProviderType = typeof(LeaguesDataProvider))]
        [ProtoMember(3)]
        public int MidLeagueId
        {
            get { return ___secured_MidLeagueId; }
            set { ___secured_MidLeagueId = value; }
        }

        private SecureInt ___secured_MaxLeagueId = new SecureInt(0);

        [ShowPropertyInInspector(Category = "League", DataProviderType = typeof(LeaguesDataProvider))]
        [ProtoMember(4)]
        public int MaxLeagueId
        {
            get { return ___secured_MaxLeagueId; }
            set { ___secured_MaxLeagueId = value; }
        }

        /// <summary>
        /// Get next league ID for player, which has won.
        /// Example:
        /// Next for MIN -> MID
        /// Next for MID -> MAX
        /// Next for MAX -> MAX
        /// </summary>
        /// <param name="castleLevel">Player Castle Level</param>
        /// <param name="currentLeague">Current League ID</param>
        /// <returns>League ID for candidade. Use MinLeagueId if PlayerInfo has empty league ID </returns>
        public static int GetLeagueIdForAdvancingPlayer(int castleLevel, int currentLeague)
        {
            // When no entry exists for this level the result is NullDataID, not a league of a
            // nearby level.
            var thLevelData = GetTHLevelData(castleLevel);
            if (thLevelData == null)
                return LeaguesData.NullDataID;

            // Moves one step up the ladder; a player already in Max stays there.
            return thLevelData.GetUpperLeagueId(currentLeague);
        }

        /// <summary>
        /// Get previous league ID for player, which has been defeated
        /// Player decline to lower league
        /// </summary>
        /// <param name="castleLevel">Player Castle Level</param>
        /// <param name="currentLeague">Current League ID</param>
        /// <returns>League ID for candidade. Use MinLeagueId if PlayerInfo has empty league ID </returns>
        public static int GetLeagueIdForDecliningPlayer(int castleLevel, int currentLeague)
        {
            // When no entry exists for this level the result is NullDataID.
            var thLevelData = GetTHLevelData(castleLevel);
            if (thLevelData == null)
                return LeaguesData.NullDataID;

            // Moves one step down the ladder; a player already in Min stays there.
            return thLevelData.GetLowerLeagueId(currentLeague);
        }

        /// <summary>
        /// Get upper league for player, which won last attack
        /// </summary>
        /// <param name="currentLeagueId">Current league ID</param>
        private int GetUpperLeagueId(int currentLeagueId)
        {
            // The checks run in order, so if two ladder IDs are equal the lower rung's rule wins.
            // A league not on this level's ladder, including an empty ID, maps to MinLeagueId.
            if (currentLeagueId == MinLeagueId) return MidLeagueId;
            if (currentLeagueId == MidLeagueId) return MaxLeagueId;
            if (currentLeagueId == MaxLeagueId) return MaxLeagueId;

            return MinLeagueId;
        }

        /// <summary>
        /// Get lower league for player, which loose last attack
        /// </summary>
        /// <param name="currentLeagueId">Current league ID</param>
        private int GetLowerLeagueId(int currentLeagueId)
        {
            // Min and Mid both drop to Min, and an unknown league also lands in Min.
            if (currentLeagueId == MinLeagueId) return MinLeagueId;
            if (currentLeagueId == MidLeagueId) return MinLeagueId;
            if (currentLeagueId == MaxLeagueId) return MidLeagueId;

            return MinLeagueId;
        }

        /// <summary>
        /// Get TH data by castle level
        /// </summary>
        /// <param name="castleLevel">Castle level</param>
        private static LeaguesTHLevelsData GetTHLevelData(int castleLevel)
        {
            // Linear scan in manager order; the first non-blank entry with a matching level wins,
            // so duplicate levels after it are never seen.
            for (int i = 0; i < PhoenixGame.LeaguesTHLevelsDataManager.ItemsCount; i++)
            {
                var data = PhoenixGame.LeaguesTHLevelsDataManager.GetDataByIndex(i) as LeaguesTHLevelsData;
                if (data != null && data.ID != NullDataID && data.THLevel == castleLevel)
                {
                    return data;
                }
            }

            return null;
        }
    }

    internal class LeaguesTHLevelsDataProvider : ObjectDataProvider
    {
        public LeaguesTHLevelsDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/LeaguesTHLevels.db") { }
    }
}
