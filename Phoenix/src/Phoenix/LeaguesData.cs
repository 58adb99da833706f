/*
 * Holds one league's settings, serialized with protobuf and JSON, and turns a finishing place into
 * a reward ID. Rewards live in a list that starts as twenty zeros. Each of the twenty RewardPlace
 * properties exposes one slot to the inspector and pads the list before touching it, while Rewards
 * is the member the serializers write. GetRewardIdForPlace spreads the top two thirds of
 * participants across all slots, and GetLastLeagueReward scans from the end for a positive entry.
 * Numeric settings sit in SecureInt fields behind int properties, and LeaguesDataProvider binds
 * the type to its database file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DalviVan;
using ProtoBuf;
using UnityEngine;
using Newtonsoft.Json;
using DalviVan.SecureTypes;

namespace Phoenix
{
    /// <summary>
    /// Contains settings of leagues
    /// </summary>
    [ProtoContract(UseProtoMembersOnly = true)]
    public class LeaguesData : ObjectDataBase
    {
        /// <summary>
        /// Zero stands for "no league"; LeaguesTHLevelsData returns this value when it finds no
        /// data for a castle level.
        /// </summary>
        public const int NullDataID = 0;

        /// <summary>
        /// Starts as twenty zeros, one per RewardPlace property, so indices 0 to 19 are valid
        /// before any padding. Deserialization can replace the whole list (OverwriteList and
        /// ObjectCreationHandling.Replace), so code reading it by index cannot assume twenty
        /// entries.
        /// </summary>
        List<int> m_rewards = new List<int>(new int[20]);

        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "League")]
        public string TitleId { get; set; }

        /// <summary>
        /// The Order property reads and writes this field through implicit conversions between int
        /// and SecureInt.
        /// </summary>
        private SecureInt ___secured_Order = new SecureInt(0);

        [ProtoMember(2)]
        [ShowPropertyInInspector(Category = "League")]
        public int Order
        {
            get { return ___secured_Order; }
            set { ___secured_Order = value; }
        }

        /// <summary>
        /// Initialised with 100, unlike Order, which starts at 0.
        /// </summary>
        private SecureInt ___secured_MinAmountOfLPToAdvance = new SecureInt(100);

        [ProtoMember(3)]
        [ShowPropertyInInspector(Category = "League")]
        public int MinAmountOfLPToAdvance
        {
            get { return ___secured_MinAmountOfLPToAdvance; }
            set { ___secured_MinAmountOfLPToAdvance = value; }
        }

        [ProtoMember(4)]
        [ShowPropertyInInspector(Category = "Icon")]
        public AssetPath<GameObject> IconPath { get; set; }

        /// <summary>
        /// Serialization of collection midified by client here breaks writing. Take this into account
        /// It's needed position to be valid, but we don't allow access
        /// </summary>        
        [ProtoMember(5, IsPacked = true, OverwriteList = true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> Rewards { get { return m_rewards; } set { m_rewards = value; } }

        #region Rewards
        /// <summary>
        /// Each RewardPlace property maps place N to index N-1. It is hidden from JSON so only
        /// Rewards is written, and the inspector picks its value from the league rewards data
        /// provider. Calling Rewards_EnsureSizeForIndex first keeps both accessors from throwing
        /// when a loaded list is shorter than twenty.
        /// </summary>
        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace01 { get { Rewards_EnsureSizeForIndex(0); return m_rewards[0]; } set { Rewards_EnsureSizeForIndex(0); m_rewards[0] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace02 { get { Rewards_EnsureSizeForIndex(1); return m_rewards[1]; } set { Rewards_EnsureSizeForIndex(1); m_rewards[1] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace03 { get { Rewards_EnsureSizeForIndex(2); return m_rewards[2]; } set { Rewards_EnsureSizeForIndex(2); m_rewards[2] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace04 { get { Rewards_EnsureSizeForIndex(3); return m_rewards[3]; } set { Rewards_EnsureSizeForIndex(3); m_rewards[3] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace05 { get { Rewards_EnsureSizeForIndex(4); return m_rewards[4]; } set { Rewards_EnsureSizeForIndex(4); m_rewards[4] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace06 { get { Rewards_EnsureSizeForIndex(5); return m_rewards[5]; } set { Rewards_EnsureSizeForIndex(5); m_rewards[5] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace07 { get { Rewards_EnsureSizeForIndex(6); return m_rewards[6]; } set { Rewards_EnsureSizeForIndex(6); m_rewards[6] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace08 { get { Rewards_EnsureSizeForIndex(7); return m_rewards[7]; } set { Rewards_EnsureSizeForIndex(7); m_rewards[7] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace09 { get { Rewards_EnsureSizeForIndex(8); return m_rewards[8]; } set { Rewards_EnsureSizeForIndex(8); m_rewards[8] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace10 { get { Rewards_EnsureSizeForIndex(9); return m_rewards[9]; } set { Rewards_EnsureSizeForIndex(9); m_rewards[9] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace11 { get { Rewards_EnsureSizeForIndex(10); return m_rewards[10]; } set { Rewards_EnsureSizeForIndex(10); m_rewards[10] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace12 { get { Rewards_EnsureSizeForIndex(11); return m_rewards[11]; } set { Rewards_EnsureSizeForIndex(11); m_rewards[11] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace13 { get { Rewards_EnsureSizeForIndex(12); return m_rewards[12]; } set { Rewards_EnsureSizeForIndex(12); m_rewards[12] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace14 { get { Rewards_EnsureSizeForIndex(13); return m_rewards[13]; } set { Rewards_EnsureSizeForIndex(13); m_rewards[13] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace15 { get { Rewards_EnsureSizeForIndex(14); return m_rewards[14]; } set { Rewards_EnsureSizeForIndex(14); m_rewards[14] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace16 { get { Rewards_EnsureSizeForIndex(15); return m_rewards[15]; } set { Rewards_EnsureSizeForIndex(15); m_rewards[15] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace17 { get { Rewards_EnsureSizeForIndex(16); return m_rewards[16]; } set { Rewards_EnsureSizeForIndex(16); m_rewards[16] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace18 { get { Rewards_EnsureSizeForIndex(17); return m_rewards[17]; } set { Rewards_EnsureSizeForIndex(17); m_rewards[17] = value; } }

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace19 { get { Rewards_EnsureSizeForIndex(18); return m_rewards[18]; } set { Rewards_EnsureSizeForIndex(18); m_rewards[18] = value; } }

        /// <summary>
        /// The last inspector slot is index 19; a loaded list may be longer, but entries past 19
        /// have no property.
        /// </summary>
        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(LeaguesRewardsDataProvider))]
        [JsonIgnore]
        public int RewardPlace20 { get { Rewards_EnsureSizeForIndex(19); return m_rewards[19]; } set { Rewards_EnsureSizeForIndex(19); m_rewards[19] = value; } }

        /// <summary>
        /// Ensure list size.
        /// </summary>
        void Rewards_EnsureSizeForIndex(int index)
        {
            // An empty list first gets a zero so the loop has a last element to copy. Padding
            // repeats the final value; e.g. [5, 7] padded for index 3 becomes [5, 7, 7, 7], so
            // missing places inherit the last reward rather than zero.
            if (m_rewards.Count == 0) m_rewards.Add(0);
            while (m_rewards.Count <= index) m_rewards.Add(m_rewards[m_rewards.Count - 1]);
        }
        #endregion

        /// <summary>
        /// Calculates reward for current place. Returns -1 if there any errors
        /// </summary>
        /// <param name="place">Place. 1 -- Champion, 2 -- Second and so on</param>
        /// <param name="totalParticipants">Total Participants in Event/current league</param>
        /// <returns>Leagues Reward DataInt</returns>
        public int GetRewardIdForPlace(int place, int totalParticipants)
        {
            // Converts the 1-based place to 0-based; zero or a negative place is left unchanged,
            // so places 0 and 1 both lead to index 0.
            if (place > 0)
                place--;
            // A lone participant in first place takes slot 0 directly, before any scaling.
            if (place == 0 && totalParticipants == 1)
                return m_rewards[0];          // Winner reward

            // Returning here stops the scaling below from working with zero participants.
            if (totalParticipants == 0) // Extra check, but this shouldn't be called
                return -1;

            // Only the top two thirds of participants, rounded down, are spread over the list;
            // e.g. 30 participants give 20 and 15 give 10.
            int upperBoundValueForFullArray = Mathf.FloorToInt(totalParticipants * 2.0f / 3.0f);
            // Sets how many slots one rank covers: 20 slots over a bound of 20 gives 1.0, and over
            // a bound of 10 gives 2.0. A bound below 1 (one or two participants) is treated as 1
            // so the division stays defined.
            float coeff = (1.0f * m_rewards.Count) / (upperBoundValueForFullArray < 1 ? 1.0f : upperBoundValueForFullArray);
            int index = 0;
            // A non-positive place keeps index 0. Otherwise, with coeff 2.0, 0-based place 1 gives
            // floor(2*2)-1 = 3, place 9 gives 19, and place 10 gives 21, which falls outside the
            // list.
            if (place > 0)
                index = Mathf.FloorToInt((place + 1) * coeff) - 1;

            // Index 21 from the example above is rejected here, as is -1, which arises when coeff
            // is below 0.5 or the list is empty.
            if (index < 0 || index >= m_rewards.Count)
                return -1;
            else
            {
                return m_rewards[index];
            }
        }

        /// <summary>
        /// Returns the last positive reward in the list.
        /// Returns -1 if there is none.
        /// </summary>
        /// <returns>Leagues Reward DataInt</returns>
        public int GetLastLeagueReward()
        {
            // Walks from the end so trailing zeros are skipped; e.g. [3, 8, 0, 0] returns 8.
            for (int i = m_rewards.Count - 1; i >= 0; i--)
            {
                if (m_rewards[i] > 0)
                    return m_rewards[i];
            }

            // Reached when the list is empty or holds no positive entry.
            return -1; // Must be at least one
        }
    }

    /// <summary>
    /// Binds league data to its database file; LeaguesTHLevelsData names this type as the inspector
    /// source for its league ID fields.
    /// </summary>
    internal class LeaguesDataProvider : ObjectDataProvider
    {
        public LeaguesDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/Leagues.db") { }
    }
}
