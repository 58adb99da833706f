/*
 * Tracks a player's solo-mode progress in the shared SoloMode object. Mission completion, task
 * completion and collected mission rewards are single bits in ulong lists, 64 IDs per entry. Star
 * scores are 2-bit fields, 32 missions per ulong. Collected chests are a bool list. The
 * constructor builds the active task list through UpdateTasks. ProceedTasks is a throttled poll
 * that ticks each active task's requirement behavior tree, marks satisfied tasks finished, queues
 * their rewards and rebuilds the list. The static m_initialTasksSearch flag decides whether newly
 * found tasks are also persisted into SoloMode.CurrentTask.
 */
using System.Collections.Generic;
using DalviVan;
using DalviVan.BehaviorTree;
using static DalviVan.GameFramework.GameBase;
namespace Phoenix
{
    public class SoloManager
    {
        /// <summary>
        /// Static, so it is shared by every instance. While true, FindTaskInBranch also persists
        /// each newly found task into SoloMode.CurrentTask. The constructor may set it false for
        /// its own search and always sets it back to true.
        /// </summary>
        private static bool m_initialTasksSearch = true;

        /// <summary>
        /// When set, RevalidateTasks and ProceedTasks return at once. UpdateTasks still runs its
        /// branch search and sort.
        /// </summary>
        public bool UpdateTaksPaused;
        
        private PhoenixGame            m_game;
        private SoloMode               SoloMode;
        /// <summary>
        /// Countdown for ProceedTasks. It starts at 0, so the first call drops it to -1 and runs.
        /// It is then reset to 10, so the work runs on every tenth call after that.
        /// </summary>
        private int m_refreshCounter;
        /// <summary>
        /// In-memory list of active task IDs. After UpdateTasks it is ordered by descending
        /// Priority.
        /// </summary>
        private List<int> m_currentTasks = new List<int>();
        /// <summary>
        /// Returns the list instance itself, so callers that change it change the manager's state.
        /// </summary>
        public List<int> CurrentTasks 
        {
            get
            {
                return m_currentTasks;
            }
        }
        private int m_maxChests = 5;

        public SoloManager(PhoenixGame game, SoloMode soloMode)
        {
            m_game   = game;
            this.SoloMode = soloMode;
            
            m_currentTasks.Clear();
            if(soloMode != null)
            {
                // SoloMode.CurrentTask holds -1 once a manager has been built for it. If the
                // marker is absent, the first search persists the tasks it finds. If it is
                // present, the persisted list is left untouched during this search.
                m_initialTasksSearch = !this.SoloMode.CurrentTask.Contains(-1);
                
                UpdateTasks();

                if (!this.SoloMode.CurrentTask.Contains(-1))
                {
                    // Adds the marker so later constructions with the same SoloMode skip
                    // persisting during their first search.
                    this.SoloMode.CurrentTask.Add(-1);
                }
               
                // Restores the static flag so tasks found by later UpdateTasks calls are
                // persisted.
                m_initialTasksSearch = true;
            }
        }

        public bool WasMissionFinished(int mID)
        {
            // Returns false without state or for an unknown mission ID. Otherwise it reads bit mID
            // % 64 of entry mID / 64. For example, mission 70 is bit 6 of entry 1. The list must
            // already be long enough; it is not grown here.
            if (this.SoloMode == null) return false;
            if (PhoenixGame.SoloMapsManager.FindDataByID(mID) == null) return false;

            int bitsInOne = 64;

            int index = mID / bitsInOne;
            ulong value = this.SoloMode.MissionProgress[index];     
            int bitPosition = mID % bitsInOne;

            return ((value & (1UL << bitPosition)) != 0);
        }

        public bool IsMissionAvailable(SoloMapData smd)
        {
            // A mission is available once its ParentMission is finished. If the parent ID is not
            // in SoloMapsManager, WasMissionFinished returns false, so the mission is never
            // available.
            if (smd == null) return false;
            return WasMissionFinished(smd.ParentMission);
        }

        public int GetFinishedMissionsCount()
        {
            int counter = 0;

            // Walks every map entry by index and counts those whose finished bit is set.
            for (int i = 0; i < PhoenixGame.SoloMapsManager.ItemsCount; ++i)
            {
                SoloMapData smd = PhoenixGame.SoloMapsManager.GetDataByIndex(i);
                if (WasMissionFinished(smd.ID))
                {
                    ++counter;
                }
            }

            return counter;
        }

        public bool IsPvpEnabled()
        {
            // PvP unlocks through the task ID that the game data names. The static overload does
            // the same check for any PlayerData's SoloMode.
            return WasTaskFinished(PhoenixGame.CurrentGameData.TaskToUnlockPVP);
        }

        public static bool IsPvpEnabled(PlayerData playerData)
        {
            return WasTaskFinished(playerData.SoloMode, PhoenixGame.CurrentGameData.TaskToUnlockPVP);
        }

        public bool IsAdventureEnabled()
        {
            return WasMissionFinished(PhoenixGame.CurrentGameData.MissionToUnlockAdventure);
        }

        public bool WasTaskFinished(int taskId)
        {
            return WasTaskFinished(this.SoloMode, taskId);
        }

        public static bool WasTaskFinished(SoloMode soloMode, int taskId)
        {
            // Returns false for a null SoloMode or an unknown task ID. It uses the same
            // 64-bits-per-entry layout as missions, here on TaskProgress.
            if (soloMode == null) return false;
            if (PhoenixGame.SoloTaskManager.FindDataByID(taskId) == null) return false;

            int bitsInOne = 64;

            int index = taskId / bitsInOne;
            ulong value = soloMode.TaskProgress[index];
            int bitPosition = taskId % bitsInOne;

            return ((value & (1UL << bitPosition)) != 0);
        }

        public void FindTaskInBranch(int taskID)
        {
            // Depth-first search for the unfinished tasks closest to a root. Children are tasks
            // whose ParentMission equals taskID and that are not their own parent. If taskID is
            // finished, the search recurses into each child and drops taskID from the list. If it
            // is unfinished, taskID itself becomes active and its children are not explored.
            // Example: root 1 finished, child 2 unfinished, grandchild 3 gives 2 as active; 3 is
            // not added.
            bool hasSubtask = false;
            for (int i = 0; i < PhoenixGame.SoloTaskManager.ItemsCount; ++i)
            {
                SoloTaskData std = PhoenixGame.SoloTaskManager.GetDataByIndex(i);
                if (std.ParentMission == taskID && std.ID != std.ParentMission)
                {
                    hasSubtask = true;
                    if(WasTaskFinished(taskID))
                    {
                        FindTaskInBranch(std.ID);
                        if (CurrentTasks.Contains(taskID))
                        {
                            CurrentTasks.Remove(taskID);
                        }
                    }
                    else
                    {
                        if(!CurrentTasks.Contains(taskID))
                        {
                            CurrentTasks.Add(taskID);
                            // Persists only while the static flag is true, and never adds a
                            // duplicate.
                            if(m_initialTasksSearch && !this.SoloMode.CurrentTask.Contains(taskID))
                            {
                                this.SoloMode.CurrentTask.Add(taskID);
                            }
                        }
                    }
                }
            }

            if(!hasSubtask)
            {
                if(!CurrentTasks.Contains(taskID) && !WasTaskFinished(taskID))
                {
                    CurrentTasks.Add(taskID);
                    if(m_initialTasksSearch && !this.SoloMode.CurrentTask.Contains(taskID))
                    {
                        this.SoloMode.CurrentTask.Add(taskID);
                    }
                }
            }
        }

        public void UpdateTasks()
        {
            // Returns early when no task data exists. Otherwise it prunes first, so finished or
            // unknown entries do not survive the rebuild.
            if (PhoenixGame.SoloTaskManager.ItemsCount < 1) return;

            RevalidateTasks();

            for(int i = 0; i < PhoenixGame.SoloTaskManager.ItemsCount; ++i)
            {
                SoloTaskData std = PhoenixGame.SoloTaskManager.GetDataByIndex(i);
                // A task whose ParentMission equals its own ID is treated as a root of a branch.
                if(std.ID == std.ParentMission)
                {
                    FindTaskInBranch(std.ID);
                }
            }

            SortTasksByPriority();
        }

        void SortTasksByPriority()
        {
            // Builds a sorted copy after the original entries, then removes the originals. Each
            // task is inserted before the first copied task with strictly lower Priority, so equal
            // priorities keep their original order. Tasks with no data are dropped. Example with
            // priorities in brackets: [7(1), 3(4), 9(2)] sorts to [3, 9, 7].
            int startCount = CurrentTasks.Count;
            for (int i = 0; i < startCount; ++i)
            {
                int taskId = CurrentTasks[i];
                SoloTaskData taskData = PhoenixGame.SoloTaskManager.FindDataByID(taskId);
                if (taskData != null)
                {
                    bool foundPlace = false;
                    for (int j = startCount; j < CurrentTasks.Count; ++j)
                    {
                        var sortedTaskId = CurrentTasks[j];
                        SoloTaskData sortedTaskData = PhoenixGame.SoloTaskManager.FindDataByID(sortedTaskId);
                        if (sortedTaskData != null && sortedTaskData.Priority < taskData.Priority)
                        {
                            CurrentTasks.Insert(j, taskId);
                            foundPlace = true;
                            break;
                        }
                    }
                    if (!foundPlace)
                        CurrentTasks.Add(taskId);
                }
            }
            CurrentTasks.RemoveRange(0, startCount);
        }

        void RevalidateTasks()
        {
            // Skipped while paused, so finished tasks stay in both lists until the pause ends.
            if(UpdateTaksPaused)
            {
                return;
            }
            for(int i = 0; i < CurrentTasks.Count; ++i)
            {
                int taskID = CurrentTasks[i];
                if (PhoenixGame.SoloTaskManager.FindDataByID(taskID) == null || WasTaskFinished(taskID))
                {
                    // Removes the entry from both the in-memory and the persisted list. The
                    // decrement stops the loop from skipping the element that shifts into slot i.
                    CurrentTasks.RemoveAt(i);
                    --i;
                    if(this.SoloMode.CurrentTask.Contains(taskID))
                    {
                        this.SoloMode.CurrentTask.Remove(taskID);
                    }
                }
            }
        }

        // Triggers solo battle

        public bool StartMission(int mID)
        {
            // The checks run in this order: the mission must exist, it must not be finished
            // already (replays are refused), and its parent mission must be finished.
            SoloMapData smd = PhoenixGame.SoloMapsManager.FindDataByID(mID);
            if (smd == null)
            {
                PhoenixLog.LogError("Mission with id=" + mID + " does not exist!");
                return false;
            }

            if (WasMissionFinished(mID))
            {
                PhoenixLog.Log("That mission was finished before!");
                return false;
            }

            if (!IsMissionAvailable(smd))
            {
                PhoenixLog.LogError("You cannot play that mission now.");
                return false;
            }

            // Records the mission first, then queues three command lines to run in this order.
            m_game.CurrentSoloMission = mID;

            m_game.CommandsManager.QueueCommandLine("g_switchMode preload", null);
            m_game.CommandsManager.QueueCommandLine("g_loadBattle", null);
            m_game.CommandsManager.QueueCommandLine("g_popAllPopUps", null);

            return true;
        }

        private bool CheckMissionRequirements(SoloMapData smd)
        {
            // A mission with no requirement tree path passes.
            if (smd.RequirementBehaviorTreePath == null)
            {
                PhoenixLog.LogWarning("RequirementBehaviorTreePath not set, mission requierements passed with success.");
                return true;
            }

            // A tree missing from the cache fails the check. Otherwise the tree is ticked once
            // with a new, empty context. Only BehaviorStatus.Success passes; any other status
            // fails.
            BehaviorTree bt = m_game.GetBehaviorTreeFromCache(smd.RequirementBehaviorTreePath, false);
            if (bt == null)
            {
                PhoenixLog.LogWarning("RequirementBehaviorTree is null");
                return false;
            }

            BehaviorContext bc = new BehaviorContext();

            return bt.Tick(bc) == BehaviorStatus.Success;
        }

        private bool CheckTaskRequirements(SoloTaskData std)
        {
            // Same scheme as missions. ProceedTasks completes a task with no requirement path at
            // its first poll.
            if (std.RequirementBehaviorTreePath == null)
            {
                PhoenixLog.LogWarning("RequirementBehaviorTreePath not set, mission requierements passed with success.");
                return true;
            }

            BehaviorTree bt = m_game.GetBehaviorTreeFromCache(std.RequirementBehaviorTreePath, false);
            if (bt == null)
            {
                // A tree not yet in the cache fails the check for this poll only. ProceedTasks
                // asks again on a later poll.
                PhoenixLog.Log("RequirementBehaviorTree is null - requesting");
                return false;
            }

            BehaviorContext bc = new BehaviorContext();

            return bt.Tick(bc) == BehaviorStatus.Success;
        }

        public bool RegisterMissionFinished(int mID, int starScore)
        {
            if (PhoenixGame.SoloMapsManager.FindDataByID(mID) == null)
            {
                PhoenixLog.LogError("Mission with id=" + mID + " does not exist!");
                return false;
            }

            // Neither step checks for an earlier completion. Star bits are only ORed in, so a
            // stored score never drops. For example, a score of 1 followed by a score of 2 is
            // stored as 3.
            MarkMissionAsFinished(mID);
            MarkMissionScore(mID, starScore);

            m_game.CurrentSoloMission = -1;

            return true;
        }

        public void RegisterTaskFinished(SoloTaskData std)
        {
            if (std == null) return;
            if (this.SoloMode == null) return;

            int bitsInOne = 64;

            int index = std.ID / bitsInOne;
            int bitPosition = std.ID % bitsInOne;
            // Sets the task's finished bit. The active task lists are not touched here; they are
            // pruned later by RevalidateTasks.
            this.SoloMode.TaskProgress[index] |= (1UL << bitPosition);

            Analytics.SendEvent("taskCompleted", Analytics.CreateData()
                .AddParam("taskType", std.MissionType.ToString())
                .AddParam("taskName", std.Name)
            );
        }

        public void ProceedTasks()
        {
            // The paused and null checks run before the countdown, so paused calls do not use up
            // the throttle.
            if (UpdateTaksPaused || this.SoloMode == null) return;
            m_refreshCounter--;
            if (m_refreshCounter > 0)
            {
                return;
            }
            m_refreshCounter = 10;
            
            bool tasksRevalidated = false;
            for(int i = 0; i < CurrentTasks.Count; i++)
            {
                int taskID = CurrentTasks[i];
                SoloTaskData std = PhoenixGame.SoloTaskManager.FindDataByID(taskID);
                // Unknown or finished entries are removed from both lists. The loop then stops, so
                // any remaining tasks wait for a later poll.
                if (std == null || WasTaskFinished(taskID))
                {
                    CurrentTasks.Remove(taskID);
                    this.SoloMode.CurrentTask.Remove(taskID);
                    break;
                }
                else if(std != null && CheckTaskRequirements(std))
                {
                    // Marks the task finished, raises the completion event and queues one reward
                    // entry. The task stays in CurrentTasks until UpdateTasks prunes it below.
                    RegisterTaskFinished(std);
                    m_game.InvokeSoloTaskCompleted(std.ID);
                    
                    // CollectTaskReward pays out only for IDs in this queue.
                    this.SoloMode.TaskRewardsQueue.Add(std.ID);

                    tasksRevalidated = true;
                }
            }

            if(tasksRevalidated)
            {
                // Rebuilds the list, then announces its last two entries. After the descending
                // sort these have the lowest priority: the last entry is passed with false and the
                // one before it with true.
                UpdateTasks();
                if (CurrentTasks.Count > 0)
                {
                    m_game.InvokeNewSoloTask(CurrentTasks[CurrentTasks.Count - 1], false);
                }
                if (CurrentTasks.Count > 1)
                {
                    m_game.InvokeNewSoloTask(CurrentTasks[CurrentTasks.Count - 2], true);
                }
            }
        }

        // Passed battle reward

        public bool CollectMissionReward(int mID)
        {
            // Without a SoloMode, IsMissionRewardsCollected reports true, so collection is
            // refused.
            if (IsMissionRewardsCollected(mID))
            {
                PhoenixLog.LogError("Reward for mission could not be collected.");
                return false;
            }

            SoloMapData smd = PhoenixGame.SoloMapsManager.FindDataByID(mID);
            if (smd == null)
            {
                PhoenixLog.LogError("Mission with id=" + mID + " does not exist!");
                return false;
            }

            // Adds all four currencies before the collected bit is set.
            m_game.Player.ResourceManager.AddResource(CurrencyType.Soft1, smd.SoftReward1, TransactionType.MissionReward, true);
            m_game.Player.ResourceManager.AddResource(CurrencyType.Soft2, smd.SoftReward2, TransactionType.MissionReward, true);
            m_game.Player.ResourceManager.AddResource(CurrencyType.Soft3, smd.SoftReward3, TransactionType.MissionReward, true);
            m_game.Player.ResourceManager.AddResource(CurrencyType.Hard1, smd.HardReward1, TransactionType.MissionReward, true);

            m_game.CurrentSoloMission = -1;

            MarkMissionRewardsCollected(mID);
            
            return true;
        }

        public bool CollectTaskReward(int mID)
        {
            // The ID must be in TaskRewardsQueue, where ProceedTasks puts it on completion.
            if (!this.SoloMode.TaskRewardsQueue.Contains(mID))
            {
                PhoenixLog.LogError("Reward for task could not be collected.");
                return false;
            }

            SoloTaskData std = PhoenixGame.SoloTaskManager.FindDataByID(mID);
            if (std == null)
            {
                PhoenixLog.LogError("Task with id=" + mID + " does not exist!");
                return false;
            }

            m_game.Player.ResourceManager.AddResource(CurrencyType.Soft1, std.SoftReward1, TransactionType.TaskReward, true);
            m_game.Player.ResourceManager.AddResource(CurrencyType.Soft2, std.SoftReward2, TransactionType.TaskReward, true);
            m_game.Player.ResourceManager.AddResource(CurrencyType.Soft3, std.SoftReward3, TransactionType.TaskReward, true);
            m_game.Player.ResourceManager.AddResource(CurrencyType.Hard1, std.HardReward1, TransactionType.TaskReward, true);

            // Removes one queued occurrence. An ID queued twice can therefore be collected twice.
            this.SoloMode.TaskRewardsQueue.Remove(mID);

            return true;
        }

        private void MarkMissionRewardsCollected(int mID)
        {
            // Sets bit mID % 64 of entry mID / 64 in RewardsCollected. The list is not grown here.
            if (this.SoloMode == null) return;
            int bitsInOne = 64;

            int index = mID / bitsInOne;
            int bitPosition = mID % bitsInOne;

            this.SoloMode.RewardsCollected[index] |= (1UL << bitPosition);
        }

        public bool IsMissionRewardsCollected(int mID)
        {
            // Returns true without state, so callers treat the reward as already taken.
            if (this.SoloMode == null) return true;

            int bitsInOne = 64;

            int index = mID / bitsInOne;
            ulong value = this.SoloMode.RewardsCollected[index];
            int bitPosition = mID % bitsInOne;

            return ((value & (1UL << bitPosition)) != 0);
        }

        private void MarkMissionAsFinished(int mID)
        {
            // Sets the finished bit in MissionProgress, using the same layout WasMissionFinished
            // reads. The list is not grown here.
            if (this.SoloMode == null) return;

            int bitsInOne = 64;

            int index = mID / bitsInOne;
            int bitPosition = mID % bitsInOne;

            this.SoloMode.MissionProgress[index] |= (1UL << bitPosition);
        }

        public void MarkMissionScore(int mID, int starScore)
        {
            if (this.SoloMode == null) return;
            // Each ulong holds 32 missions at two bits each. Bit 2p adds 1 star and bit 2p+1 adds
            // 2 stars. Example: mission 35 is in entry 1 with p = 3, which uses bits 6 and 7.
            int bitsInOne = 32;

            int index = mID / bitsInOne;

            int bitPosition = mID % bitsInOne;

            // Pads StarsCollected with zeros up to the needed entry.
            for (int i = this.SoloMode.StarsCollected.Count; i < index + 1; ++i)
            {
                this.SoloMode.StarsCollected.Add(0);
            }

            // Only the two lowest bits of starScore are kept, so a stored score is at most 3.
            if ((starScore & 1) != 0)
                this.SoloMode.StarsCollected[index] |= (1UL << (bitPosition * 2));
            if ((starScore & 2) != 0)
                this.SoloMode.StarsCollected[index] |= (1UL << (bitPosition * 2 + 1));
        }

        public int GetMissionScore(int mID)
        {
            if (this.SoloMode == null) return 0;

            int lowBitStars = 0;
            int highBitStars = 0;

            int bitsInOne = 32;

            int index = mID / bitsInOne;
            int bitPosition = mID % bitsInOne;
            // Entries beyond the list mean no score has been recorded, so 0 is returned.
            if (index >= this.SoloMode.StarsCollected.Count)
            {
                return 0;
            }
            ulong value = this.SoloMode.StarsCollected[index];

            // The two bits are read back as 1 and 2, giving a score from 0 to 3.
            lowBitStars = (((value & (1UL << (bitPosition * 2))) != 0) ? 1 : 0);
            highBitStars = (((value & (1UL << ((bitPosition * 2) + 1))) != 0) ? 2 : 0);

            return lowBitStars + highBitStars;
        }

        public bool IsChestCollected(int chapter, int chestID)
        {
            if (this.SoloMode == null) return false;
            // Accepts chest IDs from 0 up to and including m_maxChests.
            if (chapter < 0 || chestID < 0 || chestID > m_maxChests) return false;

            // Each chapter starts five slots after the previous one. Example: chapter 2, chest 3
            // is slot 13. Slots past the end of the list read as not collected.
            int slot = chapter * 5 + chestID;
            if (slot >= this.SoloMode.ChestsCollected.Count) return false;
            return this.SoloMode.ChestsCollected[slot];
        }

        public bool MarkChestCollected(int chapter, int chestID)
        {
            if (this.SoloMode == null) return false;
            if (chapter < 0 || chestID < 0 || chestID > m_maxChests) return false;

            int slot = chapter * 5 + chestID;

            // Pads ChestsCollected with false up to the slot.
            for (int i = this.SoloMode.ChestsCollected.Count; i < slot + 1; ++i)
            {
                this.SoloMode.ChestsCollected.Add(false);
            }

            this.SoloMode.ChestsCollected[slot] = true;

            return true;
        }

        public bool CollectChest(int chapter, int chestID)
        {
            // Returns false if the star threshold is not met or the chest is already collected.
            // Otherwise it marks the chest.
            if (!IsChestAvailable(chapter, chestID))
            {
                return false;
            }

            if (IsChestCollected(chapter, chestID))
            {
                return false;
            }

            return MarkChestCollected(chapter, chestID);
        }

        public bool IsChestAvailable(int chapter, int chestID)
        {
            if (this.SoloMode == null) return false;
            if (chapter < 0 || chestID < 0 || chestID > m_maxChests) return false;

            SoloChapterData scd = PhoenixGame.SoloChapterManager.FindDataByID(chapter);

            if (scd == null) return false;

            // The chest becomes available once the chapter's earned stars reach the chapter data's
            // threshold for that chest.
            return CalculateStarsForChapter(chapter) >= scd.GetStarsForChest(chestID);
        }

        public bool IsAnyChestToCollectFromChapter(int chapterId)
        {
            // Checks chest IDs 1 through m_maxChests.
            for (int i = 1; i <= m_maxChests; ++i)
            {
                if (IsChestAvailable(chapterId, i) && !IsChestCollected(chapterId, i))
                {
                    return true;
                }
            }
            return false;
        }
        public void RevalidateTaskProgress()
        {

        }

        // Store in solo mode
        int GetMissionLootRecordIndex(int soloMissionId)
        {
            // Returns -1 without state or when no record matches. The loop does not stop at a
            // match, so if several records share the ID, the last one wins.
            if (this.SoloMode == null) return -1;

            int indexToUse = -1;
            for (int i = 0; i < this.SoloMode.MissionLootData.Count; ++i)
            {
                if (this.SoloMode.MissionLootData[i].SoloMissionId == soloMissionId)
                {
                    indexToUse = i;
                }
            }

            return indexToUse;
        }
        public void SaveMissionLoot(int soloMissionId, int res1, int res2)
        {
            if (this.SoloMode == null) return;
            // Overwrites the record's values instead of adding to them, and creates a record if
            // none exists.
            int indexToUse = GetMissionLootRecordIndex(soloMissionId);
            if (indexToUse == -1)
            {
                MissionLoot newRecord = new MissionLoot();

                newRecord.SoloMissionId = soloMissionId;

                newRecord.Resource1 = res1;
                newRecord.Resource2 = res2;

                this.SoloMode.MissionLootData.Add(newRecord);
            }
            else
            {
                this.SoloMode.MissionLootData[indexToUse].Resource1 = res1;
                this.SoloMode.MissionLootData[indexToUse].Resource2 = res2;
            }
        }

        public void GetMissionLoot(int soloMissionId, out int res1, out int res2)
        {
            // Both outputs stay 0 when there is no record, including when there is no SoloMode.
            res1 = 0;
            res2 = 0;

            int indexToGet = GetMissionLootRecordIndex(soloMissionId);
            if (indexToGet == -1)
            {
                return;
            }

            res1 = this.SoloMode.MissionLootData[indexToGet].Resource1;
            res2 = this.SoloMode.MissionLootData[indexToGet].Resource2;
        }

        public int CalculateStarsForChapter(int chapter)
        {
            int starsCounter = 0;
            SoloChapterData scd = PhoenixGame.SoloChapterManager.FindDataByID(chapter);
            if (scd == null)
            {
                return 0;
            }
            // Adds GetMissionScore for every map whose Chapter matches. An unknown chapter gives
            // 0.
            for (int i = 0; i < PhoenixGame.SoloMapsManager.ItemsCount; ++i)
            {
                SoloMapData smd = PhoenixGame.SoloMapsManager.GetDataByIndex(i);

                if (smd.Chapter == scd.ID)
                {
                    starsCounter += GetMissionScore(smd.ID);
                }
            }
            return starsCounter;
        }

        public int MaxStarsForChapter(int chapter)
        {
            int starsCounter = 0;
            SoloChapterData scd = PhoenixGame.SoloChapterManager.FindDataByID(chapter);
            if (scd == null)
            {
                return 0;
            }
            for (int i = 0; i < PhoenixGame.SoloMapsManager.ItemsCount; ++i)
            {
                if (PhoenixGame.SoloMapsManager.GetDataByIndex(i).Chapter == scd.ID)
                {
                    // Counts 3 per map, the highest 2-bit score. Example: a chapter with 4 maps
                    // gives 12.
                    starsCounter += 3;
                }
            }
            return starsCounter;
        }

        public bool IsChapterUnlocked(int chapter)
        {
            SoloChapterData scd = PhoenixGame.SoloChapterManager.FindDataByID(chapter);
            if (scd == null)
            {
                PhoenixLog.Log("Chapter " + chapter + " doesn't exists");
                return false;
            }
            // A chapter is unlocked when its starting mission is available, meaning that mission's
            // parent is finished.
            return IsMissionAvailable(PhoenixGame.SoloMapsManager.FindDataByID(scd.StartingMission));
        }
    }
}
