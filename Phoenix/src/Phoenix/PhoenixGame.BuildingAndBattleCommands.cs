/*
 * Console command handlers for the game: warm-up before a battle, replay playback and upload, PvP
 * revenge requests, placing, selecting, moving and rotating buildings in edit mode, the stash,
 * unit and spell deployment in battle, and buying and building. Each handler reads string tokens
 * from ConsoleCommandArgs.Args, with parameters starting at index 1. A failed check sets Result to
 * false and returns, usually after a log line; on success Result is either left as it was or taken
 * from a helper's bool. Many handlers only run in some values of m_globalGameState (EditMode,
 * AttackMode or ReplayMode). Some handlers queue more command lines through CommandsManager in a
 * fixed order instead of doing the work directly. Moving and rotating share one map-update
 * sequence: take actors out of StaticActors, clear their old cells, reposition them, add them back
 * and write their new cells, all inside a Begin/EndUpdateCellData bracket.
 */
using UnityEngine;
using System.Collections.Generic;

using DalviVan;
using DalviVan.GameFramework;
using DalviVan.NavMesh;

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {
        #region Console Commands

        /// <summary>
        /// Stops the warm-up phase and then raises the warm-up-stopped event. It only runs while
        /// the battle manager is in the WarmUp state.
        /// </summary>
        void ExecuteCommand_WarmUpStop(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // The null test comes first, so the short-circuit || never reads BattleState on a
            // missing manager.
            if (BattleManager == null || BattleManager.BattleState != BattleManager.State.WarmUp)
            {
                PhoenixLog.Log("Warm up next enemy failed: Battle manager in wrong state\nCall g_warmUpStart first!");
                commandArgs.Result = false;
                return;
            }

            BattleManager.StopWarmUp();

            InvokeWarmUpStopped();
        }

        void ExecuteCommand_WarmUpNextEnemy(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // Switching enemy requires a battle not started (None), not WarmUp, even though the
            // message points to g_warmUpStart.
            if (BattleManager == null || BattleManager.BattleState != BattleManager.State.None)
            {
                PhoenixLog.Log("Warm up next enemy failed: Battle manager in wrong state\nCall g_warmUpStart first!");
                commandArgs.Result = false;
                return;
            }

            // The switch costs Soft1 currency equal to GetPvpNextPlayerCost. The test is strict,
            // so an exact balance is enough: holding 100 against a cost of 100 passes.
            if (Player.ResourceManager.GetResource(CurrencyType.Soft1) < Player.GetPvpNextPlayerCost())
            {
                PhoenixLog.Log("Not enough resources to switch enemy!");
                commandArgs.Result = false;
                return;
            }

            WarmUpNextEnemy();
        }

        /// <summary>
        /// Ends warm-up and, in PvP, tells the server the battle has started. A missing manager and
        /// a wrong state are checked separately so that each logs its own message.
        /// </summary>
        void ExecuteCommand_WarmUpFinish(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (BattleManager == null)
            {
                PhoenixLog.Log("Warm up finish failed: Battle manager is NULL!");
                commandArgs.Result = false;
                return;
            }

            if (BattleManager.BattleState != BattleManager.State.WarmUp)
            {
                PhoenixLog.Log("Warm up finish failed: Battle manager in wrong state\nCall g_warmUpStart first!");
                commandArgs.Result = false;
                return;
            }

            WarmUpFinish();

            // The start message carries the enemy's server ID, the manager's RevengeBattleId (set
            // by ExecuteCommand_PvPBattleOpponent for a revenge battle), both town hall levels
            // cast to uint, and whether the enemy is a ghost.
            if (BattleManager.InPvp)
            {
                SendStartBattle(
                    EnemyPlayer.ServerID,
                    BattleManager.RevengeBattleId,
                    (uint)Player.GetTownHallLevel(),
                    (uint)EnemyPlayer.GetTownHallLevel(),
                    EnemyPlayer.IsGhost);
            }

            // Both solo-mission selections are reset to 0 whether or not the battle is PvP.
            Player.CurrentSoloMissionRune = 0;
            Player.CurrentSoloMissionItem = 0;
        }

        /// <summary>
        /// Puts a unit entity into one wave slot of a bunker. Parameters are the building's unique
        /// ID, the slot index and the new entity ID. Outside edit mode it fails without logging.
        /// </summary>
        void ExecuteCommand_SetBunkerUnit(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (m_globalGameState != GameState.EditMode)
            {
                commandArgs.Result = false;
                return;
            }

            int buildingId = -1;
            // The building ID and the slot index must parse and must not be negative. The entity
            // ID below only has to parse.
            if (!int.TryParse(args[1], out buildingId) || buildingId < 0)
            {
                PhoenixLog.LogError("Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int slotIndex = -1;
            if (!int.TryParse(args[2], out slotIndex) || slotIndex < 0)
            {
                PhoenixLog.LogError("Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int newEntityID = -1;
            if (!int.TryParse(args[3], out newEntityID))
            {
                PhoenixLog.LogError("Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            var playerBuilding = null as PlayerMapBuilding;

            // Linear search of the player's map buildings by UniqueID. The first match wins.
            for (int i = 0; i < Player.Map.Buildings.Count; ++i)
            {
                if (Player.Map.Buildings[i].UniqueID == buildingId)
                {
                    playerBuilding = Player.Map.Buildings[i];
                    break;
                }
            }

            if (playerBuilding == null)
            {
                PhoenixLog.LogError("Cannot find bunker id: " + buildingId + "!");

                commandArgs.Result = false;
                return;
            }

            // The wave list grows with -1 entries until slotIndex is a valid index. For example,
            // with Count 2 and slotIndex 4, entries are added at 2, 3 and 4, giving Count 5, and
            // then index 4 is overwritten. When slotIndex is already below Count, nothing is
            // added.
            for (int i = playerBuilding.BunkerWaveUnits.Count; i <= slotIndex; ++i)
            {
                playerBuilding.BunkerWaveUnits.Add(-1);
            }
            
            playerBuilding.BunkerWaveUnits[slotIndex] = newEntityID;

            // The event takes the entity ID before the slot index, which is the reverse of the
            // command's parameter order.
            InvokeBunkerUnitSwitched(buildingId, newEntityID, slotIndex);
        }

        void ExecuteCommand_PlayReplay(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // Five args or more select a server replay request: builder hall level, enemy town hall
            // level, replaceDefender and an enemy name (the words left, as a name may hold spaces).
            // Fewer play the currently loaded replay.
            if (args.Length >= 5) //Hacky way to replay and to avoid error for missing array index with other commands which does not have 5 components
            {
                uint playerBuilderHallLevel = 0;

                // The Length checks always pass inside this branch, because Length is at least 5.
                // Only the parse result decides.
                if (args.Length > 1 && !uint.TryParse(args[1], out playerBuilderHallLevel))
                {
                    PhoenixLog.LogError("Error: Invalid argument for command!");

                    commandArgs.Result = false;
                    return;
                }

                uint enemyTownHallLevel = 0;

                if (args.Length > 2 && !uint.TryParse(args[2], out enemyTownHallLevel))
                {
                    PhoenixLog.LogError("Error: Invalid argument for command!");

                    commandArgs.Result = false;
                    return;
                }

                bool replaceDefender = true;

                // bool.TryParse accepts "true" or "false" in any letter case. A token such as "1"
                // fails and ends the command.
                if (args.Length > 3 && !bool.TryParse(args[3], out replaceDefender))
                {
                    PhoenixLog.LogError("Error: Invalid argument for command!");

                    commandArgs.Result = false;
                    return;
                }

                if (args.Length > 4)
                {
                    // Every word from index 4 on is joined with single spaces. The args cmd 5 7
                    // true Red Fort give the name "Red Fort". The field is set before the replay
                    // request is made.
                    m_temporaryEnemyName = string.Join(" ", args, 4, args.Length - 4);
                }

                ReplaysManager.RequestReplay(playerBuilderHallLevel, enemyTownHallLevel, replaceDefender);
            }
            else
            {
                // With fewer than five tokens, nothing is parsed and PlayReplay is called with
                // null.
                PlayReplay(null);
            }
        }

        /// <summary>
        /// Loads a replay from the file path given as the only parameter and plays it through
        /// queued commands. Any other token count fails.
        /// </summary>
        void ExecuteCommand_PlayReplayFromFile(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length != 2)
            {
                PhoenixLog.LogError("Error: Invalid argument for command!");

                commandArgs.Result = false;
                return;
            }

            // Exceptions from reading the file or decoding the bytes are caught and logged, and
            // Result is left unchanged. An empty file also does nothing.
            try
            {
                var bytes = System.IO.File.ReadAllBytes(args[1]);

                if (bytes != null && bytes.Length > 0)
                {
                    var replayCommandArgs = new ReplayCommandArgs();

                    replayCommandArgs.Replay = ReplaysManager.ReplayFromBytes(bytes);
                    // Replays loaded from a file are marked not to replace the defender.
                    replayCommandArgs.ReplaceDefender = false;

                    // The three lines run in queue order: clear the selection, hand the decoded
                    // replay to g_replayBytesLoaded as its args, then g_playReplay. Playback
                    // therefore comes after the bytes have been handed over.
                    CommandsManager.QueueCommandLine("g_clearSelection", null);
                    CommandsManager.QueueCommandLine("g_replayBytesLoaded", replayCommandArgs);
                    CommandsManager.QueueCommandLine("g_playReplay", null);
                }
            }
            catch (System.Exception exc)
            {
                PhoenixLog.LogError(exc.ToString());
            }
        }

        void ExecuteCommand_EndReplay(ConsoleCommandArgs commandArgs)
        {
            EndReplay();
        }

        /// <summary>
        /// Uploads a finished replay to the server, but only outside a solo mission. A
        /// CurrentSoloMission other than -1 returns silently.
        /// </summary>
        void ExecuteCommand_SendReplayToServer(ConsoleCommandArgs commandArgs)
        {
            if (CurrentSoloMission != -1)
            {
                return;
            }

            // The args must be the ReplayCommandArgs subtype. The as-cast gives null for any other
            // type, and that is reported as a failure.
            ReplayCommandArgs replayCommandArgs = commandArgs as ReplayCommandArgs;

            if (replayCommandArgs == null)
            {
                PhoenixLog.LogError("Error: command arguments are not ReplayCommandArgs");

                commandArgs.Result = false;
                return;
            }

            SendReplayToServer(Phoenix.ReplaysManager.SerializeToBytes(replayCommandArgs.Replay), replayCommandArgs.BattleLogId, EnemyPlayer?.ServerID ?? 0); // if no EnemyPlayer, param value doesn't metter
        }

        void ExecuteCommand_PvPRequestLogs(ConsoleCommandArgs commandArgs)
        {
            SendPvPLogRequest();
        }

        /// <summary>
        /// Starts a revenge battle. The parameter is the ID of a battle from the defense log; the
        /// attacker of that battle becomes the target.
        /// </summary>
        void ExecuteCommand_PvPBattleOpponent(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if(args.Length < 2)
            {
                PhoenixLog.LogError("Error: invalid number of arguments for RequestPvPBattle");

                commandArgs.Result = false;
                return;
            }

			ulong battleId = 0;

			if (!ulong.TryParse (args [1], out battleId))
            {
				PhoenixLog.LogError("Error: cannot parse argument for RequestPvPBattle");

				commandArgs.Result = false;
                return;
            }

            uint targetPlayerId = 0;

            // The first DefenseLog entry with a matching BattleId supplies the attacker. With no
            // match, targetPlayerId stays 0 and the request is still sent with 0.
            for (int i = 0; i < DefenseLog.Count; ++i)
            {
                if(DefenseLog[i].BattleId == battleId)
                {
                    targetPlayerId = DefenseLog[i].AttackerId;
                    break;
                }
            }

            // The player is recreated, then DettachEvents is called on the old battle manager
            // before a new one replaces it.
            ReCreatePlayer();

            if (BattleManager != null)
            {
                BattleManager.DettachEvents();
            }

            BattleManager = new BattleManager(this); // Create new battle manager

            // Setting the ID on the new manager lets ExecuteCommand_WarmUpFinish later pass it to
            // SendStartBattle.
            BattleManager.RevengeBattleId = battleId;
            

            SendPvPBattleRequest(targetPlayerId);
        }

        /// <summary>
        /// Moves one building to cell x, y in edit mode; Result comes from MoveBuilding.
        /// Convert.ToInt32 throws FormatException on non-numeric tokens instead of setting Result
        /// to false.
        /// </summary>
        void ExecuteCommand_MoveBuilding(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (m_globalGameState != GameState.EditMode)
            {
                commandArgs.Result = false;
                return;
            }

            if (args.Length > 3)
            {
                int buildingId = System.Convert.ToInt32(args[1]);
                int x = System.Convert.ToInt32(args[2]);
                int y = System.Convert.ToInt32(args[3]);

                commandArgs.Result = MoveBuilding(buildingId, x, y);
            } 
            else 
            {
                commandArgs.Result = false;
            }
        }

        /// <summary>
        /// Selects a building by its unique ID in edit mode. Parse failure is logged; Result comes
        /// from SelectBuilding.
        /// </summary>
        void ExecuteCommand_SelectBuilding(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2 || m_globalGameState != GameState.EditMode)
            {
                commandArgs.Result = false;
                return;
            }

            int buildingId = -1;
            if (!int.TryParse(args[1], out buildingId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }
            
            commandArgs.Result = SelectBuilding(buildingId);
        }

        /// <summary>
        /// Removes one building's actor from the selection. There is no edit-mode check here.
        /// Result is true only when the actor exists and Selection.Remove reports that it was
        /// removed.
        /// </summary>
        void ExecuteCommand_UnselectBuilding(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                commandArgs.Result = false;
                return;
            }

            int buildingId = System.Convert.ToInt32(args[1]);

            PhoenixActor actor = Scene.FindActorByUniqueBuildingID(buildingId);

            if (actor != null)
            {
                bool removed = Selection.Remove(actor);

                commandArgs.Result = removed;
            }
            else
            {
                commandArgs.Result = false;
            }
        }

        /// <summary>
        /// Logs the unique IDs of the selected buildings. For example, "Current selection: [12,40]"
        /// for two buildings, or "[null]" for none.
        /// </summary>
        void ExecuteCommand_DebugSelection(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            string text = "Current selection: [";

            if (Selection.Count == 0)
            {
                text += "null";
            }

            for (int i = 0; i < Selection.Count; ++i)
            {
                text += (i > 0 ? "," : "") + Selection[i].PlayerMapBuilding.UniqueID;
            }

            text += "]";

            PhoenixLog.Log(text);
        }

        // g_CheckBuildingRequirements [buildingid]
        void ExecuteCommand_CheckBuildingRequirements(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // Fails when the building ID is missing or no scene is loaded.
            if (args.Length < 2 || Scene == null)
            {
                commandArgs.Result = false;
                return;
            }

            int buildingId = System.Convert.ToInt32(args[1]);

            PhoenixActor actor = Scene.FindActorByUniqueBuildingID(buildingId);
        }

        /// <summary>
        /// Logs a building's name, grid cell and unit entity ID. When no actor has that ID, nothing
        /// is logged and Result is left unchanged.
        /// </summary>
        void ExecuteCommand_DebugBuilding(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                commandArgs.Result = false;
                return;
            }

            int buildingId = System.Convert.ToInt32(args[1]);

            PhoenixActor actor = Scene.FindActorByUniqueBuildingID(buildingId);

            if (actor != null)
            {
                float cellSize = Map.CellSize;

                // The cell comes from the world position divided by Map.CellSize, truncated by the
                // int cast. A position x of 7.5 with cell size 2 gives column 3; z gives the row.
                PhoenixLog.Log("building :: " + actor.ObjectData.Name + " [" + (int)(actor.Position.x / cellSize) + "," + (int)(actor.Position.z / cellSize) + "] :: unitID=" + actor.PlayerMapBuilding.UnitEntityID);
            }
        }

        void ExecuteCommand_ClearSelection(ConsoleCommandArgs commandArgs)
        {
            // Result is whatever Selection.Clear returns.
            commandArgs.Result = Selection.Clear();
        }

        // g_moveSelection x y {ids}
        void ExecuteCommand_MoveSelection(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // x and y are the target cell for the first listed building. IDs start at index 3, so
            // at least one ID is required.
            if (args.Length < 4 || m_globalGameState != GameState.EditMode)
            {
                commandArgs.Result = false;
                return;
            }

            int x = System.Convert.ToInt32(args[1]);
            int y = System.Convert.ToInt32(args[2]);
            List<int> ids = ParseArgsToIds(3, args);

            List<PhoenixActor> buildingActors = Scene.GetBuildingActors(ids);

            // Count is checked first so that [0] is never read on an empty list. The validation
            // gets one offset, the target minus the first building's map cell, which every
            // building in the list shares.
            if (buildingActors.Count < 1 || !ValidateMoveSelection(buildingActors, x - buildingActors[0].PlayerMapBuilding.X, y - buildingActors[0].PlayerMapBuilding.Y))
            {
                commandArgs.Result = false;
                return;
            }

            float cellSize = Map.CellSize;

            // This offset is taken from the first actor's world position in cells, not from its
            // map X and Y. For example, target x 10 with the actor at world x 12 and cell size 2
            // gives cell 6 and offset 4. Every building shifts by the same offset, so their layout
            // relative to each other is kept.
            x -= (int)(buildingActors[0].Position.x / cellSize);
            y -= (int)(buildingActors[0].Position.z / cellSize);

            // stash the selection
            for (int i = 0; i < buildingActors.Count; ++i)
            {
                Scene.StaticActors.RemoveActor(buildingActors[i]);
            }

            // Cell writes are bracketed by Begin/EndUpdateCellData, and the nav mesh is rebuilt
            // once after the bracket closes.
            Map.BeginUpdateCellData();

            for (int i = 0; i < buildingActors.Count; ++i)
            {
                PhoenixActor actor = buildingActors[i];
                BuildingData bdata = actor.GetObjectData<BuildingData>();

                // The old footprint of SizeX by SizeY cells is cleared to Empty before the
                // building moves. The new footprint is written with the actor's own cell data only
                // after the actor is back in StaticActors.
                Map.SetCellData((uint)actor.PlayerMapBuilding.X, (uint)actor.PlayerMapBuilding.Y, (uint)bdata.SizeX, (uint)bdata.SizeY, NavMeshGridSourceCell.Empty, actor.UniqueId);

                actor.PlayerMapBuilding.X = actor.PlayerMapBuilding.X + x;
                actor.PlayerMapBuilding.Y = actor.PlayerMapBuilding.Y + y;
                // The actor's cached map position is kept equal to PlayerMapBuilding so that both
                // agree after the move.
                actor.CurrentBuildingMapPosX = actor.PlayerMapBuilding.X;
                actor.CurrentBuildingMapPosY = actor.PlayerMapBuilding.Y;

                // World position is cell times cell size, with y always 0.
                actor.Position = new Vector3(actor.PlayerMapBuilding.X * cellSize, 0, actor.PlayerMapBuilding.Y * cellSize);
                actor.UpdateMapGridPosition();

                Scene.StaticActors.AddActor(actor);

                Map.SetCellData((uint)actor.PlayerMapBuilding.X, (uint)actor.PlayerMapBuilding.Y, (uint)bdata.SizeX, (uint)bdata.SizeY, actor.NavMeshCellData, actor.UniqueId);
            }

            Map.EndUpdateCellData();
            Map.UpdatenavMesh();

            // Moving-end fires before moved. On success Result is left unchanged.
            InvokeActorBuildingMovingEnd();
            InvokeActorBuildingMoved();
        }

        // g_rotateSelection {ids}
        void ExecuteCommand_RotateSelection(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // The first ID listed is the anchor; the others turn a quarter turn around it. The
            // anchor's own cell does not change.
            if (args.Length < 2 || m_globalGameState != GameState.EditMode)
            {
                commandArgs.Result = false;
                return;
            }

            List<int> ids = ParseArgsToIds(1, args);

            List<PhoenixActor> buildingActors = Scene.GetBuildingActors(ids);

            int anchorX = buildingActors[0].PlayerMapBuilding.X;
            int anchorY = buildingActors[0].PlayerMapBuilding.Y;

            for (int i = 1; i < buildingActors.Count; ++i)
            {
                // Each offset maps to (anchorX + diffY, anchorY - diffX). With the anchor at
                // (10,10) and a building at (13,11), the offset is (3,1) and the new cell is
                // (11,7).
                int diffX = buildingActors[i].PlayerMapBuilding.X - anchorX;
                int diffY = buildingActors[i].PlayerMapBuilding.Y - anchorY;

                // All target positions are validated before anything is changed. If one fails, the
                // command returns without touching the map.
                if (!ValidateBuildPosition(buildingActors[i], anchorX + diffY, anchorY - diffX, buildingActors))
                {
                    commandArgs.Result = false;
                    return;
                }
            }

            float cellSize = Map.CellSize;

            // stash all buildings except the anchor
            for (int i = 1; i < buildingActors.Count; ++i)
            {
                Scene.StaticActors.RemoveActor(buildingActors[i]);
            }
            
            // The anchor is announced as rotated before the cell batch starts; each other building
            // is announced inside the loop, after it is added back.
            InvokeActorRotated(buildingActors[0]);

            Map.BeginUpdateCellData();

            for (int i = 1; i < buildingActors.Count; ++i)
            {
                PhoenixActor actor = buildingActors[i];
                // Offsets are recomputed from positions that have not changed yet, so they match
                // the ones validated above. Each actor's offset is read before its own X and Y are
                // overwritten, and the anchor never moves.
                int diffX = buildingActors[i].PlayerMapBuilding.X - anchorX;
                int diffY = buildingActors[i].PlayerMapBuilding.Y - anchorY;
                BuildingData bdata = actor.GetObjectData<BuildingData>();

                Map.SetCellData((uint)actor.PlayerMapBuilding.X, (uint)actor.PlayerMapBuilding.Y, (uint)bdata.SizeX, (uint)bdata.SizeY, NavMeshGridSourceCell.Empty, actor.UniqueId);

                actor.PlayerMapBuilding.X = anchorX + diffY;
                actor.PlayerMapBuilding.Y = anchorY - diffX;
                actor.CurrentBuildingMapPosX = actor.PlayerMapBuilding.X;
                actor.CurrentBuildingMapPosY = actor.PlayerMapBuilding.Y;

                actor.Position = new Vector3(actor.PlayerMapBuilding.X * cellSize, 0, actor.PlayerMapBuilding.Y * cellSize);
                actor.UpdateMapGridPosition();

                Scene.StaticActors.AddActor(actor);

                InvokeActorRotated(actor);

                Map.SetCellData((uint)actor.PlayerMapBuilding.X, (uint)actor.PlayerMapBuilding.Y, (uint)bdata.SizeX, (uint)bdata.SizeY, actor.NavMeshCellData, actor.UniqueId);
            }

            // Unlike ExecuteCommand_MoveSelection, no nav mesh update is called here.
            Map.EndUpdateCellData();

            InvokeActorBuildingMovingEnd();
            InvokeActorBuildingMoved();
        }

        /// <summary>
        /// Stashes every static actor in one call.
        /// </summary>
        void ExecuteCommand_StashAll(ConsoleCommandArgs commandArgs)
        {
            Scene.StaticActors.Stash();
        }

        void ExecuteCommand_BuildFromStash(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                commandArgs.Result = false;
                return;
            }

            // Takes one building ID, converted with Convert.ToInt32, and builds that building back
            // from the stash.
            int buildingId = System.Convert.ToInt32(args[1]);

            Scene.StaticActors.BuildFromStash(buildingId);
        }

        // g_collectResourcesAfterBattle {mapSourceType} {gold} {elixir}
        void ExecuteCommand_CollectResourcesAfterBattle(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 4)
            {
                commandArgs.Result = false;
                return;
            }

            // Parameter order is type, gold, elixir, read out of order here.
            int gold = System.Convert.ToInt32(args[2]);
            int elixir = System.Convert.ToInt32(args[3]);
            int type = System.Convert.ToInt32(args[1]);

            int alreadyLootedGold = 0;
            int alreadyLootedElixir = 0;

            Player.SoloManager.GetMissionLoot(type, out alreadyLootedGold, out alreadyLootedElixir);

            // The stored mission loot is the earlier total plus this battle's amounts. For
            // example, 300 gold already looted plus 50 saves 350.
            Player.SoloManager.SaveMissionLoot(type, alreadyLootedGold + gold, alreadyLootedElixir + elixir);

            // A negative CurrentSoloMission means no solo mission, so the loot counts as PvP;
            // otherwise it counts as PvE. Gold goes to Soft1 and elixir to Soft2.
            TransactionType transactionType = CurrentSoloMission < 0 ? TransactionType.PvPLoot : TransactionType.PvELoot;

            Player.ResourceManager.AddResource(CurrencyType.Soft1, gold, transactionType, true);
            Player.ResourceManager.AddResource(CurrencyType.Soft2, elixir, transactionType, true);

            // PvP battles add one to PvPPlayed. Solo missions instead send two analytics events
            // with the amounts.
            if (CurrentSoloMission < 0)
            {
                Player.PvPManager.PvPPlayed++;
            }
            else
            {

                DalviVan.GameFramework.GameBase.Analytics.SendEvent("goldLooted", DalviVan.GameFramework.GameBase.Analytics.CreateData().AddParam("gold", gold));
                DalviVan.GameFramework.GameBase.Analytics.SendEvent("elixirLooted", DalviVan.GameFramework.GameBase.Analytics.CreateData().AddParam("elixir", elixir));
            }
        }

        /// <summary>
        /// Switches the global game mode by name: edit, attack, replay, preview or preload.
        /// Comparisons use ==, so names are case-sensitive.
        /// </summary>
        void ExecuteCommand_SwitchToMode(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 2)
            {
                commandArgs.Result = false;
                return;
            }

            string mode = args[1];

            // The last async opponent is cleared on every call. Only the preload branch sets it
            // again.
            LastAsyncOponentId = 0;

            // Leaving edit mode for any other mode first stores the player's bytes through
            // UpdatePlayerBytes.
            if (GlobalGameState == GameState.EditMode && mode != "edit")
            {
                UpdatePlayerBytes();
            }

            if (GlobalGameState == GameState.AttackMode && mode == "edit")
            {
                // Emulate battle won by cancelation
                InvokeBattleEnd(BattleManager.BattleWonPlayer.NoOne);

                // After the battle-end event, the player is serialized into m_playerBytes and the
                // defending flag is cleared.
                m_playerBytes = Player.SerializeToBytes();

                ReplaysManager.IsDefending = false;
            }

            // Preload returns before DEBUG_DestroyMap, so the current map stays. It records the
            // enemy's server ID, or 0 when there is no enemy.
            if (mode == "preload")
            {
                Selection.Clear();

                LastAsyncOponentId = EnemyPlayer?.ServerID ?? 0;

                GlobalGameState = GameState.Preload;

                return;
            }

            DEBUG_DestroyMap();

            // Every other mode destroys the map first. Edit rebuilds through SetupEditMode with
            // null bytes; the others only clear the selection and set the state.
            if (mode == "edit")
            {
                SetupEditMode((byte[])null);
            }
            else
            {
                Selection.Clear();

                if (mode == "attack")
                {
                    GlobalGameState = GameState.AttackMode;
                }
                else if (mode == "replay")
                {
                    GlobalGameState = GameState.ReplayMode;
                }
                else if(mode == "preview")
                {
                    GlobalGameState = GameState.PreviewMode;
                }
                else
                {
                    // An unknown mode name only sets Result to false; by then the map has been
                    // destroyed and the selection cleared.
                    commandArgs.Result = false;
                }
            }

        }

        void ExecuteCommand_StashSelection(ConsoleCommandArgs commandArgs)
        {
            // Each selected actor is stashed, and then the selection is emptied.
            for (int i = 0; i < Selection.Count; ++i)
            {
                Scene.StaticActors.Stash(Selection[i]);
            }

            Selection.Clear();
        }

        void ExecuteCommand_DebugStash(ConsoleCommandArgs commandArgs)
        {
            Scene.StaticActors.DebugStash();
        }

        /// <summary>
        /// Deploys the unit squad in a slot at cell x, y during an attack or a replay. Parameters
        /// are the slot index, x and y.
        /// </summary>
        void ExecuteCommand_UseUnitSlotAt(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 4 || (m_globalGameState != GameState.AttackMode && m_globalGameState != GameState.ReplayMode))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int slotIndex = 0;

            if (!int.TryParse(args[1], out slotIndex))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int x = 0;

            if (!int.TryParse(args[2], out x))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int y = 0;

            if (!int.TryParse(args[3], out y))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            if (slotIndex < 0 || slotIndex >= Player.UnitSlotsManager.Slots.Count)
            {
                PhoenixLog.LogError("Error: Invalid slot index!");

                commandArgs.Result = false;
                return;
            }

            // The slot's unit entity ID finds the squad in the army. With no squad, the command
            // fails without logging.
            var slot = Player.UnitSlotsManager.Slots[slotIndex] as UnitActionSlot;
            var squad = Player.Army.GetDeckDataByEntityID(slot.GetUnitEntityData().ID);

            if(squad == null)
            {
                commandArgs.Result = false;
                return;
            }

            // Checks run in order: slot ready, then position accepted by
            // TerritoryBorder.IsVisible, then the spawn itself.
            if (!slot.Validate())
            {
                PhoenixLog.LogError("g_useUnitSlotAt: Slot not ready to spawn!");

                commandArgs.Result = false;
                return;
            }

            if (!BattleManager.TerritoryBorder.IsVisible(x, y))
            {
                commandArgs.Result = false;
                return;
            }
            
            // After a successful spawn, the slot use is recorded before the slot-used event.
            if (SpawnSquad(Player, squad, x, y))
            {
                slot.ProceedSlotUse();
                InvokeUnitSlotUsed(slot, slotIndex, x, y);

                // When the squad's Amount is 0 after the spawn, removal from the deck is queued.
                // Slot 2 with entity 17 queues "g_removeUnitsFromDeck 2 17 false".
                if(squad.Amount == 0)
                {
                    CommandsManager.QueueCommandLine(string.Format("g_removeUnitsFromDeck {0} {1} false",slotIndex, squad.UnitEntityID), null);
                }
            }
            else
            {
                commandArgs.Result = false;
            }
            InvokeUnitSpawned(squad.UnitEntityID);
        }

        /// <summary>
        /// Casts the spell in a slot at cell x, y during an attack or a replay; Result follows
        /// UseAtLocation.
        /// </summary>
        void ExecuteCommand_UseSpellSlotAt(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 4 || (m_globalGameState != GameState.AttackMode && m_globalGameState != GameState.ReplayMode))
            {
                commandArgs.Result = false;
                return;
            }

            int slotIndex = 0;

            if (!int.TryParse(args[1], out slotIndex))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                // Only parse failures raise the spell-slot error event. The mode, count and range
                // failures just return false.
                InvokeSpellSlotError();

                commandArgs.Result = false;
                return;
            }

            int x = 0;

            if (!int.TryParse(args[2], out x))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                InvokeSpellSlotError();

                commandArgs.Result = false;
                return;
            }

            int y = 0;

            if (!int.TryParse(args[3], out y))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                InvokeSpellSlotError();

                commandArgs.Result = false;
                return;
            }

            if (slotIndex < 0 || slotIndex >= Player.SpellSlotsManager.Slots.Count)
            {
                PhoenixLog.LogError("Error: Invalid slot index!");

                commandArgs.Result = false;
                return;
            }

            var slot = Player.SpellSlotsManager.Slots[slotIndex] as SpellActionSlot;
            
            if( slot.UseAtLocation(x, y))
            {
                InvokeSpellSlotUsed(slot);
            }
            else
            {
                commandArgs.Result = false;
            }
        }

        /// <summary>
        /// Replaces the unit in one bunker slot through SwitchUnitInBunker, whose bool becomes
        /// Result. The parameters are the bunker ID, the slot index and the entity ID.
        /// </summary>
        void ExecuteCommand_SwitchTroop(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.Length < 4 || m_globalGameState != GameState.EditMode)
            {
                commandArgs.Result = false;
                return;
            }

            int bunkerId = -1;

            // The parse results are ignored. TryParse writes 0 on failure, so a bad token reaches
            // SwitchUnitInBunker as 0 and the -1 starting values are always overwritten.
            int.TryParse(args[1], out bunkerId);

            int slotIndex = -1;

            int.TryParse(args[2], out slotIndex);

            int newEntityId = -1;

            int.TryParse(args[3], out newEntityId);

            commandArgs.Result = SwitchUnitInBunker(bunkerId, slotIndex, newEntityId);
        }

        /// <summary>
        /// Opens the shop UI. The first parameter is a flag and an optional second one is a
        /// rotating-offer ID, -1 when absent.
        /// </summary>
        void ExecuteCommand_ShowShopUI(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // On a one-dimensional array, GetLength(0) equals Length.
            if (args.GetLength(0) < 2)
            {
                PhoenixLog.LogError("Error: Too few arguments!");

                commandArgs.Result = false;
                return;
            }

            int idForRotatingOffer = -1;

            if (args.Length > 2)
            {
                if (!int.TryParse(args[2], out idForRotatingOffer))
                {
                    PhoenixLog.LogError("Error: Invalid arguments for command!");

                    commandArgs.Result = false;
                    return;
                }
            }

            // "true" or "1" in any letter case opens with the flag set; any other token clears it.
            InvokeShowShopUI(args[1].ToUpper() == "TRUE" || args[1].ToUpper() == "1", idForRotatingOffer);
        }

        void ExecuteCommand_ListPlayers(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // Each player name is logged on its own line, indented by a tab.
            string[] players = GetAllPlayers();

            for (int i = 0; i < players.Length; i++)
            {
                PhoenixLog.Log("\t" + players[i]);
            }
        }

        void ExecuteCommand_LoadPlayer(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            // The two parameters are passed to LoadPlayerBytes in the order given.
            if (args.GetLength(0) < 3)
            {
                PhoenixLog.LogError("Error: Too few arguments!");

                commandArgs.Result = false;
                return;
            }

            LoadPlayerBytes(args[1], args[2]);
        }

        /// <summary>
        /// Collects resources for one building type, only in edit mode and with both scene and
        /// player loaded. Result comes from CollectResources.
        /// </summary>
        void ExecuteCommand_CollectResources(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.GetLength(0) < 2)
            {
                PhoenixLog.LogError("Error: Too few arguments!");

                commandArgs.Result = false;
                return;
            }

            if(GlobalGameState != GameState.EditMode)
            {
                PhoenixLog.LogError("Error: To collect resources game must be in edit mode!");

                commandArgs.Result = false;
                return;
            }

            if(Scene == null || Player == null)
            {
                PhoenixLog.LogError("Error: Scene or Player not initialized!");

                commandArgs.Result = false;
                return;
            }

            var buildingType = 0;

            if (!int.TryParse(args[1], out buildingType))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            commandArgs.Result = CollectResources(buildingType);
        }

        /// <summary>
        /// Puts a spell index into a slot of the active deck. The parameters are the spell index,
        /// then the deck slot.
        /// </summary>
        void ExecuteCommand_SetSpellInDeck(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (args.GetLength(0) < 3)
            {
                PhoenixLog.Log("Error: Wrong command parameters! (SetSpellInDeck)");

                commandArgs.Result = false;
                return;
            }

            int spellIndex = -1;

            if (!int.TryParse(args[1], out spellIndex))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int deckIndex = -1;

            if (!int.TryParse(args[2], out deckIndex))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            var deck = Player.Decks[Player.ActiveDeck];

            deck.SpellsIndexes[deckIndex] = spellIndex;

            // The spell slots are rebuilt from the changed deck, then listeners are notified with
            // -1.
            Player.RecreateSpellSlots();

            InvokeArmyCampUnitSlotUsed(-1);
        }

        /// <summary>
        /// Starts a spell upgrade on the first selected building. The selection is checked before
        /// the parameters.
        /// </summary>
        void ExecuteCommand_UpgradeSpell(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (Selection.Count < 1)
            {
                PhoenixLog.Log("Error: No object selected!");

                commandArgs.Result = false;
                return;
            }

            if (args.GetLength(0) < 2)
            {
                PhoenixLog.Log("Error: Wrong cmd parameters!");

                commandArgs.Result = false;
                return;
            }

            int spellEntityId = System.Convert.ToInt32(args[1]);

            PhoenixActor actor = Selection[0];

            // The action, the current Unix timestamp and the spell entity ID are all written
            // before the action-start event.
            actor.PlayerMapBuilding.Action = PlayerMapBuilding.BuildingAction.UPGRADE_SPELL;
            actor.PlayerMapBuilding.ActionTimeStamp = RealTime.UnixTimestamp;
            actor.PlayerMapBuilding.ActionParam = spellEntityId;

            InvokeActorBuildingActionStart(actor, actor.PlayerMapBuilding.Action);
        }

        /// <summary>
        /// Builds a building at cell x, y. The parameters are the entity ID, x and y; the
        /// coordinates are parsed first, but any failure ends the command the same way.
        /// </summary>
        void ExecuteCommand_BuildBuilding(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (Scene == null || Player == null)
            {
                PhoenixLog.LogError("Error: Scene or player not initialized!");

                commandArgs.Result = false;
                return;
            }

            if (args.GetLength(0) < 4)
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int x = 0, y = 0;

            if (!int.TryParse(args[2], out x) || !int.TryParse(args[3], out y))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int buildingEntityId = -1;

            if (!int.TryParse(args[1], out buildingEntityId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            commandArgs.Result = BuildBuilding(x, y, buildingEntityId);

            // The purchase transaction is sent only when the build succeeded.
            if (commandArgs.Result)
            {
                SendBuildingBoughtTransaction(buildingEntityId);
            }
        }

        /// <summary>
        /// Exchanges currency and then builds. The parameters are the currency type as an int cast
        /// to CurrencyType, the amount, the entity ID and the cell x and y.
        /// </summary>
        void ExecuteCommand_BuyCurrencyAndBuildBuilding(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;

            if (Scene == null || Player == null)
            {
                PhoenixLog.LogError("Error: Scene or player not initialized!");

                commandArgs.Result = false;
                return;
            }

            if (args.Length < 6)
            {
                PhoenixLog.LogError("Not enough params!");

                commandArgs.Result = false;
                return;
            }

            int currencyType = -1;

            // -1 is refused for both the currency type and the amount, along with anything that
            // fails to parse.
            if (!int.TryParse(args[1], out currencyType) || currencyType == -1)
            {
                PhoenixLog.LogError("Invalid params!");

                commandArgs.Result = false;
                return;
            }

            int currencyAmount = -1;

            if (!int.TryParse(args[2], out currencyAmount) || currencyAmount == -1)
            {
                PhoenixLog.LogError("Invalid params!");

                commandArgs.Result = false;
                return;
            }

            int buildingEntityId = -1;

            if (!int.TryParse(args[3], out buildingEntityId))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            int cellXUnity = 0, cellYUnity = 0;

            if (!int.TryParse(args[4], out cellXUnity) || !int.TryParse(args[5], out cellYUnity))
            {
                PhoenixLog.LogError("Error: Invalid arguments for command!");

                commandArgs.Result = false;
                return;
            }

            commandArgs.Result = ExchangeCurrency((CurrencyType)currencyType, currencyAmount, false);

            // The build runs only when the exchange returned true. The transaction, flagged true,
            // goes out only when both steps succeeded.
            if (commandArgs.Result)
            {
                commandArgs.Result = BuildBuilding(cellXUnity, cellYUnity, buildingEntityId);

                if (commandArgs.Result)
                {
                    SendBuildingBoughtTransaction(buildingEntityId, true);
                }
            }
        }

        void ExecuteCommand_DebugUnits(ConsoleCommandArgs commandArgs)
        {
            // The i-th unlock's level is read from the i-th entry of UnitEntityManager, so the two
            // lists are paired by index alone.
            for (int i = 0; i < Player.Unlocks.Units.Count; ++i)
            {
                PhoenixLog.Log(UnitEntityManager.GetDataByIndex(i).GetLevel(Player.Unlocks.Units[i].Level));
            }
        }

        /// <summary>
        /// Queues the accelerate building action for the first selected building only. ID 42 queues
        /// "g_performBuildingAction 42 accelerate". On success Result is left unchanged.
        /// </summary>
        void ExecuteCommand_AccelerateSelection(ConsoleCommandArgs commandArgs)
        {
            if (Selection == null || Selection.Count < 1)
            {
                PhoenixLog.LogError("Error: Nothing selected!");

                commandArgs.Result = false;
                return;
            }

            int unityBuildingId = Selection[0].PlayerMapBuilding.UniqueID;
            CommandsManager.QueueCommandLine("g_performBuildingAction " + unityBuildingId + " accelerate");
        }
        #endregion
    }
}
