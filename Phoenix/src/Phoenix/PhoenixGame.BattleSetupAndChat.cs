/*
 * Builds battle actors (units, bullets, spells and buffs) from their data records and applies any
 * rune the owning player has equipped on the matching unlock. It also drives attack, town preview
 * and replay sessions from serialized player bytes. These setup paths share m_playerBytes,
 * m_temporaryPlayerName, m_temporaryEnemyName and BattleManager: the attacker is rebuilt from
 * m_playerBytes, and the enemy is either created from a blob or requested through
 * InvokeLoadPlayerBytes. Map creation, player initialization and the warm-up event follow, and
 * WarmUpFinish then starts the battle, first queuing recorded commands by frame when a replay is
 * playing. Resource collection, rune equipping, random rune picks, gem pricing and chat console
 * commands that raise chat events sit alongside.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {
        #region Create actors from data
        /// <summary>
        /// Builds a unit actor near grid cell (x, y) for playerObject. The rune comes from the
        /// player's unit unlock when there is no spawner, or from the spawning spell's unlock when
        /// the spawner is a spell actor; any other spawner type leaves the unit without a rune. The
        /// spell branch sits inside the unit-unlock check, so a spell-spawned unit still needs an
        /// unlock for its own UnitData ID before the spell's rune is applied.
        /// </summary>
        private PhoenixActor CreateUnitActorFromData(int x, int y, UnitData unitData, Player playerObject, PhoenixActor spawner = null)
        {
            PhoenixActor actor = new PhoenixActor(this)
                                 {
                                     ActorType = PhoenixActorType.Unit,
                                     Scene = Scene,
                                     Player = playerObject,
                                     Map = Map,
                                     Speed = unitData.MovementSpeed,
                                     Radius = unitData.Radius,
                                     CustomMomevent = true,
                                     Flags = PhoenixActorFlags.CollisionAvoidanceObstacle |
                                     PhoenixActorFlags.EnableCollisionAvoidance
                                 };

            // Trees are assigned only when a path is set; a record without a path gets no tree
            // assigned here.
            if (unitData.BehaviorTreePath != null)
            {
                actor.BattleModeBehaviorTree = GetBehaviorTreeFromCache(unitData.BehaviorTreePath);
            }

            if (unitData.EditModeBehaviorTreePath != null)
            {
                actor.EditModeBehaviorTree = GetBehaviorTreeFromCache(unitData.EditModeBehaviorTreePath);
            }

            actor.Spawner = spawner;

            //Find rune based on UnitData ID
            UnlockEntity unlock =
                FindUnitUnlockEntityByUnitDataID(playerObject, unitData.ID);

            if (unlock != null)
            {
                Rune rune = null;
                // Directly placed units read the rune inventory id stored on their own unit
                // unlock.
                if (spawner == null)
                {
                    rune = playerObject.GetRuneByInventoryId(unlock.Rune);
                }
                else if (spawner.ActorType == PhoenixActorType.Spell)
                {
                    // Spell-spawned units take the rune from the spell's unlock, found through the
                    // spawner's SpellData ID.
                    SpellData spell = spawner.GetObjectData<SpellData>();

                    if (spell != null)
                    {
                        UnlockEntity spellUnlock =
                            FindSpellUnlockEntityBySpellDataId(spell.ID);

                        if (spellUnlock != null)
                        {
                            rune = playerObject.GetRuneByInventoryId(spellUnlock.Rune);
                        }
                    }
                }

                if (rune != null)
                {
                    // The inventory Rune carries a DatabaseID that selects the static rune entity;
                    // GetLerpedRuneData combines that entity with the owned rune and the
                    // RuneManager to give the data attached to the actor.
                    RuneEntityData runeEntity = RuneEntityManager.FindDataByID(rune.DatabaseID);

                    actor.AttachedRune = runeEntity.GetLerpedRuneData(rune, RuneManager);

                    // The rune only switches on a flag that the tree already declares as a local
                    // variable; a name missing from LocalVariables is skipped, so no new keys are
                    // ever added to the tree.
                    if (actor.BattleModeBehaviorTree != null &&
                        !string.IsNullOrEmpty(runeEntity.BehaviorParamName))
                    {
                        if (actor.BattleModeBehaviorTree.LocalVariables.ContainsKey(
                            runeEntity.BehaviorParamName))
                        {
                            actor.BattleModeBehaviorTree.LocalVariables[
                                runeEntity.BehaviorParamName] = true;
                        }

                    }
                }
            }

            // With a rune, the rune-adjusted copy becomes the baseline in OriginalObjectData and
            // ObjectData is cloned from it. Without one, both are cloned from unitData, so neither
            // field refers to the shared template record.
            if (actor.AttachedRune != null)
            {
                actor.OriginalObjectData = 
                    actor.AttachedRune.GetAdjustedUnitData(unitData);
                                            
                actor.ObjectData =
                    actor.OriginalObjectData.Clone() as UnitData;
            }
            else
            {
                actor.ObjectData =
                    unitData.Clone() as UnitData;

                actor.OriginalObjectData =
                    unitData.Clone() as UnitData;
            }

            // NextDouble minus 0.5 gives a jitter in [-0.5, 0.5) of a cell. Example: CellSize 2, x
            // 3, draw 0.8 gives offsetX 0.6 and world x = 6 + 1 + 0.6 = 7.6. Drawing from the
            // player's own Random means the same seed yields the same placements.
            float offsetX = ((float)playerObject.Random.NextDouble() - 0.5f) * Map.CellSize;
            float offsetZ = ((float)playerObject.Random.NextDouble() - 0.5f) * Map.CellSize;
            Vector3 worldPosition = new Vector3(x * Map.CellSize + Map.CellSize * 0.5f + offsetX, 0f, y * Map.CellSize + Map.CellSize * 0.5f + offsetZ);

            // The low edges are clamped so the unit's radius stays inside the map, for example an
            // x of 0.2 with Radius 0.5 becomes 0.5.
            if (worldPosition.x < actor.Radius) worldPosition.x = actor.Radius;
            if (worldPosition.z < actor.Radius) worldPosition.z = actor.Radius;

            // The high edges are handled differently: Radius is subtracted instead of clamping to
            // the limit. Example: Width 10, CellSize 2, Radius 0.5 gives a limit of 19.5, and an x
            // of 19.7 becomes 19.2.
            if (worldPosition.x > Map.CellSize * Map.Width - actor.Radius) worldPosition.x -= actor.Radius;
            if (worldPosition.z > Map.CellSize * Map.Height - actor.Radius) worldPosition.z -= actor.Radius;

            actor.Position = worldPosition;

            return actor;
        }

        /// <summary>
        /// Builds a bullet actor at an exact world position with no grid snapping, no rune and no
        /// collision-avoidance flags; ObjectData and OriginalObjectData are separate Clone()
        /// results of bulletData.
        /// </summary>
        private PhoenixActor CreateBulletActorFromData(Vector3 position, BulletData bulletData, Player playerObject, PhoenixActor spawner = null)
        {
            PhoenixActor actor = new PhoenixActor(this)
                                 {
                                     ActorType = PhoenixActorType.Bullet,
                                     ObjectData = bulletData.Clone() as BulletData,
                                     OriginalObjectData = bulletData.Clone() as BulletData,
                                     Scene = Scene,
                                     Player = playerObject,
                                     Map = Map,
                                     Speed = bulletData.MovementSpeed
                                 };

            // The tree path is read from the cloned ObjectData, which carries the same path as
            // bulletData.
            if (actor.ObjectData.BehaviorTreePath != null)
            {
                actor.BattleModeBehaviorTree = GetBehaviorTreeFromCache(actor.ObjectData.BehaviorTreePath);
            }

            actor.Position = position;
            actor.Spawner = spawner;
            return actor;
        }

        /// <summary>
        /// Builds a spell actor at the centre of cell (x, y). It follows the same rune and clone
        /// pattern as units, but looks up runes only for an attacking player and only when the
        /// unlock holds a positive rune id.
        /// </summary>
        private PhoenixActor CreateSpellActorFromData(int x, int y, SpellData spellData, Player playerObject)
        {
            PhoenixActor actor = new PhoenixActor(this)
                                 {
                                     ActorType = PhoenixActorType.Spell,
                                     Scene = Scene,
                                     Player = playerObject,
                                     Map = Map
                                 };

            if (spellData.BehaviorTreePath != null)
            {
                actor.BattleModeBehaviorTree = GetBehaviorTreeFromCache(spellData.BehaviorTreePath);
            }

            // Defending players' spells never receive runes here, whatever their unlocks hold.
            if (playerObject.IsAttacker)
            {
                //Find rune based on SpellData ID
                UnlockEntity unlock =
                    FindSpellUnlockEntityBySpellDataId(spellData.ID);

                // A rune id of zero or below counts as no rune equipped, so no inventory lookup is
                // done for it.
                if (unlock != null && unlock.Rune > 0)
                {
                    Rune rune = playerObject.GetRuneByInventoryId(unlock.Rune);
                    if (rune != null)
                    {
                        RuneEntityData runeEntity = RuneEntityManager.FindDataByID(rune.DatabaseID);

                        actor.AttachedRune = runeEntity.GetLerpedRuneData(rune, RuneManager);

                        if (actor.BattleModeBehaviorTree != null &&
                            !string.IsNullOrEmpty(runeEntity.BehaviorParamName))
                        {
                            if (actor.BattleModeBehaviorTree.LocalVariables.ContainsKey(
                                runeEntity.BehaviorParamName))
                            {
                                actor.BattleModeBehaviorTree.LocalVariables[
                                    runeEntity.BehaviorParamName] = true;
                            }

                        }
                    }
                }
            }

            // As with units, the baseline is the rune-adjusted record when a rune is attached, and
            // ObjectData is always a separate Clone() of the baseline or of the template.
            if (actor.AttachedRune != null)
            {
                actor.OriginalObjectData =
                    actor.AttachedRune.GetAdjustedSpellData(spellData);

                actor.ObjectData =
                    actor.OriginalObjectData.Clone() as SpellData;
            }
            else
            {
                actor.ObjectData =
                    spellData.Clone() as SpellData;

                actor.OriginalObjectData =
                    spellData.Clone() as SpellData;
            }

            // Spells sit exactly at the cell centre, one unit above the ground and without random
            // jitter. Example: CellSize 2 and x 3 give world x = 6 + 1 = 7.
            actor.Position = new Vector3(x * Map.CellSize + Map.CellSize * 0.5f, 1f, y * Map.CellSize + Map.CellSize * 0.5f);
            return actor;
        }

        /// <summary>
        /// Builds a buff actor tied to target through the BuffActor constructor. No position is set
        /// here and no rune is applied; the data is cloned into both data fields.
        /// </summary>
        private BuffActor CreateBuffActorFromData(PhoenixActor target, BuffData buffData, Player playerObject)
        {
            BuffActor actor = new BuffActor(this, target)
                              {
                                  ActorType = PhoenixActorType.Buff,
                                  ObjectData = buffData.Clone() as BuffData,
                                  OriginalObjectData = buffData.Clone() as BuffData,
                                  Scene = Scene,
                                  Player = playerObject,
                                  Map = Map
                              };

            if (actor.ObjectData.BehaviorTreePath != null)
            {
                actor.BattleModeBehaviorTree = GetBehaviorTreeFromCache(actor.ObjectData.BehaviorTreePath);
            }
            return actor;
        }
        #endregion Create actors from data

        /// <summary>
        /// Collects stored production from the building whose PlayerMapBuilding.UniqueID matches
        /// buildingId. Checks run in a fixed order and each failure logs and returns false with
        /// nothing changed. On success the whole stored amount is credited to the player and the
        /// building's action timestamp restarts at the current Unix time.
        /// </summary>
        internal bool CollectResources(int buildingId)
        {
            List<PhoenixActor> buildings = new List<PhoenixActor>();
            Scene.GetUnits(buildings, true, PhoenixActorType.Building);

            PhoenixActor building = null;
            // A linear scan where the first match wins; no index is kept by id.
            for (int i = 0; i < buildings.Count; i++)
            {
                if (buildings[i].PlayerMapBuilding.UniqueID == buildingId)
                {
                    building = buildings[i];
                    break;
                }
            }

            if (building == null)
            {
                PhoenixLog.LogError("Error: Building with id: " + buildingId + " not found!");
                return false;
            }

            // Only buildings whose action is PRODUCTION can be collected from.
            if (building.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.PRODUCTION)
            {
                PhoenixLog.LogError("Error: Building not in production mode!");
                return false;
            }

            BuildingData buildingData = building.GetObjectData<BuildingData>();
            if (buildingData == null)
            {
                PhoenixLog.LogError("Error: Building data not found!");
                return false;
            }

            // The value is the index of the produced resource, and a negative index means the
            // building produces nothing.
            int productionResource = buildingData.ProductionResource();

            if (productionResource < 0)
            {
                PhoenixLog.LogError("Error: No resources produced in building!");
                return false;
            }

            // The currency enum is offset by one from the production index, so index 0 maps to
            // enum value 1 and index 2 to value 3. The unshifted index is still used below for
            // ResourcesToCollect.
            CurrencyType currency = (CurrencyType)(1 + productionResource);

            // A player at capacity gets nothing, not even a partial amount, and the stored amount
            // is left as it was.
            if (Player.ResourceManager.IsResourceAtMax(currency))
            {
                PhoenixLog.LogError("Error: Resources reached max capacity!");
                return false;
            }

            int[] resourcesToCollect = building.ResourcesToCollect;

            // An empty store is logged as information rather than an error, but it still reports
            // false.
            if (resourcesToCollect[productionResource] == 0)
            {
                PhoenixLog.Log("No resources to collect!");
                return false;
            }

            // The timestamp reset comes only after the credit, so a failed check above never
            // resets the production clock.
            Player.ResourceManager.AddResource(currency, resourcesToCollect[productionResource], TransactionType.Collected, true);
            building.PlayerMapBuilding.ActionTimeStamp = RealTime.UnixTimestamp;
            PhoenixLog.Log("Resources collected.");
            return true;
        }

        /// <summary>
        /// Stores runeId in the Rune slot of the unit or spell unlock for entityID; unit selects
        /// which kind of entity the id names. This is the same slot the Create...ActorFromData
        /// methods read when building actors. The rune is written before any inventory lookup, and
        /// that lookup only decides whether the analytics event is sent.
        /// </summary>
        internal bool EquipRune(int entityID, int runeId, bool unit)
        {
            // The only input rules are a loaded player with unlocks and a non-negative entity id.
            if (Player == null || Player.Unlocks == null || entityID < 0)
            {
                PhoenixLog.LogError("Error: Cannot equip rune!");
                return false;
            }

            if (unit)
            {
                UnlockEntity unlock = null;
                UnitEntityData unitEntityData = null;
                UnitData unitData = null;
                // One lookup returns the unlock, the entity record and the unit's level data; the
                // unlock is the object that gets changed.
                if (!Player.GetUnitDatasFromUnitEntityID(entityID, out unlock,
                                                        out unitEntityData, out unitData))
                {
                    PhoenixLog.LogError("Error: Cannot find unitEntity id " + entityID + "!");
                    return false;
                }

                //Equip the rune here
                unlock.Rune = runeId;
                // The event is raised after the write, so listeners already see the new rune id.
                InvokeUnitEntityRuneEquipped(entityID);

                Rune rune = Player.GetRuneByInventoryId(runeId);
                if (rune != null)
                {
                // The analytics event is sent only for units and only when runeId names a rune in
                // the inventory; it carries the troop name, the troop level and the rune rarity.
                RuneEntityData runeEntity = RuneEntityManager.FindDataByID(rune.DatabaseID);
                                GameBase.Analytics.SendEvent("runeEquipped",
                                                                          GameBase.Analytics.CreateData().AddParam("troopType", unitEntityData.Name)
.AddParam("troopLevel", unitData.Level).AddParam("runeRarity", runeEntity.Rarity.ToString()));
                }
            }
            else
            {
                UnlockEntity unlock = null;
                SpellEntityData spellEntityData = null;
                SpellData spellData = null;
                if (!Player.GetSpellDatasFromSpellEntityID(entityID, out unlock,
                                                           out spellEntityData, out spellData))
                {
                    PhoenixLog.LogError("Error: Cannot find spellEntity id " + entityID + "!");
                    return false;
                }

                //Equip the rune here
                unlock.Rune = runeId;

                // Spells get the write and the equipped event but no analytics event.
                InvokeSpellEntityRuneEquipped(entityID);
            }

            return true;
        }

        /// <summary>
        /// Returns a one-element array holding the fixed name "sampleplayer".
        /// </summary>
        public static string[] GetAllPlayers()
        {
            return (new string[]{"sampleplayer"});
        }

        /// <summary>
        /// Picks a local player map name at random and returns the empty string when there are
        /// none.
        /// </summary>
        static string FindRandomPlayer()
        {
            string[] files = GetAllPlayers();

            if (files == null || files.Length == 0) return "";

            // The generator is seeded from the clock, with the long tick count cast down to int,
            // so picks vary between runs, unlike the seeded Player.Random used in battle.
            DalviVan.Random random = new DalviVan.Random((int)DateTime.UtcNow.Ticks);

            int index = random.Next(0, files.Length);
            return files[index];
        }

        #region Recreate player
        /// <summary>
        /// Rebuilds Player by deserializing m_playerBytes, so each battle starts from the stored
        /// snapshot. The rebuilt player is always marked as the attacker and takes
        /// m_temporaryPlayerName. It returns false only when deserialization yields null.
        /// </summary>
        bool ReCreatePlayer()
        {
            PhoenixLog.Log("Restoring player from buffer.");
            Player = Phoenix.Player.CreateFromBytes(m_playerBytes);

            if (Player == null) return false;

            Player.IsAttacker = true;
            Player.Name = m_temporaryPlayerName;

            return true;
        }
        #endregion Recreate player

        /// <summary>
        /// Runs once player bytes have been loaded. Loads requested by LoadPlayerBytes pass
        /// forBattle false and stop here. For battle loads the state is switched first, then the
        /// map is created, the players are initialized (the attacker with the network account id,
        /// the enemy with 0), the battle manager is reset with 0 and the warm-up starts.
        /// </summary>
        void PlayerBytesLoaded(bool forBattle)
        {
            if (!forBattle)
            {
                return;
            }

            GlobalGameState = GameState.AttackMode;
            CreateMap();
            Player.Initialize(this, NetworkManager.Singleton.AccountId);
            EnemyPlayer.Initialize(this, 0);
            BattleManager.ResetBattleManager(0);

            InvokeBattleWarmUpStart();
        }

        /// <summary>
        /// Returns null for null or empty bytes without attempting deserialization; otherwise the
        /// name and role are applied only when a player was produced.
        /// </summary>
        Player CreatePlayer(string name, byte[] playerBytes, bool isAttacker)
        {
            if (playerBytes == null || playerBytes.Length == 0) return null;

            Player player = Phoenix.Player.CreateFromBytes(playerBytes);

            if (player != null)
            {
                player.Name = name;
                player.IsAttacker = isAttacker;
            }

            return player;
        }

        /// <summary>
        /// Tears down the current map and timer, then arranges the attacker and asks for the
        /// enemy's bytes to be loaded with forBattle true, so PlayerBytesLoaded completes the
        /// setup. Both bundle paths are "&lt;name&gt;.player.bytes", for example "sampleplayer"
        /// becomes "sampleplayer.player.bytes". PvP is set right after the load request, and the
        /// method returns true once the request is made.
        /// </summary>
        bool SetupBattle(bool pvp, string enemyName, string enemyBundle, string optionalAttackerName, string attackerBundle)
        {
            DEBUG_DestroyMap();
            ResetTimer();

            AssetPath attackerPath = null;
            // With no attacker name the attacker must already be stored; attackerPath stays null,
            // so only the enemy is loaded.
            if (string.IsNullOrEmpty(optionalAttackerName))
            {
                if (m_playerBytes == null) 
                {
                    PhoenixLog.LogError("Player needs to be loaded first - use g_loadPlayer");
                    return false;
                }
                ReCreatePlayer();
            }
            else
            {
                attackerPath = new AssetPath
                {
                    BundleName = attackerBundle,
                    Path = optionalAttackerName + ".player.bytes"
                };

                // The name is stored so that ReCreatePlayer applies it when the attacker's bytes
                // are rebuilt later.
                m_temporaryPlayerName = optionalAttackerName;
            }

            m_temporaryEnemyName = enemyName;

            AssetPath enemyPath = new AssetPath
            {
                BundleName = enemyBundle,
                Path = enemyName + ".player.bytes"
            };

            InvokeLoadPlayerBytes(enemyPath, attackerPath, true);

            BattleManager.SetPvp(pvp);

            return true;
        }

        /// <summary>
        /// Does synchronously what SetupBattle and PlayerBytesLoaded do together, because the enemy
        /// arrives as a blob. The differences are that the enemy gets the real opponent id and
        /// ghost flag, PvP is always on, and the opponent-switched command is queued unless this is
        /// a revenge attack.
        /// </summary>
        bool SetupBattleWithEnemyBlob(string enemyName, byte[] enemyBlob, uint opponentId, bool isGhost, bool isRevange)
        {
            DEBUG_DestroyMap();
            ResetTimer();

            if (m_playerBytes == null)
            {
                PhoenixLog.LogError("Player needs to be loaded first - use g_loadPlayer");
                return false;
            }

            ReCreatePlayer();

            // The state is switched before the enemy is created, so a failed creation leaves the
            // game in AttackMode with the map already destroyed.
            GlobalGameState = GameState.AttackMode;
            EnemyPlayer = CreatePlayer(enemyName, enemyBlob, false);

            if (EnemyPlayer == null)
            {
                PhoenixLog.LogError("Error: SetupBattle - Cannot create enemy player: '" + enemyName + "'!");
                return false;
            }

            EnemyPlayer.Name = enemyName;
            CreateMap();
            Player.Initialize(this, NetworkManager.Singleton.AccountId);
            EnemyPlayer.Initialize(this, opponentId);
            EnemyPlayer.IsGhost = isGhost;
            BattleManager.ResetBattleManager(0);
            BattleManager.SetPvp(true);
            if (!isRevange)
            {
                CommandsManager.QueueCommandLine("g_pvpOpenentSwitched");
            }

            InvokeBattleWarmUpStart();

            return true;
        }

        /// <summary>
        /// Shows another player's town from a blob. The current player is serialized into
        /// m_playerBytes first, so ReCreatePlayer can bring them back later; this must happen
        /// before Player is replaced below.
        /// </summary>
        bool SetupTownPreviewFromBlob(byte[] blob)
        {
            m_playerBytes = Player.SerializeToBytes();

            DEBUG_DestroyMap();
            ResetTimer();

            GlobalGameState = GameState.PreviewMode;
            // The preview player is named "preview", counts as the attacker and is initialized
            // with id 0. If creation fails, Player stays null while the saved bytes remain in
            // m_playerBytes.
            Player = CreatePlayer("preview", blob, true);

            if (Player == null)
            {
                PhoenixLog.LogError("SetupTownPreviewFromBlob - Cannot create player!");
                return false;
            }

            CreateMap();

            Player.Initialize(this, 0);

            // The preview player takes the viewer's current guild id when one is known.
            if (GuildManager != null && GuildManager.CurrentGuildData != null)
            {
                Player.GuildID = GuildManager.CurrentGuildData.ID;
            }

            InvokeMapLoaded();
            InvokeGuildPlayerPreviewStart();
            return true;
        }

        /// <summary>
        /// Requests only the attacker's bytes, with a null enemy path and forBattle false, so
        /// PlayerBytesLoaded returns early; an empty name requests nothing. The name is stored for
        /// ReCreatePlayer.
        /// </summary>
        void LoadPlayerBytes(string attackerName, string bundleName)
        {
            if (string.IsNullOrEmpty(attackerName) || string.IsNullOrEmpty(attackerName)) return;

            PhoenixLog.Log("Loading player bytes from file.");
            m_temporaryPlayerName = attackerName;

            AssetPath attackerPath = new AssetPath
                                           {
                                               BundleName = bundleName,
                                               Path = attackerName + ".player.bytes"
                                           };

            InvokeLoadPlayerBytes(null, attackerPath, false);
        }

        /// <summary>
        /// Deserializes solo-map player data from bytes and returns null for null input or a failed
        /// parse. ServerSecurityCheck.IsPlayerDataInitializing is true only while deserialization
        /// runs and is cleared on both the success and the failure path.
        /// </summary>
        public PlayerDataSoloCheck LoadSoloMapData(byte[] bytes)
        {
            PlayerDataSoloCheck playerData = null;

            if (bytes == null)
            {
                return null;
            }
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            // The stream is opened read-only over the caller's array and is disposed when the
            // using block ends.
            using (MemoryStream ms = new MemoryStream(bytes, false))
            {
                PhoenixSerializer serializer = new PhoenixSerializer();

                try
                {
                    playerData = (PlayerDataSoloCheck)serializer.Deserialize(ms, null, typeof(PlayerDataSoloCheck));
                }
                catch (Exception e)
                {
                    PhoenixLog.LogError("Error: Cannot load player blob! [" + e.Message + "]");
                    ServerSecurityCheck.IsPlayerDataInitializing = false;
                    return null;
                }
            }
            ServerSecurityCheck.IsPlayerDataInitializing = false;
            return playerData;
        }

        /// <summary>
        /// Starts a battle where both sides are loaded from bundles. A fresh BattleManager is
        /// created after the previous one's events are detached, and SetupBattle then requests both
        /// byte files.
        /// </summary>
        void LoadCustomBattle(string attackerName, string attackerBundle, string defenderName, string defenderBundle)
        {
            if (BattleManager != null)
            {
                BattleManager.DettachEvents();
            }

            BattleManager = new BattleManager(this);

            SetupBattle(false, defenderName, defenderBundle, attackerName, attackerBundle);
        }

        /// <summary>
        /// Requests the attacker's bytes, then sets up the enemy. A solo mission uses its map path,
        /// and any other battle warms up a random opponent. It returns false for an unknown mission
        /// or a SoloTask mission, which is not set up as a battle.
        /// </summary>
        bool LoadBattle(string attackerName, string attackerPath = null)
        {
            if (BattleManager != null)
            {
                BattleManager.DettachEvents();
            }

            BattleManager = new BattleManager(this);

            LoadPlayerBytes(attackerName, attackerPath);
            if (CurrentSoloMission >= 0)
            {
                SoloMapData mission = SoloMapsManager.FindDataByID(CurrentSoloMission);

                if (mission == null || mission.Type == SoloMapData.MissionType.SoloTask)
                {
                    return false;
                }

                // SetupBattle appends ".player.bytes" again, so the suffix is stripped here; for
                // example "m1.player.bytes" becomes "m1".
                string fullPath = mission.MapPath.Path.Replace(".player.bytes", "");
                SetupBattle(false, fullPath, mission.MapPath.BundleName, null, null);
            }
            else
            {
                WarmUpNextEnemy();
            }

            return true;
        }

        /// <summary>
        /// Same routing as the overload above, but the attacker comes from bytes already stored and
        /// is rebuilt before the new BattleManager is created.
        /// </summary>
        void LoadBattle()
        {
            if (m_playerBytes == null)
            {
                PhoenixLog.LogError("Player needs to be loaded first - use g_loadPlayer");
                return;
            }

            ReCreatePlayer();

            if (BattleManager != null)
            {
                BattleManager.DettachEvents();
            }

            BattleManager = new BattleManager(this);

            if (CurrentSoloMission >= 0)
            {
                SoloMapData mission = SoloMapsManager.FindDataByID(CurrentSoloMission);

                if (mission == null || mission.Type == SoloMapData.MissionType.SoloTask) return;

                string fullPath = mission.MapPath.Path.Replace(".player.bytes", "");
                SetupBattle(false, fullPath, mission.MapPath.BundleName, null, null);
            }
            else
            {
                WarmUpNextEnemy();
            }
        }

        /// <summary>
        /// Finds the next opponent. When authenticated, a random player blob is requested from the
        /// server with the last opponent id. Otherwise a local map name is chosen and a PvP battle
        /// is set up from the "PlayersMaps" bundle.
        /// </summary>
        void WarmUpNextEnemy()
        {
            if (m_playerBytes == null)
            {
                PhoenixLog.LogError("Player needs to be loaded first - use g_loadPlayer");
                return;
            }

            if (NetworkManager.Singleton.IsAuthenticated)
            {
                //attack opponents through the server api
                SendPvPGetRandomPlayerBlob(LastAsyncOponentId);
            }
            else
            {
                //attack random local maps
                m_warmupSelectedEnemyName = FindRandomPlayer();

                SetupBattle(true, GetFilePath(m_warmupSelectedEnemyName), "PlayersMaps", null, null);
            }
        }

        /// <summary>
        /// Returns the fixed name "sampleplayer" whatever playerName holds.
        /// </summary>
        public string GetFilePath(string playerName)
        {
            return "sampleplayer";
        }

        /// <summary>
        /// Second phase after warm-up. If either player is missing, both are cleared and the battle
        /// never starts. Otherwise the manager is loaded from game data, the battle-start event is
        /// raised, the timer is reset and both players are re-initialized with their ServerIDs
        /// before StartBattle.
        /// </summary>
        void WarmUpFinish()
        {
            if (m_playerBytes == null)
            {
                PhoenixLog.LogError("Player needs to be loaded first - use g_loadPlayer");
                return;
            }

            if (Player == null || EnemyPlayer == null)
            {
                Player = null;
                EnemyPlayer = null;
                return;
            }

            BattleManager.InitializeFromGameData(CurrentGameData);
            InvokeBattleStart();
            ResetTimer();

            Player.Initialize(this, Player.ServerID);
            EnemyPlayer.Initialize(this, EnemyPlayer.ServerID);
            EnemyPlayer.IsGhost = EnemyPlayer.IsGhost;

            // In replay mode every recorded command is queued at its recorded frame before
            // StartBattle, so the whole replay is scheduled from the first frame on. A missing
            // replay returns after BattleStart has already been raised but without starting the
            // battle.
            if (GlobalGameState == GameState.ReplayMode)
            {
                if (ReplaysManager == null || ReplaysManager.LastReplay == null)
                {
                    PhoenixLog.LogError("Error: Replay does not exists");
                    return;
                }

                Replay replay = ReplaysManager.LastReplay;
                for (int i = 0; i < replay.Commands.Count; i++)
                {
                    CommandsManager.QueueCommandLineForFrame((uint)replay.Commands[i].Frame, replay.Commands[i].Command);
                }
            }

            BattleManager.StartBattle();
        }

        /// <summary>
        /// Leaves a replay by restoring normal time scale and the player bytes saved by PlayReplay.
        /// Pending commands are cleared before the follow-up commands are queued; in the other
        /// order those commands would be wiped too.
        /// </summary>
        void EndReplay()
        {
            Time.timeScale = 1f;
            ReplaysManager.IsDefending = false;
            CommandsManager.ClearQueuedCommands();
            m_playerBytes = m_originalPlayerBytes;

            CommandsManager.QueueCommandLine("g_switchMode edit");
            CommandsManager.QueueCommandLine("g_popAllPopUps");
            CommandsManager.QueueCommandLine("g_setLastReplayWatched " + ReplaysManager.LastWatchedReplayId);
        }

        /// <summary>
        /// Plays replay, or the last replay when none is given; a given replay also becomes
        /// ReplaysManager.LastReplay. The replay's attacker bytes become m_playerBytes so
        /// ReCreatePlayer builds Player from them, and the defender bytes become EnemyPlayer.
        /// </summary>
        public void PlayReplay(Replay replay = null)
        {
            if (ReplaysManager != null)
            {
                if (replay == null && ReplaysManager != null)
                {
                    replay = ReplaysManager.LastReplay;
                }
                else
                {
                    ReplaysManager.LastReplay = replay;
                }
            }

            // A replay without both players' bytes returns to edit mode with an error popup and
            // leaves the current player state untouched.
            if (replay == null ||
                replay.Attacker == null ||
                replay.Defender == null)
            {
                ReplaysManager.IsDefending = false;
                CommandsManager.QueueCommandLine("g_switchMode edit");
                CommandsManager.QueueCommandLine("g_appendPopUp messagePopUp InboxMessage_ReplayError");
                return;
            }
            // Keeps the live player, serialized when present, so EndReplay can put it back into
            // m_playerBytes.
            m_originalPlayerBytes = (Player == null) ? m_playerBytes : Player.SerializeToBytes();

            DEBUG_DestroyMap();
            ResetTimer();

            // The popup close is queued for the frame after the current one, counted on the timer
            // just reset.
            CommandsManager.QueueCommandLineForFrame(Timer.Frame + 1, "g_popAllPopUps");

            m_playerBytes = replay.Attacker;
            ReCreatePlayer();

            EnemyPlayer = CreatePlayer(m_temporaryEnemyName, replay.Defender, false);

            // Missing names in the replay fall back to the rebuilt player's name and to the stored
            // enemy name.
            string attackerName = string.IsNullOrEmpty(replay.AttackerName) ? Player.Name : replay.AttackerName;
            string defenderName = string.IsNullOrEmpty(replay.DefenderName) ? m_temporaryEnemyName : replay.DefenderName;

            // When watching as defender, the display names are swapped, so Player, which holds the
            // attacker's data, shows the defender's name.
            EnemyPlayer.Name = ReplaysManager.IsDefending ? attackerName : defenderName;
            Player.Name = ReplaysManager.IsDefending ? defenderName : attackerName;

            GlobalGameState = GameState.ReplayMode;
            CreateMap();

            // The ids follow the players' data, not the names shown: Player holds the attacker's
            // bytes, and its id seeds its Random as in the recorded battle.
            Player.Initialize(this, replay.AttackerId);
            EnemyPlayer.Initialize(this, replay.DefenderId);

            // The call-to-arms state is rebuilt for Player using the guild level recorded with the
            // replay.
            GuildManager.CallToArms.Initialize(Player,
                                               5, 0,
                                               new List<uint>(), new List<uint>(),
                                               (int)replay.AttackerGuildLevel);

            if (BattleManager != null)
            {
                BattleManager.DettachEvents();
            }

            BattleManager = new BattleManager(this);
            // The manager is reset with the replay's timestamp, where live battles pass 0.
            BattleManager.ResetBattleManager(replay.Timestamp);

            InvokeBattleWarmUpStart();
        }
        #region Research
            /// <summary>
            /// Picks a random rune entity of the given rarity, skipping the entry with ID 0, and
            /// returns null when no entity matches. The pick uses Player.Random, so a player must
            /// be loaded and each call advances that player's generator.
            /// </summary>
            internal RuneEntityData GetRandomRune(RuneRarity rarity)
        {
            List<RuneEntityData> list = new List<RuneEntityData>();
            for (int i = 0; i < RuneEntityManager.ItemsCount; i++)
            {
                RuneEntityData runeEntity = RuneEntityManager.GetDataByIndex(i);
                if (runeEntity.ID == 0) continue;
                if (runeEntity.Rarity == rarity)
                {
                    list.Add(runeEntity);
                }
            }
            if (list.Count == 0)
            {
                return null;
            }
            return list[Player.Random.Next(0, list.Count)];
        }
            #endregion

        #region Prices/Times computations

        /// <summary>
        /// Gem price to skip a wait of seconds. Time under the free threshold (when allowed) and
        /// zero cost nothing, anything up to the first range boundary costs 1, and later ranges are
        /// linear steps. GemsCostRanges and GemsCostPerRange need at least four entries. The
        /// divisions are integer divisions, so adjacent costs must differ and each range must be at
        /// least as wide as its cost step, otherwise the divisor is zero and a
        /// DivideByZeroException is thrown.
        /// </summary>
        public static int GetPriceForAccelerationInSeconds(int seconds, bool useFreeAccelerationTime = true)
        {
            int price = 0;

            List<int> gemsCostRanges = CurrentGameData.GemsCostRanges;
            List<int> gemsCostPerRange = CurrentGameData.GemsCostPerRange;

            // The free-time check runs first, so with the flag on any wait below
            // FreeAccelerationTime is free even past the first range boundary.
            if (useFreeAccelerationTime && seconds < CurrentGameData.FreeAccelerationTime)
            {
                price = 0;
            }
            else if (seconds == 0)
            {
                price = 0;
            }
            else if (seconds <= gemsCostRanges[0])
            {
                price = 1;
            }
            else if (seconds <= gemsCostRanges[1])
            {
                // Example with ranges {60, 3600, 86400, 604800} and costs {1, 20, 260, 1000}:
                // seconds 1800 gives (3600 - 60) / (20 - 1) = 186 seconds per gem, then (1800 -
                // 60) / 186 = 9, plus 1, for a price of 10.
                price = Mathf.FloorToInt((seconds - gemsCostRanges[0])/
                           ((gemsCostRanges[1] - gemsCostRanges[0]) /
                            (gemsCostPerRange[1] - gemsCostPerRange[0])) +
                           gemsCostPerRange[0]);
            }
            else if (seconds <= gemsCostRanges[2])
            {
                price = Mathf.FloorToInt((seconds - gemsCostRanges[1])/
                           ((gemsCostRanges[2] - gemsCostRanges[1]) /
                            (gemsCostPerRange[2] - gemsCostPerRange[1])) +
                           gemsCostPerRange[1]);
            }
            else
            {
                // Beyond the third boundary the last range's rate keeps rising without a cap, so
                // waits longer than the fourth boundary cost more than its listed price.
                price = Mathf.FloorToInt((seconds - gemsCostRanges[2])/
                           ((gemsCostRanges[3] - gemsCostRanges[2]) /
                            (gemsCostPerRange[3] - gemsCostPerRange[2])) +
                           gemsCostPerRange[2]);
            }

            return price;
        }

        /// <summary>
        /// The conversion of missing resources to a price is left entirely to the current game
        /// data's exchange table.
        /// </summary>
        public static int GetPriceForMissingResources(int resourceAmount)
        {
            return CurrentGameData.GetExchangeValue(resourceAmount);
        }
        #endregion

        #region Chat commands
        /// <summary>
        /// Registers the client chat console commands. Some start outgoing actions: login, send,
        /// logout, password request and history request. Others report incoming chat events: joins,
        /// leaves, connection changes, messages, history and errors. Each handler sets Result false
        /// on bad input and otherwise raises the matching chat event or request.
        /// </summary>
        void RegisterChatCommands()
        {
            CommandsManager.RegisterCommand("g_chatLogin", ExecuteCommand_ChatLogin,
                                            "Logins to chat\r\n" +
                                            "Example: \r\n" +
                                            "\tg_chatLogin\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_sendChatMessage", ExecuteCommand_ChatSendMessage,
                                            "Sends message to chat\r\n" +
                                            "Example: \r\n" +
                                            "\tg_sendChatMessage message\r\n", 
                                            EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_chatLogout", ExecuteCommand_ChatLogout,
                                            "Logs out from chat\r\n" +
                                            "Example: \r\n" +
                                            "\tg_chatLogout\r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_chatUserLeft", ExecuteCommand_ChatUserLeft,
                                            "User left chat\r\n" +
                                            "Example: \r\n" +
                                            "\tg_chatUserLeft user\r\n", 
                                            EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_chatUserJoined", ExecuteCommand_ChatUserJoined,
                                            "User joined chat\r\n" +
                                            "Example:\r\n" +
                                            "\tg_chatUserJoined user\r\n", 
                                            EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_connectedToChat", ExecuteCommand_ConnectedToChat,
                                            "Connected to chat\r\n" +
                                            "Example:\r\n" +
                                            "\tg_connectedToChat \r\n", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_disconnectedFromChat", ExecuteCommand_DisconnectedFromChat,
                                            "Disconnected from chat\r\n" +
                                            "Example:\r\n" +
                                            "\tg_disconnectedFromChat \r\n", 
                                            EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_chatMessageRecived", ExecuteCommand_ChatMessageRecived,
                                            "Message recived\r\n" +
                                            "Example:\r\n" +
                                            "\tg_chatMessageRecived from message \r\n", 
                                            EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_chatRequestPassword", ExecuteCommand_RequestChatPassword,
                                            "Send request to get chat password\r\n" +
                                            "Example:\r\n" +
                                            "\tg_chatRequestPassword\r\n", 
                                            EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_getChatHistory", ExecuteCommand_GetChatHistory,
                                            "Send request to get chat history\r\n" +
                                            "Example:\r\n" +
                                            "\tg_getChatHistory\r\n", 
                                            EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_chatHistoryRecived", ExecuteCommand_ChatHistoryRecived,
                                            "Chat history recived\r\n" +
                                            "Example:\r\n" +
                                            "\tg_chatHistoryRecived\r\n", 
                                            EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_chatError", ExecuteCommand_ChatError,
                                            "Error occured\r\n" +
                                            "Example:\r\n" +
                                            "\tg_chatError errorText\r\n", EngineConsoleCommandFlags.Client);
        }

        /// <summary>
        /// Login is refused with Result false while no player is loaded.
        /// </summary>
        void ExecuteCommand_ChatLogin(ConsoleCommandArgs commandArgs)
        {
            if (Player == null)
            {
                commandArgs.Result = false;
                return;
            }

            InvokeChatLogin();
        }

        /// <summary>
        /// Works only when the caller passes a ChatMessageCommandArgs instance that carries the
        /// message and room; any other args type fails with Result false.
        /// </summary>
        void ExecuteCommand_ChatSendMessage(ConsoleCommandArgs commandArgs)
        {
            ChatMessageCommandArgs chatMessageCommandArgs = commandArgs as ChatMessageCommandArgs;

            if (chatMessageCommandArgs == null)
            {
                PhoenixLog.LogError("Invalid type of Command message args, g_sendChatMessage");
                commandArgs.Result = false;
                return;
            }

            InvokeChatSendMessage(chatMessageCommandArgs.Message, chatMessageCommandArgs.ChatRoom);
            
        }

        void ExecuteCommand_ChatLogout(ConsoleCommandArgs commandArgs)
        {
            InvokeChatLogout();
        }

        /// <summary>
        /// Args[0] is the command name, so at least three elements are needed: the user at [1] and
        /// a numeric room at [2]. For example "g_chatUserLeft user1 1" gives ChatRoom value 1. A
        /// non-numeric room makes int.Parse throw FormatException, and the enum cast does not check
        /// that the value is defined.
        /// </summary>
        void ExecuteCommand_ChatUserLeft(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            if (args.Length < 3)
            {
                PhoenixLog.LogError("Invalid number of arguments for g_chatUserLeft");
                commandArgs.Result = false;
                return;
            }
            InvokeUserLeftChat(args[1], (ChatRoom)int.Parse(args[2]));
        }

        /// <summary>
        /// Same argument layout and parsing as g_chatUserLeft: the user at [1] and the numeric room
        /// at [2].
        /// </summary>
        void ExecuteCommand_ChatUserJoined(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            if (args.Length < 3)
            {
                PhoenixLog.LogError("Invalid number of arguments for g_chatUserJoined");
                commandArgs.Result = false;
                return;
            }
            InvokeUserJoinedChat(args[1],(ChatRoom)int.Parse(args[2]));
        }

        void ExecuteCommand_ConnectedToChat(ConsoleCommandArgs commandArgs)
        {
            InvokeConnectedToChat();
        }

        /// <summary>
        /// The received message needs the typed ChatMessageCommandArgs, which supplies the user
        /// name, text, user id and room.
        /// </summary>
        void ExecuteCommand_ChatMessageRecived(ConsoleCommandArgs commandArgs)
        {
            ChatMessageCommandArgs chatMessageCommandArgs = commandArgs as ChatMessageCommandArgs;

            if (chatMessageCommandArgs == null)
            {
                PhoenixLog.LogError("Invalid type of Command message args");
                commandArgs.Result = false;
                return;
            }

            InvokeChatMessageRecived(chatMessageCommandArgs.UserName, chatMessageCommandArgs.Message, chatMessageCommandArgs.UserId, chatMessageCommandArgs.ChatRoom);
        }

        void ExecuteCommand_DisconnectedFromChat(ConsoleCommandArgs commandArgs)
        {
            InvokeDisconnectedFromChat();
        }

        /// <summary>
        /// The password request goes out directly, with no player check and no arguments.
        /// </summary>
        void ExecuteCommand_RequestChatPassword(ConsoleCommandArgs commandArgs)
        {
            SendRequestChatPassword();
        }

        /// <summary>
        /// The room is the only argument and is parsed from Args[1] as an integer cast to ChatRoom.
        /// </summary>
        void ExecuteCommand_GetChatHistory(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            if (args.Length < 2)
            {
                PhoenixLog.LogError("Invalid number of arguments for g_getChatHistory");
                commandArgs.Result = false;
                return;
            }
            InvokeRequestChatHistory((ChatRoom)int.Parse(args[1]));
        }

        /// <summary>
        /// History arrives as ChatHistoryCommandArgs holding the messages and room; any other args
        /// type fails with Result false.
        /// </summary>
        void ExecuteCommand_ChatHistoryRecived(ConsoleCommandArgs commandArgs)
        {
            ChatHistoryCommandArgs chatHistoryCommandArgs = commandArgs as ChatHistoryCommandArgs;

            if (chatHistoryCommandArgs == null)
            {
                PhoenixLog.LogError("Invalid type of Command message args");
                commandArgs.Result = false;
                return;
            }

            InvokeChatHistory(chatHistoryCommandArgs.ChatMessages, chatHistoryCommandArgs.ChatRoom);
        }

        /// <summary>
        /// Only Args[1] is forwarded as the error text, and any later elements are ignored.
        /// </summary>
        void ExecuteCommand_ChatError(ConsoleCommandArgs commandArgs)
        {
            string[] args = commandArgs.Args;
            if (args.Length < 2)
            {
                PhoenixLog.LogError("Invalid number of arguments for g_chatError");
                commandArgs.Result = false;
                return;
            }
            InvokeChatError(args[1]);
        }
        #endregion
    }
}
