/*
 * Tracks a player's PvP star progression on top of a PvPMode object. The PvP counters pass
 * straight through to PvPMode. Reward collection state lives in its RewardsCollected bit array,
 * and stage thresholds come from the static progress tables on PhoenixGame.
 * GetUnlockedRewardsToCollect walks the progress tracks in Order, adding up stage points to find
 * stages the current star count reaches that are not yet collected. CollectReward grants a stage's
 * keys, gems, rune and chest roll, queues reward popups and sets the stage's bit.
 * AreLeaguesUnlocked uses the same walk to compute and cache the stars needed to reach the
 * configured league-unlock stage.
 */
using System;
using System.Collections.Generic;
using DalviVan;

namespace Phoenix
{
    public class PvPManager
    {
		public bool UpdateTaksPaused;
        PhoenixGame m_game;

        /// <summary>
        /// Cached star threshold for leagues; -1 means not yet computed. Any value that is not
        /// positive, including a computed total of 0, makes AreLeaguesUnlocked walk the tables
        /// again.
        /// </summary>
        int m_requiredBadgesForLeagues = -1;

        /// <summary>
        /// The counter properties forward to PvPMode with no null check, unlike the reward methods,
        /// so they need HasPvPMode() to be true.
        /// </summary>
        public int PvPPlayed
        {
            get
            {
                return PvPMode.PvPPlayed;
            }
            set
            {
                PvPMode.PvPPlayed = value;
            }
        }

        public int PvPLost
        {
            get
            {
                return PvPMode.PvPLost;
            }
            set
            {
                PvPMode.PvPLost = value;
            }
        }

        public int PvPWon
        {
            get
            {
                return PvPMode.PvPWon;
            }
            set
            {
                PvPMode.PvPWon = value;
            }
        }

        public int PvPStarCount
        {
            get
            {
                return PvPMode.PvPStarCount;
            }
            set
            {
                PvPMode.PvPStarCount = value;
            }
        }

        public List<int> LastCollectedRewards
        {
            get;
            private set;
        }

        PvPMode PvPMode;

        public PvPManager(PhoenixGame game, PvPMode pvpMode)
        {
            m_game = game;
            PvPMode = pvpMode;
        }

        public bool HasPvPMode()
        {
            return PvPMode != null;
        }

        /// <summary>
        /// Does nothing if the stage is already marked. Otherwise it grants each reward kind in
        /// turn and marks the stage at the end, so a second call with the same ID does nothing.
        /// Keys are added one item at a time: SilverKey 3 calls AddItem(1) three times and queues
        /// one popup with amount 3. Popup arguments are the amount, then a reward-type number: 1
        /// for silver, 2 for gold, 0 for gems.
        /// </summary>
        public void CollectReward(int stageID)
        {
            if (IsRewardCollected(stageID))
            {
                return;
            }

            PvPProgressStageData stageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(stageID);
            int i = 0;

            for (i = 0; i < stageData.SilverKey; ++i)
            {
                m_game.Player.AddItem(1);
            }
            if (stageData.SilverKey > 0)
            {
                m_game.CommandsManager.QueueCommandLine("g_pushPopUp pvpRewardMsg " + stageData.SilverKey + " 1");
            }

            for (i = 0; i < stageData.GoldKey; ++i)
            {
                m_game.Player.AddItem(2);
            }
            if (stageData.GoldKey > 0)
            {
                m_game.CommandsManager.QueueCommandLine("g_pushPopUp pvpRewardMsg " + stageData.GoldKey + " 2");
            }
            
            // The rune and its popup are only granted when the lookup returns a rune.
            if (stageData.RuneId > 0 && stageData.RuneId != 0)
            {
                RuneEntityData runeData = PhoenixGame.RuneEntityManager.FindDataByID(stageData.RuneId);

                if (runeData != null)
                {
                    m_game.Player.AddRune(runeData);
                    m_game.SendRuneRecivedTransaction(runeData.ID, false, "Stars", PvPStarCount);

                    m_game.CommandsManager.QueueCommandLine("g_pushPopUp youDiscovered " + runeData.ID.ToString() + " pvpRewardsRune");
                }
            }

            if (stageData.GemAmount > 0)
            {
                m_game.Player.ResourceManager.AddResource(CurrencyType.Hard1, stageData.GemAmount);
                m_game.CommandsManager.QueueCommandLine("g_pushPopUp pvpRewardMsg " + stageData.GemAmount + " 0");
            }
            
            // If the gacha roll yields no rune the stage is marked collected and the method returns
            // early, so the other rewards above are not granted again on the next call.
            if (stageData.ChestId > 0)
            {
                ChestData chestData = PhoenixGame.ChestDataManager.FindDataByID(stageData.ChestId);
                // The chest only supplies a gacha ID; the rune itself is rolled by the gacha
                // machine for this game's player.
                RuneEntityData runeData = PhoenixGame.RunesGatchaMachines.GetResultForPlayer(m_game, chestData.GatchaID);

                if (runeData == null)
                {
                    MarkRewardsCollected(stageID);
                    return;
                }

                m_game.Player.AddRune(runeData);
                
                m_game.SendRuneRecivedTransaction(runeData.ID, false, "Stars", PvPStarCount);

                m_game.CommandsManager.QueueCommandLine("g_pushPopUp youDiscovered " + runeData.ID.ToString() + " pvpRewardsChest");
            }

            MarkRewardsCollected(stageID);
        }

        /// <summary>
        /// Returns the IDs of uncollected stages whose running point total is within starsCount, in
        /// track order and then stage order. Example: stages worth 3, 5 and 4 points with
        /// starsCount 8 give totals 3 and 8, both reached, then 12, which exceeds 8 and ends the
        /// search. At most the first two IDs are returned.
        /// </summary>
        public int[] GetUnlockedRewardsToCollect(int starsCount)
        {
            List<PvPProgressData> progressDatas = new List<PvPProgressData>();
            // Index 0 of the progress table is skipped, as are entries whose ID is 0.
            for (int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; ++i)
            {
                PvPProgressData data = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
                if (data != null && data.ID != 0)
                {
                    progressDatas.Add(data);
                }
            }

            // Tracks are sorted by ascending Order so points accumulate along the progression.
            // List.Sort is not stable, so tracks with equal Order may come in either order.
            progressDatas.Sort(
                delegate (PvPProgressData first, PvPProgressData second)
                {
                    if (first.Order < second.Order)
                    {
                        return -1;
                    }
                    else if (first.Order > second.Order)
                    {
                        return 1;
                    }

                    return 0;
                }
            );

            int stagesCount = 0;
            List<int> rewardsToCollectIds = new List<int>();

            for (int j = 0; j < progressDatas.Count; ++j)
            {
                for (int i = 0; i < progressDatas[j].Stages.Count; ++i)
                {
                    // A stage ID of 0 is skipped and adds no points.
                    if (progressDatas[j].Stages[i] != 0)
                    {
                        PvPProgressStageData stageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(progressDatas[j].Stages[i]);
                        stagesCount += stageData.StagePoints;

                        if (stagesCount > starsCount)
                        {
                            return rewardsToCollectIds.ToArray();
                        }

                        // Collected stages still add their points above, so they still push the
                        // threshold up for later stages.
                        if (!IsRewardCollected(stageData.ID))
                        {
                            rewardsToCollectIds.Add(stageData.ID);
                        }
                    }
                }
            }

            return rewardsToCollectIds.ToArray();
        }

        /// <summary>
        /// Rewards are stored one bit per ID in 64-bit words. ID 70 reads word 70/64 = 1 and tests
        /// bit 70%64 = 6. With no PvPMode every reward counts as collected, so CollectReward does
        /// nothing.
        /// </summary>
        public bool IsRewardCollected(int rewardId)
        {
            if (PvPMode == null)
            {
                return true;
            }

            int typeSize = 64;

            int index = rewardId / typeSize;
            ulong value = PvPMode.RewardsCollected[index];
            int bitIndex = rewardId % typeSize;

            return ((long)value & (1L << bitIndex)) != 0;
        }

        /// <summary>
        /// Sets the same bit that IsRewardCollected tests. The word is read, ORed and written back
        /// through the indexer, so the other bits in that word keep their state.
        /// </summary>
        public void MarkRewardsCollected(int mID)
        {
            if (PvPMode == null)
            {
                return;
            }
			
			int typeSize = 64;
			int index = mID / typeSize;
			int bitIndex = mID % typeSize;

            global::SecurityCheckList<ulong> temp = PvPMode.RewardsCollected;
            temp[index] = (temp[index] | (1ul << bitIndex));
		}
			
		/// <summary>
		/// Overload that discards the required badge count.
		/// </summary>
		public bool AreLeaguesUnlocked()
        {
            int badgesToUnlockLeagues = 0;
            return AreLeaguesUnlocked(out badgesToUnlockLeagues);
        }

        /// <summary>
        /// Returns whether PvPStarCount reaches the running stage-point total up to and including
        /// the stage named by CurrentGameData.StageToUnlockLeagues, and outputs that total.
        /// Example: stages worth 3 and 5, with the second as the unlock stage, give 8, so 8 or more
        /// stars unlocks leagues. If the stage is never found, the total of all stages is output
        /// and cached but the result is false. Once a positive total is cached, later calls skip
        /// the table walk.
        /// </summary>
        public bool AreLeaguesUnlocked(out int badgesRequired)
        {
            if (m_requiredBadgesForLeagues > 0)
            {
                badgesRequired = m_requiredBadgesForLeagues;
                return PvPStarCount >= m_requiredBadgesForLeagues;
            }

            List<PvPProgressData> progressData = new List<PvPProgressData>();
            // Unlike GetUnlockedRewardsToCollect, ID-0 entries are kept here; zero stage IDs
            // are skipped.
            for (int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; ++i)
            {
                PvPProgressData data = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);
                if (data != null)
                {
                    progressData.Add(data);
                }
            }
            progressData.Sort(
                delegate (PvPProgressData first, PvPProgressData second)
                {
                    if (first.Order < second.Order)
                    {
                        return -1;
                    }
                    else if (first.Order > second.Order)
                    {
                        return 1;
                    }

                    return 0;
                }
            );

            int requiredBadges = 0;

            for (int i = 0; i < progressData.Count; ++i)
            {
                for (int j = 0; j < progressData[i].Stages.Count; ++j)
                {
                    if (progressData[i].Stages[j] == 0)
                    {
                        continue;
                    }

                    PvPProgressStageData stageData = PhoenixGame.PvPProgressStageDataManager.FindDataByID(progressData[i].Stages[j]);
                    requiredBadges += stageData.StagePoints;

                    if (stageData.ID == PhoenixGame.CurrentGameData.StageToUnlockLeagues)
                    {
                        badgesRequired = requiredBadges;
                        m_requiredBadgesForLeagues = badgesRequired;
                        return requiredBadges <= PvPStarCount;
                    }
                }
            }
            
            badgesRequired = requiredBadges;
            m_requiredBadgesForLeagues = badgesRequired;

            return false;
        }
    }
}
