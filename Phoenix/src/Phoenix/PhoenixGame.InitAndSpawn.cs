/*
 * Sets up and tears down the game's static data managers and network event hooks, caches behavior
 * trees, and builds the map and its actors for play. Static database loading handles one manager
 * per InitializeDB_Load call, tracked by a shared progress counter, and InitializeDB drives
 * create, the load loop and finalize in that order. CreateMap builds the Map and Scene, then
 * places both players' buildings through CreatePlayerActor and CreateBuildingActorFromData inside
 * a single cell-data update batch. The spawn methods look data up by ID, create an actor, add it
 * to the Scene and raise the actor-created event, while the lookup helpers scan the player's
 * buildings or the entity managers linearly. OnTick advances the scene, players, army and battle
 * each frame unless a map load is pending.
 */
using DalviVan;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework;
using DalviVan.NavMesh;
using Phoenix.Network;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Phoenix
{
public partial class PhoenixGame : Game<PhoenixGame>
{
    /// <summary>
    /// Loads only the m_managersToLoad entry at m_initializeDB_Progress, so callers must call it
    /// repeatedly, and the counter must index a valid entry on entry. On failure the entry is
    /// marked Error and the counter stays put, so a later call retries the same manager. With three
    /// entries that all succeed, the calls return InProgress, InProgress, then Done.
    /// </summary>
    public static PhoenixGame.InitializeDBLoadProgress InitializeDB_Load()
    {
        if (!PhoenixGame.m_managersToLoad[PhoenixGame.m_initializeDB_Progress].Manager.LoadFromAssets(PhoenixGame.m_managersToLoad[PhoenixGame.m_initializeDB_Progress].Bundle, PhoenixGame.m_managersToLoad[PhoenixGame.m_initializeDB_Progress].Path))
        {
            PhoenixGame.m_managersToLoad[PhoenixGame.m_initializeDB_Progress].Progress = PhoenixGame.InitializeDBLoadProgress.Error;
            return PhoenixGame.InitializeDBLoadProgress.Error;
        }
        PhoenixGame.m_managersToLoad[PhoenixGame.m_initializeDB_Progress].Progress = PhoenixGame.InitializeDBLoadProgress.Done;
        // The counter advances only after a successful load, which moves the next call on to the
        // next manager.
        PhoenixGame.m_initializeDB_Progress++;
        if (PhoenixGame.m_initializeDB_Progress < PhoenixGame.m_managersToLoad.Count)
        {
            return PhoenixGame.InitializeDBLoadProgress.InProgress;
        }
        // The list is emptied once every manager has loaded, while the counter keeps its final
        // value.
        PhoenixGame.m_managersToLoad.Clear();
        return PhoenixGame.InitializeDBLoadProgress.Done;
    }

    /// <summary>
    /// Only clears the flag, so the next InitializeDB call runs the full create, load and finalize
    /// sequence again. The managers themselves are not released here.
    /// </summary>
    public static void UninitializeDB()
    {
        PhoenixGame.m_DBsInitialized = false;
    }

    /// <summary>
    /// Returns true at once when the flag is already set, and otherwise stops at the first of the
    /// three stages that fails.
    /// </summary>
    public static bool InitializeDB()
    {
        if (PhoenixGame.m_DBsInitialized)
        {
            return true;
        }
        if (!PhoenixGame.InitializeDB_Create())
        {
            return false;
        }
        PhoenixGame.InitializeDBLoadProgress loadProgress;
        // Spins synchronously until InitializeDB_Load stops reporting InProgress, so every manager
        // loads within this one call. An Error ends the loop at the failing entry.
        while ((loadProgress = PhoenixGame.InitializeDB_Load()) == PhoenixGame.InitializeDBLoadProgress.InProgress)
        {
        }
        if (loadProgress != PhoenixGame.InitializeDBLoadProgress.Done)
        {
            return false;
        }
        // Finalization runs only after every manager has reported Done.
        if (!PhoenixGame.InitializeDB_FinalizeCreate())
        {
            return false;
        }
        return true;
    }

    public override bool Initialize()
    {

		// If base initialization fails, nothing below runs, so no network handlers are attached
		// and no managers are created.
		if(!base.Initialize())
		{
			return false;
		}

		// The handlers attach to the singleton network manager. Shutdown detaches the same five,
		// so any handler added here needs a matching removal there.
		NetworkManager.Singleton.ReceivedNetMessage += new ServerClient.ReceivedNetMessageDelegate(this.ReceivedNetMessage);
		NetworkManager.Singleton.Connected += new NetworkManager.ConnectedDelegate(this.Net_Connected);
		NetworkManager.Singleton.LoginFailed += new NetworkManager.LoginFailedDelegate(this.Net_LoginFailed);
		NetworkManager.Singleton.WrongClient += new NetworkManager.WrongClientDelegate(this.Net_WrongClient);
		NetworkManager.Singleton.Maintenance += new NetworkManager.MaintenanceDelegate(this.Net_Maintenance);
		this.RegisterCommands();
		ActionSlotsManager.RegisterCommands(this);
		Config.RegisterCommands(this.CommandsManager);
		// DEBUG_DestroyMap calls Selection.Clear, so it depends on Initialize having created this.
		this.Selection = new SelectionManager(this);



		this.ReplaysManager = new ReplaysManager(this);
		this.GuildManager = new GuildDataManager(this);
		this.LeagueManager = new LeaguesManager();
		this.MailsManager = new MailsManager();
		this.FriendsManager = new FriendsManager();
		this.NewsManager = new global::NewsManager(this);
		return true;
    }

    public override void Shutdown()
    {
        // Disconnects before unhooking, so events raised during the disconnect still reach these
        // handlers. Removing through a new delegate instance works because delegate equality
        // compares the target and the method.
        NetworkManager.Singleton.DisconnectFromServer(false);
        NetworkManager.Singleton.ReceivedNetMessage -= new ServerClient.ReceivedNetMessageDelegate(this.ReceivedNetMessage);
        NetworkManager.Singleton.Connected -= new NetworkManager.ConnectedDelegate(this.Net_Connected);
        NetworkManager.Singleton.LoginFailed -= new NetworkManager.LoginFailedDelegate(this.Net_LoginFailed);
        NetworkManager.Singleton.WrongClient -= new NetworkManager.WrongClientDelegate(this.Net_WrongClient);
        NetworkManager.Singleton.Maintenance -= new NetworkManager.MaintenanceDelegate(this.Net_Maintenance);
        // The base shutdown runs last, after this class's own cleanup.
        base.Shutdown();
    }

    /// <summary>
    /// Warms the cache with every asset in the BehaviorTrees folder whose name starts with
    /// "preload". It passes ignoreThreading as true, so each tree is read synchronously even when
    /// the logic thread is enabled. A null or empty listing does nothing.
    /// </summary>
    public void PreloadBehaviorTreeToCache()
    {
        string[] allAssetNames = GameBase.FileSystem.GetAllAssetNames("BehaviorTrees");
        if (allAssetNames == null || allAssetNames.Length == 0)
        {
            return;
        }
        for (int i = 0; i < allAssetNames.Length; i++)
        {
            if (allAssetNames[i].StartsWith("preload"))
            {
                this.GetBehaviorTreeFromCache(AssetPath.GetAssetPath("BehaviorTrees", allAssetNames[i]), true);
            }
        }
    }

    /// <summary>
    /// The cache key is the lowercase resource path with ".json" appended when it is missing, so a
    /// PathInResources of "Trees/Archer" gives the key "trees/archer.json". A cache hit returns the
    /// stored value, which can be null if an earlier read found no data.
    /// </summary>
    public BehaviorTree GetBehaviorTreeFromCache(AssetPath path, bool ignoreThreading = false)
    {
        BehaviorTree behaviorTree = null;
        string cacheKey = path.PathInResources.ToLower();
        if (!cacheKey.EndsWith(".json"))
        {
            cacheKey += ".json";
        }
        if (this.m_btCache.ContainsKey(cacheKey))
        {
            behaviorTree = this.m_btCache[cacheKey];
        }
        else
        {
            string filePath = path.Path;
            if (!filePath.EndsWith(".json"))
            {
                filePath += ".json";
            }
			// When the logic thread is enabled and threading is not ignored, the load is handed to
			// InvokeRequestBehaviorTreeLoad and null is returned at once. Nothing is added to the
			// cache on this path.
			if (!ignoreThreading && Config.Current.g_enableLogicThread)
			{
				InvokeRequestBehaviorTreeLoad(new AssetPath() { BundleName = path.BundleName, Path = filePath });
				return null;
			}
			byte[] data = GameBase.FileSystem.ReadAllBytes(path.BundleName, filePath);
            if (data != null && data.Length > 0)
            {
                behaviorTree = BehaviorTree.LoadFromBytes(this, data);
            }
            // The entry is added even when the file was missing or empty, so a failed read is
            // cached as null and later calls return that null without reading again.
            this.m_btCache.Add(cacheKey, behaviorTree);
        }
        return behaviorTree;
    }

    /// <summary>
    /// The key must be in the same normalized form (lowercase, ending in ".json") that
    /// GetBehaviorTreeFromCache builds, or the lookup misses.
    /// </summary>
    public bool HasBehaviorTree(string key)
    {
        return this.m_btCache.ContainsKey(key);
    }

    /// <summary>
    /// The first stored tree wins, because an existing key is never overwritten.
    /// </summary>
    public void AddBehaviorTreeToCache(BehaviorTree bt, string key)
    {
        if (this.m_btCache.ContainsKey(key))
        {
            return;
        }
        this.m_btCache.Add(key, bt);
    }

    /// <summary>
    /// Counts only attacker-side buildings in the scene that report IsBusyWithWorker.
    /// </summary>
    public int CountWorkersAssigned()
    {
        int workersAssigned = 0;
        List<PhoenixActor> allBuildings = this.Scene.GetAllBuildings(PlayerId.PLAYER_ATTACKER);
        for (int i = 0; i < allBuildings.Count; i++)
        {
            if (allBuildings[i].IsBusyWithWorker)
            {
                workersAssigned++;
            }
        }
        return workersAssigned;
    }

    public int CountBuildingWithAction(PlayerMapBuilding.BuildingAction action)
    {
        int buildingCount = 0;
        for (int i = 0; i < this.Player.Map.Buildings.Count; i++)
        {
            if (this.Player.Map.Buildings[i].Action == action)
            {
                buildingCount++;
            }
        }
        return buildingCount;
    }

    /// <summary>
    /// Returns the UniqueID of the first matching building in list order, or -1 when none matches.
    /// </summary>
    public int GetBuildingIDWithAction(PlayerMapBuilding.BuildingAction action)
    {
        for (int i = 0; i < this.Player.Map.Buildings.Count; i++)
        {
            if (this.Player.Map.Buildings[i].Action == action)
            {
                return this.Player.Map.Buildings[i].UniqueID;
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns -1 when no building of the local player has this entity ID.
    /// </summary>
    public int GetBuildingIDFromEntityID(int entityID)
    {
        PlayerMapBuilding building = this.GetBuildingFromEntityID(entityID, null);
        if (building != null)
        {
            return building.UniqueID;
        }
        return -1;
    }

    /// <summary>
    /// A null player falls back to the local Player. The search compares the building's ID field,
    /// not its UniqueID, and returns the first match.
    /// </summary>
    public PlayerMapBuilding GetBuildingFromEntityID(int entityID, Player player = null)
    {
        if (player == null)
        {
            player = this.Player;
        }
        for (int i = 0; i < player.Map.Buildings.Count; i++)
        {
            if (player.Map.Buildings[i].ID == entityID)
            {
                return player.Map.Buildings[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Counts the local player's buildings whose Action is anything other than NONE.
    /// </summary>
    public int CountBuildingWithAnyAction()
    {
        int buildingCount = 0;
        for (int i = 0; i < this.Player.Map.Buildings.Count; i++)
        {
            if (this.Player.Map.Buildings[i].Action != PlayerMapBuilding.BuildingAction.NONE)
            {
                buildingCount++;
            }
        }
        return buildingCount;
    }

    public static bool SetGameDataByName(string gameDataName)
    {
        // Returns false when the manager is missing. When the name is not found, CurrentGameData
        // is overwritten with null and false is returned.
        if (PhoenixGame.GameDataManager == null)
        {
            return false;
        }
        PhoenixGame.CurrentGameData = PhoenixGame.GameDataManager.FindDataByName(gameDataName);
        return PhoenixGame.CurrentGameData != null;
    }

    public static bool SetConfigByName(string configName)
    {
        if (PhoenixGame.ConfigsManager == null)
        {
            return false;
        }
        // SetConfig is called with the lookup result even when that result is null. Success is
        // judged afterwards by whether Config.Current exists and carries the requested name.
        Config.SetConfig(PhoenixGame.ConfigsManager.FindDataByName(configName));
        return Config.Current != null && Config.Current.Name.Equals(configName);
    }

    public BuildingEntityData FindBuildingEntityForActor(PhoenixActor actor)
    {
        // The actor must have a PlayerMapBuilding, because its ID selects the entity data.
        return PhoenixGame.BuildingEntityManager.FindDataByID(actor.PlayerMapBuilding.ID);
    }

    public override void OnTick()
    {
        // While a map load is pending, the whole tick is skipped, base.OnTick included. CreateMap
        // sets this flag at its end.
        if (this.m_mapLoading)
        {
            return;
        }

		base.OnTick();
		// The flag stays raised for the entire simulation step and is lowered only after the
		// Ticked event.
		ServerSecurityCheck.IsExecutingOnServer = true;
		if (this.Scene != null)
		{
			this.Scene.Tick();
			if (this.Player != null)
			{
				this.Player.Tick();
			}
			// The enemy player ticks only while a battle exists and is in the Running state.
			if (this.BattleManager != null && this.BattleManager.BattleState == BattleManager.State.Running && this.EnemyPlayer != null)
			{
				this.EnemyPlayer.Tick();
			}
			// The army ticks here only in edit mode.
			if (this.GlobalGameState == PhoenixGame.GameState.EditMode && this.Player.Army != null)
			{
				this.Player.Army.Tick();
			}
		}
		if (this.BattleManager != null)
		{
			this.BattleManager.Tick();
		}
		// Listeners of Ticked observe the state after the scene, players and battle have all
		// advanced.
		InvokeTicked();
		ServerSecurityCheck.IsExecutingOnServer = false;
    }

    public void CreateMap()
    {
        // The MapLoadingStarted event fires even when CurrentGameData is null and the method
        // returns early.
        System.GC.Collect();
        InvokeMapLoadingStarted();
        if (PhoenixGame.CurrentGameData == null)
        {
            PhoenixLog.LogError("Cannot create map - CurrentGameData is null!");
            return;
        }
        // The width is twice MapSizeX so both players share one grid, and MapSizeX 40 with
        // MapSizeY 40 gives 80 by 40 cells. CreateBuildingActorFromData keeps each building record
        // inside the first half and mirrors the non-attacker's buildings into the other half.
        this.Map = new Map(this, (uint)(PhoenixGame.CurrentGameData.MapSizeX * 2), (uint)PhoenixGame.CurrentGameData.MapSizeY, PhoenixGame.CurrentGameData.CellSize);
        this.Scene = new PhoenixScene(this);
        InvokeActorCreated(this.Map, false);
        // One cell-data batch covers both players' building placement and is closed on both the
        // failure and the success path.
        this.Map.BeginUpdateCellData();
        // Because of short-circuit evaluation, the enemy is not built when the player fails.
        // CreatePlayerActor fails only for a null player.
        if (!this.CreatePlayerActor(this.Player) || !this.CreatePlayerActor(this.EnemyPlayer))
        {
            this.Map.EndUpdateCellData(true);
            return;
        }
        this.Map.EndUpdateCellData(true);
        // Setting m_mapLoading makes OnTick skip frames from here on. MapLoaded is raised after
        // the flag is set.
        this.m_mapLoading = true;
        InvokeMapLoaded();
    }

    /// <summary>
    /// Tears down the scene, the map, the selection and both players. SetupEditMode calls it before
    /// rebuilding.
    /// </summary>
    public void DEBUG_DestroyMap()
    {
        if (this.Scene != null)
        {
            this.Scene.Destroy();
            this.Scene = null;
        }
        if (this.Map != null)
        {
            // The destroyed event for the map is raised before the reference is dropped, so
            // listeners still receive the map object.
            InvokeActorDestroyed(this.Map, null, true);
            this.Map = null;
        }
        this.Selection.Clear();
        this.Player = null;
        this.EnemyPlayer = null;
        System.GC.Collect();
    }

    /// <summary>
    /// For each unit entity, resolves each level index from 0 to MaxLevel-1 to its UnitData and
    /// compares that data's ID with objectDataId. The first match returns the given player's unlock
    /// for that entity, and no match returns null. Levels whose UnitData is missing are skipped.
    /// </summary>
    public UnlockEntity FindUnitUnlockEntityByUnitDataID(Player playerObject, int objectDataId)
    {
        for (int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++)
        {
            UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.GetDataByIndex(i);
            for (int j = 0; j < unitEntityData.MaxLevel; j++)
            {
                int levelDataID = unitEntityData.GetLevel(j);
                UnitData unitData = PhoenixGame.UnitsDataManager.FindDataByID(levelDataID);
                if (unitData != null)
                {
                    if (objectDataId == unitData.ID)
                    {
                        return playerObject.GetUnitEntityByDatabaseID(unitEntityData.ID);
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike the unlock lookup, compares the raw level IDs directly, without resolving them to
    /// UnitData, and returns the first entity owning any matching level.
    /// </summary>
    public UnitEntityData FindUnitEntityByUnitDataID(int unitDataId)
    {
        for (int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++)
        {
            UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.GetDataByIndex(i);
            for (int j = 0; j < unitEntityData.MaxLevel; j++)
            {
                int levelDataID = unitEntityData.GetLevel(j);
                if (unitDataId == levelDataID)
                {
                    return unitEntityData;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Scans spell entities across the fixed SpellEntityData.MaxLevels count. It resolves each
    /// level ID through SpellEntityManager and returns the local Player's unlock on the first
    /// match.
    /// </summary>
    public UnlockEntity FindSpellUnlockEntityBySpellDataId(int objectDataId)
    {
        for (int i = 0; i < PhoenixGame.SpellEntityManager.ItemsCount; i++)
        {
            SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.GetDataByIndex(i);
            for (int j = 0; j < SpellEntityData.MaxLevels; j++)
            {
                int levelDataID = spellEntityData.GetLevel(j);
                SpellEntityData levelData = PhoenixGame.SpellEntityManager.FindDataByID(levelDataID);
                if (levelData != null)
                {
                    if (objectDataId == levelData.ID)
                    {
                        return this.Player.GetSpellEntityByDatabaseID(spellEntityData.ID);
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike the other spawn methods, this one does not add the buff to the Scene. It only raises
    /// the actor-created event.
    /// </summary>
    internal BuffActor SpawnPlayerBuff(Player player, PhoenixActor target, int buffID)
    {
        BuffData buffData = PhoenixGame.BuffsDataManager.FindDataByID(buffID);
        if (buffData == null)
        {
            return null;
        }
        BuffActor buffActor = this.CreateBuffActorFromData(target, buffData, player);
        if (buffActor == null)
        {
            return null;
        }
        InvokeActorCreated(buffActor, false);
        return buffActor;
    }

    /// <summary>
    /// Spawns SquadSize units at cell (x, y) and then consumes the army entry. It requires a
    /// positive Amount, resolvable unit data, and a building that serves the unit entity. If a unit
    /// fails partway, say the third of three, the two already spawned stay in the scene and nothing
    /// is consumed.
    /// </summary>
    public bool SpawnSquad(Player player, ArmyData armyData, int x, int y)
    {
        if (armyData.Amount <= 0)
		{
            PhoenixLog.LogWarning("Trying to spawn squad from an empty slot!");
            return false;
        }
        int unitEntityID = armyData.UnitEntityID;
        UnitData unitData = player.GetUnitDataFromUnitEntityID(unitEntityID, -1);
        if (unitData == null)
        {
            return false;
        }
        int factoryIndex = -1;
        if (player.GetBuildingForUnitEntity(unitEntityID, ref factoryIndex) == null)
        {
            return false;
        }
        for (int i = 0; i < unitData.SquadSize; i++)
        {
            if (this.SpawnArmyUnit(player, armyData, x, y, null) == null)
            {
                return false;
            }
        }
        // Consumption happens once per squad, after all units have spawned, and the method's
        // result is ConsumeUnit's.
        return player.Army.ConsumeUnit(armyData);
    }

    internal PhoenixActor SpawnArmyUnit(Player player, ArmyData armyData, int x, int y, PhoenixActor spawner = null)
    {
        // Only an attacker can spawn from army data, so a defender gets null.
        if (!player.IsAttacker || armyData == null)
        {
            return null;
        }
        UnitData unitData = player.GetUnitDataFromUnitEntityID(armyData.UnitEntityID, -1);
        if (unitData == null)
        {
            return null;
        }
        PhoenixActor phoenixActor = this.CreateUnitActorFromData(x, y, unitData, player, spawner);
        if (phoenixActor == null)
        {
            return null;
        }
        // The actor is added to the Scene before the created event fires, the same order every
        // scene-adding spawn method here uses.
        this.Scene.AddActor(phoenixActor);
        InvokeActorCreated(phoenixActor, false);
        return phoenixActor;
    }

    /// <summary>
    /// The wave index is (whole seconds / Bunker_WaveTimer) - 1, clamped at 0. With a timer of 30,
    /// t=45 gives wave 0 and t=95 gives 3-1=2. An index past the end of the wave list, or a
    /// negative entry in it, spawns nothing.
    /// </summary>
    public bool SpawnBunkerSquad(PhoenixActor spawner)
    {
        BuildingData objectData = spawner.GetObjectData<BuildingData>();
        if (objectData == null)
        {
            return false;
        }
        int waveIndex = Mathf.Max((int)Timer.FixedTimeInSeconds / objectData.Bunker_WaveTimer - 1, 0);
        if (waveIndex >= spawner.PlayerMapBuilding.BunkerWaveUnits.Count)
        {
            return false;
        }
        if (spawner.PlayerMapBuilding.BunkerWaveUnits[waveIndex] < 0)
        {
            return false;
        }
        UnitData unitData = spawner.Player.GetUnitDataFromUnitEntityID(spawner.PlayerMapBuilding.BunkerWaveUnits[waveIndex], -1);
        if (unitData == null)
        {
            return false;
        }
        // Each unit's spawn result is ignored, so a failed unit still counts toward the squad.
        for (int i = 0; i < unitData.SquadSize; i++)
        {
            this.SpawnBunkerUnit(unitData, spawner);
        }
        // The storage cost is subtracted once per squad, not once per unit.
        objectData.StorageCapacity -= unitData.StorageCost;
        return true;
    }

    public PhoenixActor SpawnBunkerUnit(UnitData unitData, PhoenixActor spawner)
    {
        // Units appear at the bunker's stored map cell, owned by the bunker's player, with the
        // bunker as their spawner.
        PhoenixActor phoenixActor = this.CreateUnitActorFromData(spawner.CurrentBuildingMapPosX, spawner.CurrentBuildingMapPosY, unitData, spawner.Player, spawner);
        if (phoenixActor == null)
        {
            return null;
        }
        this.Scene.AddActor(phoenixActor);
        InvokeActorCreated(phoenixActor, false);
        return phoenixActor;
    }

    internal PhoenixActor SpawnPlayerUnitByUnitEntityID(Player player, int unitEntityID, int x, int y, PhoenixActor spawner = null, int forceLevel = -1)
    {
        // forceLevel is passed straight to GetUnitIDFromUnitEntityID. Its default of -1 also
        // leaves the level out of the warning text.
        int unitID = player.GetUnitIDFromUnitEntityID(unitEntityID, forceLevel);
        if (unitID < 0)
        {
            PhoenixLog.LogWarning("Cannot find unit with entity ID " + unitEntityID.ToString() + ((forceLevel == -1) ? "" : (" for level " + forceLevel.ToString())));
            return null;
        }
        return this.SpawnPlayerUnitByUnitID(player, unitID, x, y, spawner);
    }

    /// <summary>
    /// Takes a UnitData ID directly and, unlike SpawnArmyUnit, does not check whether the player is
    /// the attacker.
    /// </summary>
    public PhoenixActor SpawnPlayerUnitByUnitID(Player player, int unitID, int x, int y, PhoenixActor spawner = null)
    {
        UnitData unitData = PhoenixGame.UnitsDataManager.FindDataByID(unitID);
        if (unitData == null)
        {
            return null;
        }
        PhoenixActor phoenixActor = this.CreateUnitActorFromData(x, y, unitData, player, spawner);
        if (phoenixActor == null)
        {
            return null;
        }
        this.Scene.AddActor(phoenixActor);
        InvokeActorCreated(phoenixActor, false);
        return phoenixActor;
    }

    public PhoenixActor SpawnPlayerSpellBySpellID(Player player, int spellId, int x, int y, PhoenixActor spawner = null)
    {
        SpellData spellData = PhoenixGame.SpellsDataManager.FindDataByID(spellId);
        if (spellData == null)
        {
            return null;
        }
        PhoenixActor phoenixActor = this.CreateSpellActorFromData(x, y, spellData, player);
        if (phoenixActor == null)
        {
            return null;
        }
        this.Scene.AddActor(phoenixActor);
        InvokeActorCreated(phoenixActor, false);
        return phoenixActor;
    }

    /// <summary>
    /// Converts cell units to world units. With CellSize 2, range 3 and cell (5, 4), the search
    /// centre is (10, 0, 8) with radius 6. Only Building-type actors are collected, and each one is
    /// destroyed.
    /// </summary>
    public void DestroyBuildingsWithinRange(int range, int x, int y)
    {
        List<PhoenixActor> buildings = new List<PhoenixActor>();
        List<float> distances = new List<float>();
        this.Scene.GetUnitsInRange(new Vector3(x * this.Map.CellSize, 0f, y * this.Map.CellSize), 0f, range * this.Map.CellSize, buildings, distances, true, PhoenixActorType.Building, null);
        for (int i = 0; i < buildings.Count; i++)
        {
            this.Scene.DestroyActor(buildings[i], null, false);
        }
    }

    /// <summary>
    /// Takes a world-space position rather than cell coordinates.
    /// </summary>
    internal PhoenixActor SpawnPlayerBullet(Player player, int bulletId, Vector3 position, PhoenixActor spawner = null)
    {
        BulletData bulletData = PhoenixGame.BulletsDataManager.FindDataByID(bulletId);
        if (bulletData == null)
        {
            return null;
        }
        PhoenixActor phoenixActor = this.CreateBulletActorFromData(position, bulletData, player, spawner);
        if (phoenixActor == null)
        {
            return null;
        }
        this.Scene.AddActor(phoenixActor);
        InvokeActorCreated(phoenixActor, false);
        return phoenixActor;
    }

    /// <summary>
    /// Here spellId is a spell entity ID, and the player's unlock level picks which level's
    /// SpellData is spawned. An unlock Level of 2 spawns GetLevel(2), while a negative level means
    /// the spell is locked and null is returned.
    /// </summary>
    internal PhoenixActor SpawnPlayerSpell(Player player, int spellId, int x, int y)
    {
        SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID(spellId);
        if (spellEntityData == null)
        {
            return null;
        }
        UnlockEntity spellUnlock = player.GetSpellEntityByDatabaseID(spellId);
        if (spellUnlock.Level < 0)
        {
            return null;
        }
        SpellData spellData = PhoenixGame.SpellsDataManager.FindDataByID(spellEntityData.GetLevel(spellUnlock.Level));
        if (spellData == null)
        {
            return null;
        }
        PhoenixActor phoenixActor = this.CreateSpellActorFromData(x, y, spellData, player);
        if (phoenixActor == null)
        {
            return null;
        }
        this.Scene.AddActor(phoenixActor);
        InvokeActorCreated(phoenixActor, false);
        return phoenixActor;
    }

    /// <summary>
    /// Clears the navigation cell the actor occupied, leaving no actor, an empty collision mask and
    /// a weight of 1. For buildings it also recomputes the map normals at the actor's x/z position.
    /// Actors without cell data are left untouched.
    /// </summary>
    internal void DestroyActor(PhoenixActor actorDestroyed)
    {
        if (actorDestroyed.NavMeshCellData == null)
        {
            return;
        }
        actorDestroyed.NavMeshCellData.actor = null;
        actorDestroyed.NavMeshCellData.flags = new CollisionMask(0, 0);
        actorDestroyed.NavMeshCellData.weight = 1f;
        if (actorDestroyed.ActorType == PhoenixActorType.Building)
        {
            this.Map.UpdateVerticesNormals(new Vector2(actorDestroyed.Position.x, actorDestroyed.Position.z));
        }
    }

    public bool SetupEditMode(string playerName, byte[] playerBlob)
    {
        // The name is stored before delegating to the blob overload.
        this.m_temporaryPlayerName = playerName;
        return this.SetupEditMode(playerBlob);
    }

    /// <summary>
    /// The order matters here. It enters edit mode, tears down the map, detaches the battle
    /// manager, selects player bytes, recreates the player and a dummy enemy, builds the map, then
    /// initializes both players. A null or empty blob reuses the previously stored bytes, and the
    /// call fails if none were ever stored.
    /// </summary>
    public bool SetupEditMode(byte[] playerBlob)
    {
        this.GlobalGameState = PhoenixGame.GameState.EditMode;
        this.DEBUG_DestroyMap();
        if (this.BattleManager != null)
        {
            this.BattleManager.DettachEvents();
        }
        this.BattleManager = null;
        if (playerBlob != null && playerBlob.Length > 0)
        {
            this.m_playerBytes = playerBlob;
        }
        if (this.m_playerBytes == null)
        {
            PhoenixLog.LogError("Player needs to be loaded first - use g_loadPlayer");
            return false;
        }
        if (!this.ReCreatePlayer())
        {
            return false;
        }
        this.EnemyPlayer = new Player();
        this.EnemyPlayer.Name = "dummy";
        this.ReplaysManager.IsDefending = false;
        this.CreateMap();
        // Both players are initialized after CreateMap has built their building actors. The enemy
        // uses account 0.
        this.Player.Initialize(this, NetworkManager.Singleton.AccountId);
        this.EnemyPlayer.Initialize(this, 0u);
        InvokeEditModeStart();
        return true;
    }

    /// <summary>
    /// Works only in edit mode. It snapshots the serialized player into m_playerBytes, which
    /// SetupEditMode reuses when it is later called without a blob.
    /// </summary>
    public void UpdatePlayerBytes()
    {
        if (this.Player == null)
        {
            PhoenixLog.LogError("Error: Cannot update player bytes - no player created!");
            return;
        }
        if (this.GlobalGameState == PhoenixGame.GameState.EditMode)
        {
            this.m_playerBytes = this.Player.SerializeToBytes();
            PhoenixLog.Log("Exiting edit mode - updating local player bytes.");
            return;
        }
        PhoenixLog.LogError("Error: Cannot update player bytes outside edit mode!");
    }

    /// <summary>
    /// Returns -1 when no player exists, and int.MaxValue for Hard1, Soft3 and Soft4. Soft1 sums
    /// MaxGold and Soft2 sums MaxElixir over each building's current-level data, so two buildings
    /// with MaxGold 1000 and 1500 give 2500. Any other currency gives 0.
    /// </summary>
    public int ResourceLimit(CurrencyType currency)
    {
        if (this.Player == null)
        {
            PhoenixLog.LogError("Error: No player created!");
            return -1;
        }
        switch (currency)
        {
        case CurrencyType.Hard1:
        case CurrencyType.Soft3:
        case CurrencyType.Soft4:
            return int.MaxValue;
        }
        int limit = 0;
        for (int i = 0; i < this.Player.Map.Buildings.Count; i++)
        {
            PlayerMapBuilding playerMapBuilding = this.Player.Map.Buildings[i];
            BuildingEntityData buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(playerMapBuilding.ID);
            if (buildingEntityData != null)
            {
                // The building's level is an index into the entity's level IDs, which selects that
                // level's BuildingData.
                BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(buildingEntityData.GetLevel(playerMapBuilding.BuildingLevel));
                if (buildingData != null)
                {
                    switch (currency)
                    {
                    case CurrencyType.Soft1:
                        limit += buildingData.MaxGold;
                        break;
                    case CurrencyType.Soft2:
                        limit += buildingData.MaxElixir;
                        break;
                    }
                }
            }
        }
        return limit;
    }

    /// <summary>
    /// Sums ProdutionGold or ProdutionElixir from each building's current-level data, and returns
    /// -1 when no player exists.
    /// </summary>
    public int ResourceProductionPerHour(CurrencyType currency)
    {
        if (this.Player == null)
        {
            PhoenixLog.LogError("Error: No player created!");
            return -1;
        }
        // Any currency other than Soft1 or Soft2 yields 0, since the switch adds nothing for it.
        int production = 0;
        for (int i = 0; i < this.Player.Map.Buildings.Count; i++)
        {
            PlayerMapBuilding playerMapBuilding = this.Player.Map.Buildings[i];
            BuildingEntityData buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(playerMapBuilding.ID);
            if (buildingEntityData != null)
            {
                BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(buildingEntityData.GetLevel(playerMapBuilding.BuildingLevel));
                if (buildingData != null)
                {
                    switch (currency)
                    {
                    case CurrencyType.Soft1:
                        production += buildingData.ProdutionGold;
                        break;
                    case CurrencyType.Soft2:
                        production += buildingData.ProdutionElixir;
                        break;
                    }
                }
            }
        }
        return production;
    }

    /// <summary>
    /// Returns false only for a null player. A player without a map or buildings list succeeds with
    /// no actors. A building whose data or actor cannot be created is logged and skipped without
    /// failing the whole player.
    /// </summary>
    private bool CreatePlayerActor(Player playerObject)
    {
        if (playerObject == null)
        {
            return false;
        }
        if (playerObject.Map == null || playerObject.Map.Buildings == null)
        {
            return true;
        }
        List<PhoenixActor> actors = new List<PhoenixActor>();
        for (int i = 0; i < playerObject.Map.Buildings.Count; i++)
        {
            PlayerMapBuilding playerMapBuilding = playerObject.Map.Buildings[i];
            // Attacker buildings still at UniqueID 0 receive a fresh ID, with the initialization
            // flag raised only around that assignment.
            if (playerObject.IsAttacker && playerMapBuilding.UniqueID == 0)
            {
                ServerSecurityCheck.IsPlayerDataInitializing = true;
                playerMapBuilding.UniqueID = playerObject.GetMapUniqueID();
                ServerSecurityCheck.IsPlayerDataInitializing = false;
            }
            BuildingEntityData buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(playerMapBuilding.ID);
            if (buildingEntityData == null)
            {
                PhoenixLog.Log("Error: Building Entity data not found! (" + playerMapBuilding.ID.ToString() + ")");
            }
            else
            {
                BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(buildingEntityData.GetLevel(playerMapBuilding.BuildingLevel));
                if (buildingData == null)
                {
                    PhoenixLog.LogError(string.Concat(new object[]
                    {
                    "Cannot create building - BuildingData #",
                    playerMapBuilding.ID,
                    " for playerObject #",
                    playerObject.ID,
                    " not found!"
                    }));
                }
                else
                {
                    PhoenixActor phoenixActor = this.CreateBuildingActorFromData(playerObject, buildingData, playerMapBuilding, false);
                    if (phoenixActor == null)
                    {
                        PhoenixLog.LogError(string.Concat(new object[]
                        {
                        "Cannot create building - building actor from BuildingData #",
                        playerMapBuilding.ID,
                        " for playerObject #",
                        playerObject.ID,
                        " not created!"
                        }));
                    }
                    else
                    {
                        // The default action is applied only to a building that has no action yet,
                        // stamped with the current Unix time.
                        if (buildingData.DefaultAction != PlayerMapBuilding.BuildingAction.NONE && phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.NONE)
                        {
                            phoenixActor.PlayerMapBuilding.Action = buildingData.DefaultAction;
                            phoenixActor.PlayerMapBuilding.ActionTimeStamp = RealTime.UnixTimestamp;
                        }
                        // Actors created during attack or replay are marked as coming from battle
                        // mode.
                        if (this.GlobalGameState == PhoenixGame.GameState.AttackMode || this.GlobalGameState == PhoenixGame.GameState.ReplayMode)
                        {
                            phoenixActor.IsFromBattleMode = true;
                        }
                        actors.Add(phoenixActor);
                    }
                }
            }
        }
        // Scene insertion and the created events happen in a second pass, after every building
        // actor of this player has been built.
        for (int j = 0; j < actors.Count; j++)
        {
            this.Scene.AddActor(actors[j]);
            InvokeActorCreated(actors[j], false);
        }
        // The attacker's persistent data is filled with defaults under the same initialization
        // flag.
        if (playerObject.IsAttacker)
        {
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            this.InitAttacker(playerObject);
            ServerSecurityCheck.IsPlayerDataInitializing = false;
        }
        InvokePlayerBuildingsCreated(playerObject);
        return true;
    }

    /// <summary>
    /// Fills missing parts of the attacker's data with defaults and leaves existing parts alone.
    /// The exception is Unlocks, which is rebuilt completely when it is null or when either of its
    /// lists is empty.
    /// </summary>
    private void InitAttacker(Player playerObject)
    {
        // A new SoloMode gets four entries in each list, a 1 first followed by three 0s.
        if (playerObject.SoloMode == null)
        {
            playerObject.SoloMode = new SoloMode();
            playerObject.SoloMode.MissionProgress.Add(1uL);
            playerObject.SoloMode.RewardsCollected.Add(1uL);
            for (int i = 1; i < 4; i++)
            {
                playerObject.SoloMode.MissionProgress.Add(0uL);
                playerObject.SoloMode.RewardsCollected.Add(0uL);
            }
        }
        // Pads TaskProgress with zeros up to four entries, so a count of 1 gains three zeros.
        if (playerObject.SoloMode.TaskProgress.Count < 4)
        {
            int taskCount = playerObject.SoloMode.TaskProgress.Count;
            while (taskCount < 4)
            {
                playerObject.SoloMode.TaskProgress.Add(0uL);
                taskCount++;
            }
        }
        // Each unit and spell entity whose MenuOrderX and MenuOrderY are both below
        // ArmySchoolNumberOfColumns gets an unlock at Level -1. The entry at menu position (0, 0)
        // instead starts at Level 0.
        if (playerObject.Unlocks == null || playerObject.Unlocks.Units.Count == 0 || playerObject.Unlocks.Spells.Count == 0)
        {
            playerObject.Unlocks = new Unlocks();
            for (int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++)
            {
                UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.GetDataByIndex(i);
                if (unitEntityData.MenuOrderX < PhoenixGame.CurrentGameData.ArmySchoolNumberOfColumns && unitEntityData.MenuOrderY < PhoenixGame.CurrentGameData.ArmySchoolNumberOfColumns)
                {
                    UnlockEntity unitUnlock = new UnlockEntity();
                    unitUnlock.Level = -1;
                    unitUnlock.Rune = -1;
                    unitUnlock.Level = -1;
                    unitUnlock.Rune = -1;
                    unitUnlock.DatabaseID = unitEntityData.ID;
                    if (unitEntityData.MenuOrderX == 0 && unitEntityData.MenuOrderY == 0)
                    {
                        unitUnlock.Level = 0;
                    }
                    playerObject.Unlocks.Units.Add(unitUnlock);
                }
            }
            for (int i = 0; i < PhoenixGame.SpellEntityManager.ItemsCount; i++)
            {
                SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.GetDataByIndex(i);
                if (spellEntityData.MenuOrderX < PhoenixGame.CurrentGameData.ArmySchoolNumberOfColumns && spellEntityData.MenuOrderY < PhoenixGame.CurrentGameData.ArmySchoolNumberOfColumns)
                {
                    UnlockEntity spellUnlock = new UnlockEntity();
                    spellUnlock.Level = -1;
                    spellUnlock.Rune = -1;
                    spellUnlock.DatabaseID = spellEntityData.ID;
                    if (spellEntityData.MenuOrderX == 0 && spellEntityData.MenuOrderY == 0)
                    {
                        spellUnlock.Level = 0;
                    }
                    playerObject.Unlocks.Spells.Add(spellUnlock);
                }
            }
        }
        if (playerObject.Inventory == null)
        {
            playerObject.Inventory = new Inventory();
        }
        // A player with no decks gets one empty deck, which becomes the active deck at index 0.
        if (playerObject.Decks.Count < 1)
        {
            playerObject.ActiveDeck = 0;
            playerObject.Decks.Add(new PlayerDeck());
        }
        if (playerObject.ChestManager == null)
        {
            playerObject.ChestManager = new ChestManager();
        }
        // Makes sure the time chest named by the game data exists.
        if (playerObject.FindChest(PhoenixGame.CurrentGameData.TimeChest) == null)
        {
            playerObject.CreateChest(PhoenixGame.CurrentGameData.TimeChest);
        }
        // A new PvPMode gets three zero reward entries, one for each i from 1 to 3.
        if (playerObject.PvPMode == null)
        {
            playerObject.PvPMode = new PvPMode();
            for (int i = 1; i < 4; i++)
            {
                playerObject.PvPMode.RewardsCollected.Add(0uL);
            }
        }
        if (playerObject.SoloMode.StartedSequences == null)
        {
            playerObject.SoloMode.StartedSequences = new TutorialSequences();
        }
    }

    /// <summary>
    /// Rejects a footprint that extends past half the map width or past the map height, checked in
    /// record coordinates. With Width 80, x 38 and SizeX 3, the sum 41 exceeds 40 and null is
    /// returned.
    /// </summary>
    private PhoenixActor CreateBuildingActorFromData(Player playerObject, BuildingData buildingData, PlayerMapBuilding playerMapBuilding, bool generateNavMesh)
    {
        if (buildingData == null || this.Map == null)
        {
            return null;
        }
        int x = playerMapBuilding.X;
        int y = playerMapBuilding.Y;
        if (x + buildingData.SizeX > (int)(this.Map.Width / 2u) || y + buildingData.SizeY > (int)this.Map.Height)
        {
            return null;
        }
        // Non-attacker buildings are mirrored into the opposite half. With Width 80, x 10 and
        // SizeX 3, the new x is 67, covering cells 67 to 69. With Height 40, y 5 and SizeY 2, the
        // new y is 33.
        if (!playerObject.IsAttacker)
        {
            x = (int)(this.Map.Width - (uint)x) - buildingData.SizeX;
            y = (int)(this.Map.Height - (uint)y) - buildingData.SizeY;
        }
        PhoenixActor phoenixActor = new PhoenixActor(this);
        phoenixActor.ActorType = PhoenixActorType.Building;
        // ObjectData and OriginalObjectData are each assigned the result of a separate Clone call
        // on the level data.
        phoenixActor.ObjectData = (buildingData.Clone() as BuildingData);
        phoenixActor.OriginalObjectData = (buildingData.Clone() as BuildingData);
        phoenixActor.Scene = this.Scene;
        phoenixActor.Player = playerObject;
        phoenixActor.Map = this.Map;
        phoenixActor.PlayerMapBuilding = playerMapBuilding;
        phoenixActor.Speed = buildingData.MovementSpeed;
        phoenixActor.Radius = buildingData.Radius;
        phoenixActor.Flags = PhoenixActorFlags.CollisionAvoidanceObstacle;
        // Trees are fetched with ignoreThreading false, so with the logic thread enabled they can
        // be null at creation while their load has only been requested.
        if (phoenixActor.ObjectData.BehaviorTreePath != null)
		{
			phoenixActor.BattleModeBehaviorTree = this.GetBehaviorTreeFromCache(phoenixActor.ObjectData.BehaviorTreePath, false);
        }
        if (phoenixActor.ObjectData.EditModeBehaviorTreePath != null)
		{
			phoenixActor.EditModeBehaviorTree = this.GetBehaviorTreeFromCache(phoenixActor.ObjectData.EditModeBehaviorTreePath, false);
        }
        phoenixActor.Position = new Vector3(x * this.Map.CellSize, 0f, y * this.Map.CellSize);
        phoenixActor.CurrentBuildingMapPosX = x;
        phoenixActor.CurrentBuildingMapPosY = y;
        phoenixActor.NavMeshCellData = new NavMeshGridSourceCell();
        phoenixActor.NavMeshCellData.actor = phoenixActor;
        // The collision flags and mask are converted per side through ConvertFlagsForPlayer.
        phoenixActor.NavMeshCellData.flags = new CollisionMask(buildingData.CollisionFlags.ConvertFlagsForPlayer(playerObject.IsAttacker), buildingData.CollisionMask.ConvertFlagsForPlayer(playerObject.IsAttacker));
        phoenixActor.NavMeshCellData.weight = buildingData.CollisionWeight;
        // With generateNavMesh false, the caller must batch the update itself, as CreateMap does
        // around CreatePlayerActor. With it true, this single cell write gets its own batch.
        if (generateNavMesh)
        {
            this.Map.BeginUpdateCellData();
        }
        // Marks a SizeX by SizeY block of cells starting at the possibly mirrored x and y,
        // pointing them at this actor's cell data.
        this.Map.SetCellData((uint)x, (uint)y, (uint)buildingData.SizeX, (uint)buildingData.SizeY, phoenixActor.NavMeshCellData, phoenixActor.UniqueId);
        if (generateNavMesh)
        {
            this.Map.EndUpdateCellData(true);
        }
        return phoenixActor;
    }
}
}
