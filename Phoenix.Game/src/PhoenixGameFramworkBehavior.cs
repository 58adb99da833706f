/*
 * Connects the Phoenix game logic to Unity visuals by subscribing to game events and turning
 * actors into pooled GameObjects. Initialize prepares settings, the file system and game data, and
 * wires the event handlers; it then starts the music, payment, analytics, notification, chat and
 * news services. Each created actor, and each asset the map will need, is queued as a
 * PrefabsToLoad entry. Every frame UpdateInternal hands the queue to LoadPrebafs, which starts
 * load coroutines that take assets and instances from the nested PrefabDepot pool and mark entries
 * done. While a map loads, the done flags drive MapLoadingProgress and the final
 * InvokeMapLoadedPrefabs call. Destroyed actors give their GameObjects back to the depot,
 * sometimes after a death-animation delay, and the depot also keeps a separate cache of UI rune
 * objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DalviVan;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using DalviVan.MultiplatformSDK;
using Phoenix;
using Phoenix.NetProtocol;

//
// Game Event Dispatcher
// This class handles event requests from Phoenix-Lib and mapps actions to game objects
//
public class PhoenixGameFramworkBehavior : GameFrameworkBehavior<PhoenixGame>
{
	/// <summary>
	/// Read only in CreateBuildingObject: when it is set and the building is not an upgrade, that
	/// method's first branch is taken and no placeholder is shown.
	/// </summary>
	public GameObject m_buildingLoadingPrefab;
	/// <summary>
	/// Instantiated by CreateBuildingObject as a temporary placeholder while a building prefab
	/// loads, only outside map loading. It is scaled by the building's SizeX and destroyed one
	/// second after the real building appears.
	/// </summary>
	public GameObject m_buildingLevelUpPrefab;
	/// <summary>
	/// Passed to PhoenixGame.SetGameDataByName in Initialize, which runs after base.Initialize; the
	/// config name on the next line goes through SetConfigByName the same way.
	/// </summary>
	public string m_gameDataName = "";
	public string m_configName = "";

	[Header("Mana collect animation")]
	public GameObject m_manaCollectAnimPrefab;
	public int m_manaCountUnit = 1;
	public int m_manaCountBuilding = 5;

	/// <summary>
	/// Created in Initialize and used by every load, warm-up and store below, so all actor visuals
	/// share one pool keyed by resource path.
	/// </summary>
	protected PrefabDepot m_prefabs;
	/// <summary>
	/// These five arrays always have two slots, filled by InitHierarchy: index 0 for the
	/// AttackerRoot side and index 1 for the DefenderRoot side.
	/// </summary>
	protected Transform[] m_playerObjects;
	protected Transform[] m_playerBuildings;
	protected Transform[] m_playerUnits;
	protected Transform[] m_playerBullets;
	protected Transform[] m_playerSpells;

	/// <summary>
	/// Set by CreateMapObject from each side's EnvironmentBehaviour and cleared to null when the
	/// map actor is destroyed; UpdateInternal null-checks both before syncing building layers.
	/// </summary>
	protected TerrainBehaviour m_terrainAttacker;
	protected TerrainBehaviour m_terrainDefender;

    private ChatClient m_chatClient;

	protected MusicPlayer m_musicPlayer;

	/// <summary>
	/// LoadPrebafs swaps this list for a fresh one on every run. Each entry carries either an
	/// actor, or a null actor with an asset path to preload and a preload count.
	/// </summary>
	private List<PrefabsToLoad> m_prefabsToLoad = new List<PrefabsToLoad>(100); //Container for PrefabsToLoad (it is actually Phoenix Actors that have Unity visuals)
	
	public PrefabDepot Prefabs { get { return m_prefabs; } }
	public TerrainBehaviour Terrain0 { get { return m_terrainAttacker; } }
	public TerrainBehaviour Terrain1 { get { return m_terrainDefender; } }

	/// <summary>
	/// UpdateInternal recomputes this every frame while IsMapLoading holds; MapLoadingStarted
	/// resets it to 0.
	/// </summary>
	public float MapLoadingProgress = 0.5f;	//Progress of the Map Loading - it can be used in the Launcher screen to show loading progress
	/// <summary>
	/// Holds the size of the map-loading batch at the moment LoadPrebafs adopted it. It is a float,
	/// so the division in UpdateInternal is done in floating point.
	/// </summary>
	public float MapLoadingMapObjectCount = 1f;	//Count of map objects on map (set in LoadPrebafs function) - it can be used in the Launcher screen to show loading progress

	/// <summary>
	/// Created only when the account is not multiplatform and the platform is not web; the two
	/// handlers that use it are subscribed under the same condition.
	/// </summary>
	private NotificationScheduler m_notificationScheduler;

    /// <summary>
    /// Both fields are static, so they are shared by every instance and outlive the scene;
    /// m_ratingUpdated limits UpdateRating to one increment per run of the app.
    /// </summary>
    private static bool m_ratingUpdated;
    /// <summary>
    /// Counts map-loading batches across all instances; once it reaches the config threshold,
    /// LoadPrebafs resets it and clears the prefab depot.
    /// </summary>
    private static int m_loadedMapsCount;

    [SerializeField]
	protected RangeRenderer m_rangeRenderer;
	public RangeRenderer RangeRenderer { get { return m_rangeRenderer; } }

	[SerializeField]
	protected InvalidAreaBehaviour m_invalidAreaRenderer;
	public InvalidAreaBehaviour InvalidArea { get { return m_invalidAreaRenderer; } }

	[SerializeField]
	protected GridRendererBehaviour m_gridRendererBehaviour;
	public GridRendererBehaviour GridRenderer { get { return m_gridRendererBehaviour; } }

	[SerializeField]
	protected TutorialEngine m_tutorialEngine;

	/// <summary>
	/// Order matters here: settings and the file system are supplied before base.Initialize, and
	/// only when missing or of another type, so existing ones are kept. The game instance is read
	/// after base.Initialize. All event handlers are subscribed before any service that could raise
	/// those events starts.
	/// </summary>
	protected override void Initialize()
	{
		// The as-cast yields null both when no settings exist and when the existing settings are
		// not PhoenixGameSettings; either way they are replaced.
		if (GameBase.GameSettings as PhoenixGameSettings == null)
		{
			GameBase.GameSettings = new PhoenixGameSettings();
		}
		PhoenixLog.AddListener(new UnityConsoleListener());
		PhoenixLog.Log("DataPath: " + Application.dataPath);
		PhoenixLog.Log("PersistantDataPath: " + Application.persistentDataPath);
		if (GameBase.FileSystem == null)
		{
			GameBase.FileSystem = new FileSystem();
		}
		PhoenixGame.InitializeDB();
		base.Initialize();
		PhoenixGame p = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		PhoenixGame.SetConfigByName(m_configName);
		PhoenixGame.SetGameDataByName(m_gameDataName);
		// These subscriptions are the only route from the game logic to this class: map loading
		// drives the progress tracking, and created, shown and destroyed actors drive the
		// GameObject pool.
		p.MapLoadingStarted += MapLoadingStarted;
		p.MapLoaded += MapLoaded;
		p.ActorCreated += OnActorCreated;
		p.ActorDestroyed += OnActorDestroyed;
		p.SpellSlotUsed += OnSpellSlotUsed;
		p.ActorShow += OnActorShow;
		p.LoadPlayerBytesRequested += OnLoadPlayerBytes;
		p.LoadReplayBytes += OnLoadReplayBytes;
		p.LoadBehaviorTree += OnLoadBehaviourTree;
		p.CallToArmsUsed += OnCallToArmsUsed;
		// Analytics events from the game are forwarded unchanged to the global analytics service.
		p.AnalyticsEventSend += (eventName, data) => GameBase.Analytics.SendEvent(eventName, data);
		// The depot must exist before the first UpdateInternal, because LoadPrebafs and every load
		// coroutine go through it.
		m_prefabs = new PrefabDepot();
		InitHierarchy();
		if (m_tutorialEngine != null)
		{
			m_tutorialEngine.Initialize();
		}
		CreateMusicPlayer();
		ServerRequests.Initialize(new ServerRequestsConfig(this));
		Payments.GetInstance().Initialize();
		// Runs after the LoadBehaviorTree subscription above, so any such request raised here
		// reaches OnLoadBehaviourTree.
		p.PreloadBehaviorTreeToCache();
		GameBase.Analytics.Initialize();

		var config = new NotificationsConfig();
		RemoteNotifications.Initialize(config);
		// Local notifications are set up only for non-multiplatform, non-web sessions. The two
		// handlers subscribed here unsubscribe the scheduler if the account later turns
		// multiplatform.
		if (!NetworkManager.Singleton.IsMultiplatformAccount && !Application.platform.IsWeb())
		{
			LocalNotifications.Initialize(config);
			m_notificationScheduler = new NotificationScheduler(p, LocalNotifications.Proxy);
			NetworkManager.Singleton.AuthenticationInfoChanged += OnAuthInfoChanged;
			NetworkManager.Singleton.Connected += OnConnected;
		}
		AchievementManager.Initialize(p);
		
		// Check if Chat Client exists
		m_chatClient = ChatClient.GetInstance();
		// ChatClient.GetInstance may return null, in which case chat is skipped.
		if(m_chatClient != null)
			m_chatClient.Initialize(p);
		// The logic thread starts only when the config flag is on, after every handler above is in
		// place.
		if (Config.Current.g_enableLogicThread)
			p.EnableThread();
		// Starts the news download coroutine, bumps the session count once per run of the app, and
		// reconnects to Facebook if a previous connection was saved.
		StartCoroutine(LoadNewsData());
		UpdateRating();
		ReconnectToFacebook();
	}

	private void Start()
	{
		// FontsManager is optional; it receives the game instance only when it exists.
		if (FontsManager.Instance != null)
			FontsManager.Instance.InitializeGame(GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance);
	}

	protected override void Shutdown()
	{
		// Base shutdown runs first; bundles are unloaded only when GameBase.FileSystem is the
		// concrete FileSystem, and the null-conditional skips the call otherwise.
		base.Shutdown();
		(GameBase.FileSystem as FileSystem)?.UnloadAllBundles();
	}

	protected override void UpdateInternal()
	{
		// The network is ticked before the base update, so game logic in base.UpdateInternal sees
		// this frame's network traffic.
		NetworkManager.Singleton.NetworkTick();

		base.UpdateInternal();

		// While the launcher still downloads bundles for a map load, the frame ends here: no
		// prefab loading starts and map-loading progress is not updated.
		if (UpdatePendingDownloads())
			return;

		// Starts coroutines for everything queued since the last frame. During map loading it may
		// first adopt the queue as the tracked batch that the block below checks.
		LoadPrebafs();


		if (IsMapLoading)//If Loading map
		{
			if (m_prefabsToLoadMapLoading != null && m_prefabsToLoadMapLoading.Count > 0)
			{
				//Check if there are Prefabs that are done
				for (int i = 0; i < m_prefabsToLoadMapLoading.Count;)
				{
					if (m_prefabsToLoadMapLoading[i].m_isDone)
						m_prefabsToLoadMapLoading.RemoveAt(i);//Remove Prefab from list if it is done!
					else
						i++;
				}
				// Example: a batch of 40 entries with 10 not yet done gives 1 - 10/40 = 0.75.
				MapLoadingProgress = 1f - m_prefabsToLoadMapLoading.Count / MapLoadingMapObjectCount;
				// When the batch is empty, unused assets are freed and a GC runs before the flag
				// clears. Building layers are then synced on both terrains and the game is told
				// that map prefabs are loaded.
				if (m_prefabsToLoadMapLoading.Count == 0)//If all prefabs are loaded
				{
					Resources.UnloadUnusedAssets();  
					System.GC.Collect();

					IsMapLoading = false;

					//Map synchronization (If terrain's GameObjects are not de-activated at entering the scene)...
					if (m_terrainAttacker != null)
						m_terrainAttacker.UpdateBuildingLayer();
					if (m_terrainDefender != null)
						m_terrainDefender.UpdateBuildingLayer();
					GameInstance.InvokeMapLoadedPrefabs();
				}
			}
			else
			{
				// Reached when no batch was adopted, for example when the queue was empty on the
				// frame after MapLoadingStarted. Map loading then ends at once with progress still
				// at 0.
				IsMapLoading = false;
				GameInstance.InvokeMapLoadedPrefabs();
			}
		}
	}

	/// <summary>
	/// Finds or creates the per-side roots under MapFramework, each with Buildings, Units, Bullets
	/// and Spells children. If MapFramework is missing it logs an error and leaves every array slot
	/// null.
	/// </summary>
	protected void InitHierarchy()
	{
		m_playerObjects = new Transform[2];
		m_playerBuildings = new Transform[2];
		m_playerUnits = new Transform[2];
		m_playerBullets = new Transform[2];
		m_playerSpells = new Transform[2];

		
		// GameObject.Find only returns active objects, so an inactive MapFramework counts as
		// missing.
		GameObject mapFramework = GameObject.Find("MapFramework");
		if (mapFramework == null)
		{
			PhoenixLog.LogError("Map framework object not found!");
			return;
		}

		GameObject roots = GameObject.Find("AttackerRoot");
		GameObject rootd = GameObject.Find("DefenderRoot");

		// An existing AttackerRoot is reused wherever it sits; a new one is parented under
		// MapFramework with its local transform kept (worldPositionStays false).
		if (roots == null)
		{
			m_playerObjects[0] = new GameObject ("AttackerRoot").transform;
			m_playerObjects[0].SetParent(mapFramework.transform, false);
		}
		else
		{
			m_playerObjects[0] = roots.transform; 
		}

		if (rootd == null)
		{
			m_playerObjects[1] = new GameObject ("DefenderRoot").transform;
			m_playerObjects[1].SetParent(mapFramework.transform, false);
		}
		else
		{
			m_playerObjects[1] = rootd.transform; 
		}
		
		// Each missing child is created and parented the same way, so repeated calls reuse the
		// hierarchy rather than duplicating it.
		for (int i = 0; i < 2; i++)
		{
			m_playerBuildings[i] = m_playerObjects[i].FindChild("Buildings");
			if (m_playerBuildings[i] == null)
			{
				m_playerBuildings[i] = new GameObject("Buildings").transform;
				m_playerBuildings[i].SetParent(m_playerObjects[i], false);
			}

			m_playerUnits[i] = m_playerObjects[i].FindChild("Units");
			if (m_playerUnits[i] == null)
			{
				m_playerUnits[i] = new GameObject("Units").transform;
				m_playerUnits[i].SetParent(m_playerObjects[i], false);
			}

			m_playerBullets[i] = m_playerObjects[i].FindChild("Bullets");
			if (m_playerBullets[i] == null)
			{
				m_playerBullets[i] = new GameObject("Bullets").transform;
				m_playerBullets[i].SetParent(m_playerObjects[i], false);
			}

			m_playerSpells[i] = m_playerObjects[i].FindChild("Spells");
			if (m_playerSpells[i] == null)
			{
				m_playerSpells[i] = new GameObject("Spells").transform;
				m_playerSpells[i].SetParent(m_playerObjects[i], false);
			}
		}
	}

	/// <summary>
	/// Set true by MapLoadingStarted and cleared by UpdateInternal once the tracked batch finishes
	/// or was never adopted.
	/// </summary>
	public bool IsMapLoading = false;   //true if the map is loading Phoenix Actors and Prefabs
	/// <summary>
	/// Incremented on every MapLoadingStarted; CheckPendingDownloads looks up the launcher only
	/// when the counter is 1, meaning on the second map load.
	/// </summary>
	private int m_mapLoadingCnt = 0; //counter is used to resolve if the prefab need to be downloaded
	private LauncherBehaviour m_launcherBehaviour = null; //the Launcher Behavior is assigned when pending downloads are checked
	/// <summary>
	/// Stays -1 until CheckPendingDownloads finds the launcher with downloads still pending.
	/// </summary>
	private int m_bundlesLeftToDownload = -1;

    /// <summary>
    /// Does nothing while the actor has no GameObject mapped. While still loading, the mapped
    /// object is the empty loader, so toggling it has no visual effect.
    /// </summary>
    private void OnActorShow(PhoenixActor actor, bool state)
	{
		GameObject go = actor.GetUnityIntegrationData<GameObject>();
		if (go != null)
			go.SetActive(state);
	}

	/// <summary>
	/// Queues asset-only preloads (null actor, asset path, preload count) for what the battle will
	/// need. LoadPrebafs later loads each original and warms that many pooled instances. Without an
	/// enemy player nothing is queued.
	/// </summary>
	private void MapLoaded()
	{
		PhoenixGame p = GameInstance;
		if (p.EnemyPlayer == null)
			return;
		// Index 0 is the local player and index 1 the enemy; playerIdx == 0 is passed to
		// GetBuildingsWithArchetype to pick the side.
		Player[] players = { p.Player, p.EnemyPlayer };
        
        //Preload prefabs for tutorial units
        if (m_tutorialEngine != null && m_tutorialEngine.IsTutorial)
        {
            // During a tutorial each of the two tutorial characters is preloaded once; IDs that do
            // not resolve add nothing.
            int[] unitsId = { PhoenixGame.CurrentGameData.TutorialCharacterA, PhoenixGame.CurrentGameData.TutorialCharacterB };
            for (int i = 0; i < unitsId.Length; i++)
            {
                var characterData = PhoenixGame.CharactersDataManager.FindDataByID(unitsId[i]);
                if (characterData != null)
                {
                    m_prefabsToLoad.Add(new PrefabsToLoad
                    {
                        m_actor = null,
                        m_assetPath = characterData.CharacterPath,
                        m_preloadCount = 1,
                        m_asUpgrade = false
                    });
                }
            }
        }

		// Every preload below except the tutorial characters and call-to-arms uses this count as
		// its pool size, so the config value sets how many copies of each effect are instantiated
		// up front.
		int bulletCache = Config.Current.c_bulletsAndEffects;

		var archideTower = PhoenixGame.ArchetypeDataManager.FindDataByName("Tower");
		// Towers are selected by an archetype mask built from the "Tower" archetype's ID.
		long mask = ArchetypeData.IdToMask(archideTower.ID);

		for (int playerIdx = 0; playerIdx < players.Length; playerIdx++)
		{
			// Attacking towers with assigned effect
			List<PhoenixActor> towers = new List<PhoenixActor>();
			// A fresh list per player keeps each side's towers separate.
			p.Scene.GetBuildingsWithArchetype(mask, towers, playerIdx == 0);
			for (int towerIndex = 0; towerIndex < towers.Count; towerIndex++)
			{
				AttackingObjectData towerData = towers[towerIndex].GetObjectData<AttackingObjectData>();
				if (towerData != null)
				{
					//Tower effects
					if (towerData.ShotEffect != null)
					{
						m_prefabsToLoad.Add(new PrefabsToLoad
						{
							m_actor = null,
							m_assetPath = towerData.ShotEffect,
							m_preloadCount = bulletCache,
							m_asUpgrade = false
						});
					}

					//Bullet data
					if (towerData.Bullet != 0)
					{
						var bulletData = PhoenixGame.BulletsDataManager.FindDataByID(towerData.Bullet);
						if (bulletData != null)
						{
							if (bulletData.PrefabPath != null)
							{
								m_prefabsToLoad.Add(new PrefabsToLoad
								{
									m_actor = null,
									m_assetPath = bulletData.PrefabPath,
									m_preloadCount = bulletCache,
									m_asUpgrade = false
								});
							}
						}
					}
					if (towerData.DestroyEffectPrefab != null)
					{
						m_prefabsToLoad.Add(new PrefabsToLoad
						{
							m_actor = null,
							m_assetPath = towerData.DestroyEffectPrefab,
							m_preloadCount = bulletCache,
							m_asUpgrade = false
						});
					}
					if (towerData.AttackedEffectPrefab != null)
					{
						m_prefabsToLoad.Add(new PrefabsToLoad
							{
								m_actor = null,
								m_assetPath = towerData.AttackedEffectPrefab,
								m_preloadCount = bulletCache,
								m_asUpgrade = false
							});
					}

					//defensive mode of a unit
					if (towers[towerIndex].PlayerMapBuilding.UnitEntityID >= 0)
					{
						var unitEntity = PhoenixGame.UnitEntityManager.FindDataByID(towers[towerIndex].PlayerMapBuilding.UnitEntityID);
						if (unitEntity != null)
						{
							var unitEntityUnlock = players[playerIdx].GetUnitEntityByDatabaseID(unitEntity.ID);
							// The player's unlocked level indexes the entity's Levels array to
							// pick which UnitData ID to load.
							var unitData = PhoenixGame.UnitsDataManager.FindDataByID(unitEntity.Levels[unitEntityUnlock.Level]);
							if (unitData != null)
							{
								if (unitData.PrefabForEnemyPath != null)
								{
									m_prefabsToLoad.Add(new PrefabsToLoad
									{
										m_actor = null,
										m_assetPath = unitData.PrefabForEnemyPath,
										m_preloadCount = bulletCache,
										m_asUpgrade = false
									});
								}

								if (unitData.ShotEffect != null)
								{
									m_prefabsToLoad.Add(new PrefabsToLoad
									{
										m_actor = null,
										m_assetPath = unitData.ShotEffect,
										m_preloadCount = bulletCache,
										m_asUpgrade = false
									});
								}

								if (unitData.Bullet != 0)
								{
									var bulletData = PhoenixGame.BulletsDataManager.FindDataByID(unitData.Bullet);
									if (bulletData != null)
									{
										if (bulletData.PrefabPath != null)
										{
											m_prefabsToLoad.Add(new PrefabsToLoad
											{
												m_actor = null,
												m_assetPath = bulletData.PrefabPath,
												m_preloadCount = bulletCache,
												m_asUpgrade = false
											});
										}
									}
								}
							}
						}
					}
				}
			}




			//Attack units with assigned effect
			if (playerIdx == 0)
			{
				for (int i = 0; i < players[playerIdx].Army.DeckCount; i++)
				{
					var socket = players[playerIdx].Army.GetDeckData(i);
					if (socket != null)
					{
						var unitEntity = PhoenixGame.UnitEntityManager.FindDataByID(socket.UnitEntityID);
						if (unitEntity != null)
						{
							var unitEntityUnlock = players[playerIdx].GetUnitEntityByDatabaseID(unitEntity.ID);
							var unitData = PhoenixGame.UnitsDataManager.FindDataByID(unitEntity.Levels[unitEntityUnlock.Level]);
							if (unitData != null)
							{
								if (unitData.PrefabPath != null)
								{
									m_prefabsToLoad.Add(new PrefabsToLoad
									{
										m_actor = null,
										m_assetPath = unitData.PrefabPath,
										m_preloadCount = bulletCache,
										m_asUpgrade = false
									});
								}
								if (unitData.PrefabForEnemyPath != null)
								{
									m_prefabsToLoad.Add(new PrefabsToLoad
									{
										m_actor = null,
										m_assetPath = unitData.PrefabForEnemyPath,
										m_preloadCount = bulletCache,
										m_asUpgrade = false
									});
								}
								if (unitData.ShotEffect != null)
								{
									m_prefabsToLoad.Add(new PrefabsToLoad
									{
										m_actor = null,
										m_assetPath = unitData.ShotEffect,
										m_preloadCount = bulletCache,
										m_asUpgrade = false
									});
								}
								// On this path the bullet ID is looked up without the 0 check used
								// for towers; a null result adds nothing.
								var bulletData = PhoenixGame.BulletsDataManager.FindDataByID(unitData.Bullet);
								if (bulletData != null)
								{
									if (bulletData.PrefabPath != null)
									{
										m_prefabsToLoad.Add(new PrefabsToLoad
										{
											m_actor = null,
											m_assetPath = bulletData.PrefabPath,
											m_preloadCount = bulletCache,
											m_asUpgrade = false
										});
									}
								}
							}
						}
					}
				}

				//Player Spells with implemented prefab
				for (int i = 0; i < players[playerIdx].SpellSlotsManager.Slots.Count; i++)
				{
					// Slots that are not SpellActionSlot fail the cast and are skipped.
					var spellSlot = players[playerIdx].SpellSlotsManager.Slots[i] as SpellActionSlot;
					if (spellSlot != null)
					{
						var spellData = spellSlot.SpellData;
						if (spellData != null && spellData.PrefabPath != null)
						{
							m_prefabsToLoad.Add(new PrefabsToLoad
							{
								m_actor = null,
								m_assetPath = spellData.PrefabPath,
								m_preloadCount = bulletCache,
								m_asUpgrade = false
							});
						}
					}
				}
			}
		}

		// Call-to-arms is preloaded once for either side, matching the single instance
		// LoadCallToArms takes from the pool.
		if (PhoenixGame.CurrentGameData.CallToArmsPrefabPath != null)
		{
			m_prefabsToLoad.Add(new PrefabsToLoad
			{
				m_actor = null,
				m_assetPath = PhoenixGame.CurrentGameData.CallToArmsPrefabPath,
				m_preloadCount = 1,
				m_asUpgrade = false
			});
		}
	}

	/// <summary>
	/// If the asset fails to load, no original is stored and WarmUpPrefab does nothing. The entry
	/// is still marked done, so a missing asset cannot stall map-loading progress.
	/// </summary>
	private IEnumerator CreateAndWarmUpGameObjectFromDataAsync(PrefabsToLoad prefabToLoad)
	{
		AsyncPrefabLoadResult loadResult = new AsyncPrefabLoadResult();

		yield return StartCoroutine(CreateGameObjectFromDataAsync(prefabToLoad.m_assetPath, loadResult));

		m_prefabs.WarmUpPrefab(prefabToLoad.m_assetPath.PathInResources, prefabToLoad.m_preloadCount);
		prefabToLoad.m_isDone = true;
	}

	/// <summary>
	/// Set by LoadPrebafs to the queue it adopted during map loading; UpdateInternal removes
	/// entries from it as they become done.
	/// </summary>
	private List<PrefabsToLoad> m_prefabsToLoadMapLoading; //the container for Phoenix Actors that need to load before map

	private void MapLoadingStarted() //called when map is loading Phoenix Actors - Phoenix needs Prefabs that needs to be loaded
	{
		// Progress tracking starts here, but the batch itself is adopted on the next LoadPrebafs
		// run.
		IsMapLoading = true; //From this point on we can update a progress bar because we know how many Prefabs we need... 
		MapLoadingProgress = 0; //this variable holds the current state in the range from 0.0f to 1.0f

		CheckPendingDownloads();
	}

	private void CheckPendingDownloads() //Called by MapLoadingStarted 
	{
		// The launcher lookup runs at most once: only when the counter equals 1 and no launcher is
		// held yet.
		if (m_launcherBehaviour == null && m_mapLoadingCnt == 1) //Once (do not look for LauncherBehaviour all the time...)
		{
			// Returning here skips the counter increment below, so the lookup is retried on the
			// next map load.
			if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
				return;

			//GameObject.Find is very slow... it can be replaced by a global LauncherBehaviour variable assigned on OnEnable of LauncherBehaviour
			GameObject launcherGo = GameObject.Find("Launcher");
			if (launcherGo != null)
			{
				GameBase.Analytics.SendEvent("downloadOfNontutorialAssetsTriggered");
                m_launcherBehaviour = launcherGo.GetComponent<LauncherBehaviour>();
				// Downloads are finished only when the launcher reports missing assets; the
				// remaining bundle count is recorded at that moment.
				if (!m_launcherBehaviour.AreAllAssetsDownloaded)
				{
					m_launcherBehaviour.FinishDownloadingAssets(); //for clicker attack this is needed (but it is still very fast...)
					m_bundlesLeftToDownload = m_launcherBehaviour.GetBundlesLeftToProcessNum();
				}
			}
		}
		m_mapLoadingCnt++; //counter is incremented every time MapLoading starts
	}

	/// <summary>
	/// The launcher reference is dropped once it reports zero bundles left and every asset
	/// downloaded. Until then it returns true while downloads are incomplete and at least one map
	/// load has started.
	/// </summary>
	private bool UpdatePendingDownloads() // returns true if is loading
	{
		if (m_launcherBehaviour != null && m_launcherBehaviour.GetBundlesLeftToProcessNum() == 0 && m_launcherBehaviour.AreAllAssetsDownloaded)
			m_launcherBehaviour = null;

		return m_launcherBehaviour != null &&
		       !m_launcherBehaviour.AreAllAssetsDownloaded && m_mapLoadingCnt > 0;
	}

	/// <summary>
	/// Map actors are always queued; every other actor needs ObjectData with a PrefabPath, or it
	/// gets no visual.
	/// </summary>
	private void OnActorCreated(PhoenixActor actor, bool asUpgrade) //Actor Created - the trigger for adding GameObects to the m_prefabsToLoad container for async loading (via LoadPrefabs called from Update)
	{
		if (actor.ActorType != PhoenixActorType.Map && (actor.ObjectData == null || actor.ObjectData.PrefabPath == null))
			return;

		m_prefabsToLoad.Add(new PrefabsToLoad{ m_actor = actor, m_asUpgrade = asUpgrade});
	}

	/// <summary>
	/// The queue is swapped out before any coroutine starts, so actors created while loading land
	/// in the new list for a later frame. During map loading the swapped list is the same object as
	/// the tracked batch.
	/// </summary>
	private void LoadPrebafs()
	{
		if (m_prefabsToLoad.Count == 0)
			return;

		// Only the first run of a map load with a non-empty queue adopts it. Later runs return
		// early while that batch has unfinished entries, so newly created actors wait until it
		// completes.
		if (IsMapLoading) // It should gets called once per scene load, it is a wrapper
		{
			if (m_prefabsToLoadMapLoading?.Count > 0) // map is not fully loaded yet
				return;

			m_prefabsToLoadMapLoading = m_prefabsToLoad;
			MapLoadingMapObjectCount = m_prefabsToLoadMapLoading.Count;

			// Example with a threshold of 3: the depot is cleared on the 3rd, 6th and later
			// batches, before the new batch's coroutines start. ClearDepot only empties the
			// dictionaries.
			m_loadedMapsCount++;
            if (m_loadedMapsCount >= Config.Current.c_numerOfMapLoadsToClearCache)
            {
                m_loadedMapsCount = 0;
                m_prefabs.ClearDepot();
            }
		}

		List<PrefabsToLoad> loadList = m_prefabsToLoad;
		m_prefabsToLoad = new List<PrefabsToLoad>(100);

		for (int i = 0; i < loadList.Count; ++i)
		{
			// Asset-only entries run on this behaviour and are warmed into the pool.
			if (loadList[i].m_actor == null && loadList[i].m_assetPath != null)
			{
				StartCoroutine(CreateAndWarmUpGameObjectFromDataAsync(loadList[i]));
				continue;
			}

			PrefabsToLoad prefabLoad = loadList[i];
			PhoenixActor actor = prefabLoad.m_actor;
			MonoBehaviour mono = this;

			GameObject loader = null;

			if (actor.ActorType == PhoenixActorType.Map)
			{
				loader = new GameObject("Environment Loading");
			}
			else
			{
				loader = new GameObject(actor.ObjectData.Name + " Loading");
			}

			mono = loader.AddComponent<PrefabLoaderBehavior>();

			actor.UnityIntegrationData = loader;

			// Other actor types start no coroutine, and their loader object stays mapped to the
			// actor.
			switch (actor.ActorType)
			{
				case PhoenixActorType.Map:
					mono.StartCoroutine(CreateMapObject(loadList[i]));
					break;
				case PhoenixActorType.Building:
					mono.StartCoroutine(CreateBuildingObject(loadList[i]));
					break;
				case PhoenixActorType.Unit:
					mono.StartCoroutine(CreateUnitObject(loadList[i]));
					break;
				case PhoenixActorType.Bullet:
					mono.StartCoroutine(CreateBulletObject(loadList[i]));
					break;
				case PhoenixActorType.Spell:
					mono.StartCoroutine(CreateSpellObject(loadList[i]));
					break;
				case PhoenixActorType.Buff:
					mono.StartCoroutine(CreateBuffObject(loadList[i]));
					break;
			}
		}
	}

	/// <summary>
	/// Unmaps the actor's GameObject and then either destroys it or returns it to the depot: at
	/// once, or after the death delay while a battle is running.
	/// </summary>
	protected void OnActorDestroyed(PhoenixActor actorDestroyed, PhoenixActor attacker, bool fromMapDestroy)
	{
		GameObject go = actorDestroyed.GetUnityIntegrationData<GameObject>();
		if (go == null)
			return;
		// The mapping is cleared first, so later show or destroy events for this actor find
		// nothing.
		actorDestroyed.UnityIntegrationData = null;

		if (actorDestroyed.ActorType == PhoenixActorType.Map)
		{
			m_terrainAttacker = null;
			m_terrainDefender = null;
		}

		// A loader still mapped means loading is in progress. Destroying it also stops the
		// coroutine running on its PrefabLoaderBehavior, while CreateGameObject runs on this
		// behaviour and checks IsDestroyed itself.
		if (go.GetComponent<PrefabLoaderBehavior>() != null)
		{
			Destroy(go);
			return;
		}

		if (actorDestroyed.ObjectData == null)
		{
			Destroy(go);
			return;
		}

		ActorBehaviour ab = go.GetComponent<ActorBehaviour>();
		AnimatorActorComponent aac = go.GetComponent<AnimatorActorComponent>();

		// The death is deferred only when four things hold together: an AnimatorActorComponent
		// exists, its DeathDelayTime is non-zero, a BattleManager exists, and the battle state is
		// Running. In every other case the object goes straight back to
		// the depot. If there is no PrefabPath in that case, the object is left as it is.
		if (aac == null || (aac != null && aac.DeathDelayTime == 0.0f) || GameInstance.BattleManager == null || GameInstance.BattleManager.BattleState != BattleManager.State.Running)
		{
			if (actorDestroyed.ObjectData.PrefabPath != null)
			{
				if (ab != null)
					ab.ShowMainVisual(false);

				// Bullets and other actors both go back to the pool under the actor's proper asset
				// path; StorePrefab deactivates them.
				if (actorDestroyed.ActorType == PhoenixActorType.Bullet)
				{
					m_prefabs.StorePrefab(go, actorDestroyed.GetProperAssetPath().PathInResources);
					return;
				}

				m_prefabs.StorePrefab(go, actorDestroyed.GetProperAssetPath().PathInResources);
				return;
			}
		}
		else
		{
			// The death animation starts now, and the object returns to the pool after
			// DeathDelayTime seconds.
			aac.TriggerDeath();
			StartCoroutine(PostponedDestroy(go, actorDestroyed.GetProperAssetPath().PathInResources, aac.DeathDelayTime));
		}
	}

	/// <summary>
	/// After the delay the object is stored under the path captured at destroy time, which also
	/// deactivates it.
	/// </summary>
	private System.Collections.IEnumerator PostponedDestroy(GameObject actorGameObject, string path, float time)
	{
		yield return new WaitForSeconds(time);

		m_prefabs.StorePrefab(actorGameObject, path);
	}

	/// <summary>
	/// If a child named "detachable" exists, emission is turned off on every particle system under
	/// the object. The child is then moved to the object's parent so pooling the object does not
	/// hide it, and destroyed 10 seconds later. Returns whether such a child was found.
	/// </summary>
	private bool HandleDetaching(GameObject aGameObject)
	{
		Transform relatedDetachableSys = aGameObject.transform.FindChild("detachable");
		if (relatedDetachableSys != null)
		{
			ParticleSystem[] particleSystems = aGameObject.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem sys in particleSystems)
			{
				var emisionModule = sys.emission;
				emisionModule.enabled = false;
			}
			relatedDetachableSys.parent = aGameObject.transform.parent;
			Object.Destroy(relatedDetachableSys.gameObject, 10.0f);
			return true;
		}
		return false;
	}

	protected void OnSpellSlotUsed(ActionSlot slot)
	{
	}

	protected void OnCallToArmsUsed(Player player, int x, int y)
	{
		// Runs as a coroutine because the prefab may still have to be loaded.
		StartCoroutine(LoadCallToArms(player, x, y));
	}

	protected IEnumerator LoadCallToArms(Player player, int x, int y)
	{
		// Centers the object in the cell. Example: CellSize 2, x = 3 gives 3*2 + 1 = 7 on the x
		// axis; y is fixed at 1.
		var position = new Vector3(x*GameInstance.Map.CellSize + GameInstance.Map.CellSize*0.5f, 1.0f,
			y*GameInstance.Map.CellSize + GameInstance.Map.CellSize*0.5f);

		AsyncPrefabLoadResult loadResult = new AsyncPrefabLoadResult();

		yield return
			StartCoroutine(CreateGameObjectFromDataAsync(PhoenixGame.CurrentGameData.CallToArmsPrefabPath, loadResult));

		if (loadResult.asset == null)
		{
			PhoenixLog.LogError("No CallToArms prefab loaded!");
			yield break;
		}

		// Initialize is called on the loaded original, not on the pooled instance fetched on the
		// next line.
		loadResult.asset.GetComponent<TimedObjecMoveToCache>().Initialize(PhoenixGame.CurrentGameData.CallToArmsPrefabPath.PathInResources);

		// GetPrefab returns an inactive pooled instance, warming new ones from the original if the
		// pool is empty; the instance is placed and activated below.
		GameObject go = Prefabs.GetPrefab(PhoenixGame.CurrentGameData.CallToArmsPrefabPath.PathInResources);
		if (go == null)
			yield break;

		go.transform.position = position;

		go.SetActive(true);
	}

	private void OnAuthInfoChanged(CAuthenticationInfo authInfo)
	{
		// Once the account becomes multiplatform, local notifications stop and this handler
		// removes itself; OnConnected below does the same on connect.
		if (NetworkManager.Singleton.IsMultiplatformAccount)
		{
			m_notificationScheduler.Unsubscribe();
			NetworkManager.Singleton.AuthenticationInfoChanged -= OnAuthInfoChanged;
		}
	}

	private void OnConnected()
	{
		if (NetworkManager.Singleton.IsMultiplatformAccount)
		{
			m_notificationScheduler.Unsubscribe();
			NetworkManager.Singleton.Connected -= OnConnected;
		}
	}

	/// <summary>
	/// Loads through AssetLoader as a nested coroutine. The loaded prefab is stored as the path's
	/// original only when it exists, and StoreOriginal keeps the first original stored for a path.
	/// </summary>
	public IEnumerator CreateGameObjectFromDataAsync(AssetPath assetPath, AsyncPrefabLoadResult result)
	{
		var assetLoader = AssetLoader<GameObject>.LoadAsset(GameBase.FileSystem as FileSystem, assetPath);
		yield return StartCoroutine(assetLoader);

		result.asset = assetLoader.Asset;

		if (result.asset != null) //We Assume that not found prefab file is a typo, therefore it is not cached if not found
			m_prefabs.StoreOriginal(result.asset, assetPath.PathInResources);
	}

	/// <summary>
	/// Same pattern for textures, except StoreTexture overwrites any texture already stored for the
	/// path.
	/// </summary>
	public IEnumerator CreateTextureFromDataAsync(AssetPath assetPath, AsyncPrefabLoadResult result)
	{
		var assetLoader = AssetLoader<Texture>.LoadAsset(GameBase.FileSystem as FileSystem, assetPath);
		yield return StartCoroutine(assetLoader);

		result.texture = assetLoader.Asset;

		if (result.texture != null) //We Assume that not found prefab file is a typo, therefore it is not cached if not found
			m_prefabs.StoreTexture(result.texture, assetPath.PathInResources);
	}

	/// <summary>
	/// Holder for results, because a coroutine cannot return a value to the code that yields on it.
	/// </summary>
	private class CreateGameObjectResult<T> where T : ActorBehaviour
	{
		public GameObject Object { get; set; }
		public T Behavior { get; set; }
	}

	/// <summary>
	/// Takes a pooled instance, or loads the original and then takes one, which warms a fresh pool.
	/// It stops with an empty result if loading fails, the actor is destroyed during loading, or
	/// the instance lacks component T. On success it binds the actor, maps it to the instance and
	/// enables the visuals.
	/// </summary>
	private IEnumerator CreateGameObject<T>(PhoenixActor actor, AssetPath prefabPath, CreateGameObjectResult<T> result)
		where T : ActorBehaviour
	{
		GameObject go = null;
		if (prefabPath != null)
			go = m_prefabs.GetPrefab(prefabPath.PathInResources);

		T ab = null;
		if (go == null)
		{
			AsyncPrefabLoadResult asyncResult = new AsyncPrefabLoadResult();

			yield return StartCoroutine(CreateGameObjectFromDataAsync(prefabPath, asyncResult));

			if (asyncResult.asset == null)
				yield break;

			// This coroutine runs on this behaviour, not on the loader, so it survives the loader
			// being destroyed and must check the actor itself; the original stays cached.
			if (actor.IsDestroyed) //Destroy was called and prefab is already cached... nothing else to do...
				yield break;

			go = m_prefabs.GetPrefab(prefabPath.PathInResources);
			if (go == null)
				yield break;
		}

		// When T is missing, the names and types of all MonoBehaviours on the instance are logged
		// to help find the wrong prefab.
		ab = go.GetComponent<T>();
		if (ab == null)
		{
			var components = go.GetComponents<MonoBehaviour>();
			for (int i = 0; i < components.Length; ++i)
			{
				PhoenixLog.Log(components[i].name + "(" + components[i].GetType() + ")");
			}
			yield break;
		}

		ab.Actor = actor;
		// This replaces the loader in the actor's mapping; callers still hold the loader in a
		// local and destroy it themselves.
		actor.UnityIntegrationData = go;
		ab.EnableComponents();
		ab.ShowMainVisual(true);

		if (result != null)
		{
			result.Object = go;
			result.Behavior = ab;
		}
	}
	
	private IEnumerator CreateBuildingObject(PrefabsToLoad prefabToLoad)
	{
		PhoenixActor actor = prefabToLoad.m_actor;
		bool asUpgrade = prefabToLoad.m_asUpgrade;

		GameObject loader = actor.GetUnityIntegrationData<GameObject>();

		// Sets up the building's visual: an optional placeholder, the pooled instance, rotation by
		// side and replay mode, wall meshes, position and selection state. Every exit path
		// destroys the loader and marks the entry done.
		BuildingData buildingData = actor.GetObjectData<BuildingData>();
		if (buildingData.PrefabPath == null)
		{
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		GameObject placeHolder = null;
		// Example: an upgrade during play, with the level-up prefab set, gets a level-up
		// placeholder scaled by SizeX (a SizeX of 3 triples its scale) at the building's logic
		// position.
		if (!asUpgrade && m_buildingLoadingPrefab != null)
		{
			placeHolder = null;
		}
		else if (m_buildingLevelUpPrefab != null && !IsMapLoading)
		{
			placeHolder = Instantiate(m_buildingLevelUpPrefab);
		}

		if (placeHolder != null)
		{
			Transform placeHolderTransform = placeHolder.transform;
			placeHolderTransform.localScale = placeHolderTransform.localScale * buildingData.SizeX;
			placeHolder.transform.position = actor.LogicPosition;
		}

		CreateGameObjectResult<BuildingActorBehaviour> result =
			new CreateGameObjectResult<BuildingActorBehaviour>();

		yield return StartCoroutine(CreateGameObject(actor, actor.GetProperAssetPath(), result));
		// Both flags are logged before the error to show whether the instance or its component was
		// missing.
		if ((result.Object == null) || (result.Behavior == null))
		{
			PhoenixLog.Log(result.Object != null);
			PhoenixLog.Log(result.Behavior != null);
			PhoenixLog.LogError("Prefab is not available or is missing component: " + actor.GetProperAssetPath().PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		// The actor was destroyed while loading, so the ready instance goes straight back to the
		// pool.
		if (actor.IsDestroyed) //Destroy was called and prefab is already cached... nothing else to do...
		{
			m_prefabs.StorePrefab(result.Object, actor.GetProperAssetPath().PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		if (placeHolder != null)
			Destroy(placeHolder, 1.0f);

		// Defender-side buildings flagged RotatePrefab turn 180 degrees, and a defending replay
		// adds another 180; when both apply the total of 360 equals no turn.
		float rotation = 0.0f;
		if (!actor.Player.IsAttacker && buildingData.RotatePrefab)
			rotation = 180.0f;

		if (GameInstance.ReplaysManager.IsDefending)
			rotation += 180.0f;

		actor.Rotation = Quaternion.Euler(new Vector3(0.0f, rotation, 0.0f));

		result.Object.SetActive(true);

		// Walls rebuild their mesh for the current map cell.
		WallActorComponent wall = result.Object.GetComponent<WallActorComponent>();
		if (wall)
			wall.UpdateWallMesh(actor.CurrentBuildingMapPosX, actor.CurrentBuildingMapPosY, true);

		result.Object.transform.localPosition = actor.LogicPosition;

		// Reapplies selection that happened while the building was still loading.
		if (actor.IsSelected)
			GameInstance.InvokeActorSelected(actor, true, false);

		if (loader != null)
			Destroy(loader);

		prefabToLoad.m_isDone = true;
	}

	/// <summary>
	/// Replaces any existing Environment object with a new root. Under it go the attacker's
	/// environment and the defender's, which is rotated and shifted to sit beside the attacker's.
	/// The map actor is then mapped to the root.
	/// </summary>
	private IEnumerator CreateMapObject(PrefabsToLoad prefabToLoad)
	{
		PhoenixActor actor = prefabToLoad.m_actor;

		GameObject mapGameObject = null;
		// Only the first object tagged Environment is destroyed.
		var envGos = GameObject.FindGameObjectsWithTag("Environment");
		if (envGos.Length > 0)
		{
			Destroy(envGos[0]);
		}

		mapGameObject = new GameObject("Environment");
		mapGameObject.tag = "Environment";

		if (Config.Current.d_showDebugMap)
		{
			var debugMap = new GameObject();
			debugMap.AddComponent<MapBehavior>().m_map = prefabToLoad.m_actor as Map;
			debugMap.name = "DebugMap";
			debugMap.transform.SetParent(mapGameObject.transform);
		}

		bool isAttackerIntegrationActive = true;
		// A coin flip picks which side gets integration active; the defender always receives the
		// opposite value.
		isAttackerIntegrationActive = UnityEngine.Random.Range(0, 2) == 0 ? true : false;


		GameObject loader = actor.GetUnityIntegrationData<GameObject>();

		EnvironmentData env = null;
		int envid = GameInstance.Player.EnvironmentID;
		env = PhoenixGame.EnvironmentDataManager.FindDataByID(envid);
		// An unknown environment ID falls back to the first environment in the data.
		if (env == null)
		{
			env = PhoenixGame.EnvironmentDataManager.GetDataByIndex(0);
		}
		AssetPath attackerEnvPath = env.EnvironmentPrefab;

		AsyncPrefabLoadResult attackerResult = new AsyncPrefabLoadResult();
		yield return StartCoroutine(CreatePrefabCoroutine(attackerEnvPath, mapGameObject.transform, attackerResult));
		if (attackerResult.asset == null)
		{
			PhoenixLog.LogError("Environment Prefab is not available or is missing component: " + attackerEnvPath.PathInResources);
		}
		else
		{
			EnvironmentBehaviour envBehaviour = attackerResult.asset.GetComponent<EnvironmentBehaviour>();
			if (envBehaviour != null)
			{
				envBehaviour.SetIntegrationActive(isAttackerIntegrationActive);

				m_terrainAttacker = envBehaviour.Terrain;
				if (m_terrainAttacker != null)
				{
					m_terrainAttacker.IsDefender = false;
				}
			}
		}
		

		// The defender reuses the attacker's environment unless an enemy exists with a known
		// environment ID.
		AssetPath defenderEnvPath = attackerEnvPath;
		if (GameInstance.EnemyPlayer != null)
		{
			int defenderEnvID = GameInstance.EnemyPlayer.EnvironmentID;
			env = PhoenixGame.EnvironmentDataManager.FindDataByID(defenderEnvID);
			if(env != null)
			{
				defenderEnvPath = env.EnvironmentPrefab;
			}
		}

		AsyncPrefabLoadResult defenderResult = new AsyncPrefabLoadResult();
		yield return StartCoroutine(CreatePrefabCoroutine(defenderEnvPath, mapGameObject.transform, defenderResult));
		if (defenderResult.asset == null)
		{
			PhoenixLog.LogError("Environment Prefab is not available or is missing component: " + defenderEnvPath.PathInResources);
		}
		else
		{
			EnvironmentBehaviour envBehaviour = defenderResult.asset.GetComponent<EnvironmentBehaviour>();
			if (envBehaviour != null)
			{
				envBehaviour.SetIntegrationActive(!isAttackerIntegrationActive);

				m_terrainDefender = envBehaviour.Terrain;
				if (m_terrainDefender != null)
				{
					m_terrainDefender.IsDefender = true;
				}
			}
			// The defender's copy is turned 180 degrees and offset; example with MapSizeX 20,
			// MapSizeY 30 and CellSize 1: local position (40, 0, 30).
			defenderResult.asset.transform.localRotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
			defenderResult.asset.transform.localPosition = new Vector3(2*PhoenixGame.CurrentGameData.MapSizeX*PhoenixGame.CurrentGameData.CellSize, 0, PhoenixGame.CurrentGameData.MapSizeY*PhoenixGame.CurrentGameData.CellSize);
		}

		// The root, not the loader, now represents the map actor, so the map-actor branch of
		// OnActorDestroyed receives it.
		actor.UnityIntegrationData = mapGameObject;

		if (loader != null)
			Destroy(loader);

		prefabToLoad.m_isDone = true;
	}

	/// <summary>
	/// Loads, activates and announces a unit visual. Every exit path destroys the loader and marks
	/// the entry done so map-loading progress can finish.
	/// </summary>
	private IEnumerator CreateUnitObject(PrefabsToLoad prefabToLoad)
	{
		PhoenixActor actor = prefabToLoad.m_actor;

		GameObject loader = actor.GetUnityIntegrationData<GameObject>();

		CreateGameObjectResult<UnitActorBehaviour> result =
			new CreateGameObjectResult<UnitActorBehaviour>();

		yield return StartCoroutine(CreateGameObject(actor, actor.GetProperAssetPath(), result));
		if ((result.Object == null) || (result.Behavior == null))
		{
			PhoenixLog.LogError("Prefab is not available or is missing component: " + actor.ObjectData.PrefabPath.PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		if (actor.IsDestroyed) //Destroy was called and prefab is already cached... nothing else to do...
		{
			m_prefabs.StorePrefab(result.Object, actor.GetProperAssetPath().PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		result.Object.SetActive(true);

		if (loader != null)
			Destroy(loader);

		// The spawn audio hook runs only after the object is active.
		var audioBehavior = result.Object.GetComponent<ActorAudioBehaviour>();
		if (audioBehavior)
		{
			audioBehavior.OnActorSpawned();
		}

		prefabToLoad.m_isDone = true;
	}

	/// <summary>
	/// Loads a bullet from ObjectData.PrefabPath and logs a missing instance and a missing
	/// component as separate errors.
	/// </summary>
	private IEnumerator CreateBulletObject(PrefabsToLoad prefabToLoad)
	{
		PhoenixActor actor = prefabToLoad.m_actor;

		GameObject loader = actor.GetUnityIntegrationData<GameObject>();

		AssetPath resource = actor.ObjectData.PrefabPath;

		CreateGameObjectResult<BulletActorBehaviour> result =
			new CreateGameObjectResult<BulletActorBehaviour>();

		yield return StartCoroutine(CreateGameObject(actor, resource, result));
		if (result.Object == null)
		{
			PhoenixLog.LogError("Prefab is not available: " + actor.ObjectData.PrefabPath.PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		if (result.Behavior == null)
		{
			PhoenixLog.LogError("Prefab is missing component: " + actor.ObjectData.PrefabPath.PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}



		if (actor.IsDestroyed) //Destroy was called and prefab is already cached... nothing else to do...
		{
			m_prefabs.StorePrefab(result.Object, actor.GetProperAssetPath().PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		result.Object.SetActive(true);

		if (loader != null)
			Destroy(loader);

		var audioBehavior = result.Object.GetComponent<ActorAudioBehaviour>();
		if (audioBehavior)
		{
			audioBehavior.OnActorSpawned();
		}

		prefabToLoad.m_isDone = true;
	}

	/// <summary>
	/// Loads a spell visual the same way as units, with AnySpellBehaviour as the required
	/// component.
	/// </summary>
	private IEnumerator CreateSpellObject(PrefabsToLoad prefabToLoad)
	{
		PhoenixActor actor = prefabToLoad.m_actor;

		GameObject loader = actor.GetUnityIntegrationData<GameObject>();

		CreateGameObjectResult<AnySpellBehaviour> result =
			new CreateGameObjectResult<AnySpellBehaviour>();

		AssetPath resource = actor.ObjectData.PrefabPath;

		yield return StartCoroutine(CreateGameObject(actor, resource, result));
		if ((result.Object == null) || (result.Behavior == null))
		{
			PhoenixLog.LogError("Prefab is not available or is missing component: " + actor.ObjectData.PrefabPath.PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		if (actor.IsDestroyed) //Destroy was called and prefab is already cached... nothing else to do...
		{
			m_prefabs.StorePrefab(result.Object, actor.GetProperAssetPath().PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		result.Object.SetActive(true);

		if (loader != null)
			Destroy(loader);

		var audioBehavior = result.Object.GetComponent<ActorAudioBehaviour>();
		if (audioBehavior)
		{
			audioBehavior.OnActorSpawned();
		}

		prefabToLoad.m_isDone = true;
	}

	/// <summary>
	/// A buff is shown only for a BuffActor whose target already has a GameObject; otherwise the
	/// entry is finished without loading anything.
	/// </summary>
	private IEnumerator CreateBuffObject(PrefabsToLoad prefabToLoad)
	{
		PhoenixActor actor = prefabToLoad.m_actor;

		GameObject loader = actor.GetUnityIntegrationData<GameObject>();
		BuffActor buffActor = actor as BuffActor;
		if (buffActor == null)
		{
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		PhoenixActor target = buffActor.Target;
		if (target == null)
		{
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		GameObject targetGo = target.GetUnityIntegrationData<GameObject>();
		if (targetGo == null)
		{
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		AssetPath resource = actor.ObjectData.PrefabPath;

		CreateGameObjectResult<AnyBuffBehaviour> result = new CreateGameObjectResult<AnyBuffBehaviour>();

		yield return StartCoroutine(CreateGameObject(actor, resource, result));
		if ((result.Object == null) || (result.Behavior == null))
		{
			PhoenixLog.LogError("Prefab is not available or is missing component: " + actor.ObjectData.PrefabPath.PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		if (actor.IsDestroyed) //Destroy was called and prefab is already cached... nothing else to do...
		{
			m_prefabs.StorePrefab(result.Object, actor.GetProperAssetPath().PathInResources);
			if (loader != null)
				Destroy(loader);

			prefabToLoad.m_isDone = true;
			yield break;
		}

		result.Object.SetActive(true);

		AttachmentComponent targetAttachment = targetGo.GetComponent<AttachmentComponent>();

		// Attachment buffs parent to the target's m_buff point and get it as laser emitter. Aura
		// buffs parent to m_aura, and anything else, including missing points, parents to the
		// target root.
		if (buffActor.GetObjectData<BuffData>()?.AttachmentPlace == BuffData.AttachmentPoint.Attachment && targetAttachment?.m_buff != null)
		{
			result.Object.transform.SetParent(targetAttachment.m_buff, false);
			((BuffAssetBehaviour)result.Behavior).SetLaserEmmiter(targetAttachment.m_buff);
		}
		else if (buffActor.GetObjectData<BuffData>()?.AttachmentPlace == BuffData.AttachmentPoint.Aura && targetAttachment?.m_aura != null)
		{
			result.Object.transform.SetParent(targetAttachment.m_aura, false);
		}
		else
		{
			result.Object.transform.SetParent(targetGo.transform);
		}

		// Zeroing the local position puts the buff at its parent's origin, whichever parenting
		// branch ran.
		result.Object.transform.localPosition = new Vector3(0f, 0f, 0f);

		if (loader != null)
			Destroy(loader);

		var audioBehavior = result.Object.GetComponent<ActorAudioBehaviour>();
		if (audioBehavior)
		{
			audioBehavior.OnActorSpawned();
		}

		prefabToLoad.m_isDone = true;
	}

	/// <summary>
	/// Gets an active instance from the pool or loads one, then parents it with its local transform
	/// kept; result.asset ends up as the instance, not the original.
	/// </summary>
	public IEnumerator CreatePrefabCoroutine(AssetPath assetPath, Transform parentTransform, AsyncPrefabLoadResult result = null)
	{
		// The three conditions together exit whenever assetPath is null or Path is empty, whatever
		// BundleName holds.
		if ((assetPath == null) ||
			(string.IsNullOrEmpty(assetPath.BundleName) && string.IsNullOrEmpty(assetPath.Path)) ||
			(!string.IsNullOrEmpty(assetPath.BundleName) && string.IsNullOrEmpty(assetPath.Path)))
		{
			yield break;
		}

		GameObject go = m_prefabs.GetPrefab(assetPath.PathInResources);

		// Callers may pass null; a local holder then keeps the load result, and the caller sees
		// nothing.
		if (result == null)
			result = new AsyncPrefabLoadResult();

		if (go == null)
		{
			yield return StartCoroutine(CreateGameObjectFromDataAsync(assetPath, result));
			if (result.asset == null)
			{
				yield break;
			}
			go = Prefabs.GetPrefab(assetPath.PathInResources);
		}

		result.asset = go;

		if (go != null)
		{
			go.SetActive(true);
			if (parentTransform != null)
				go.transform.SetParent(parentTransform, false);
		}
	}


	public IEnumerator CreateTextureCoroutine(AssetPath assetPath, AsyncPrefabLoadResult result)
	{
		if ((assetPath == null) ||
			(string.IsNullOrEmpty(assetPath.BundleName) && string.IsNullOrEmpty(assetPath.Path)) ||
			(!string.IsNullOrEmpty(assetPath.BundleName) && string.IsNullOrEmpty(assetPath.Path)))
		{
			yield break;
		}

		// GetTexture first tries the cache and then a synchronous file-system open; the
		// asynchronous load only runs when both yield nothing.
		Texture tex = Prefabs.GetTexture(assetPath);

		if (result == null)
			result = new AsyncPrefabLoadResult();

		if (tex == null)
		{
			yield return StartCoroutine(CreateTextureFromDataAsync(assetPath, result));
			if (result.asset == null)
			{
				yield break;
			}
			tex = Prefabs.GetTexture(assetPath);
		}

		result.texture = tex;
	}
	
 

    void OnLoadPlayerBytes(AssetPath defender, AssetPath attacker = null, bool forBattle = false)
	{
		// Loading is asynchronous, so the game is notified later through a queued command, not by
		// a return value.
		StartCoroutine(LoadPlayerBytes(defender, attacker, forBattle));
	}

	/// <summary>
	/// Reads the defender bytes into Enemy and the attacker bytes into Player; a null path skips
	/// that side. If either load fails, the coroutine logs and ends without queueing
	/// g_playerBytesLoaded.
	/// </summary>
	private IEnumerator LoadPlayerBytes(AssetPath defender = null, AssetPath attacker = null, bool forBattle = false)
	{
		var commandArgs = new PlayerLoadedCommandArgs();
		commandArgs.ForBattle = forBattle;
		if (defender != null)
		{
			var result = new AsyncPrefabLoadResult();
			yield return StartCoroutine(CreateTextAssetFromDataAsync(defender, result));

			if (result.textAsset != null)
			{
				commandArgs.Enemy = result.textAsset.bytes;
			}
			else
			{
				PhoenixLog.LogError("Enemy couldn't be loaded: " + defender);
				yield break;
			}
		}
		if (attacker != null)
		{
			var result = new AsyncPrefabLoadResult();
			yield return StartCoroutine(CreateTextAssetFromDataAsync(attacker, result));

			if (result.textAsset != null)
			{
				commandArgs.Player = result.textAsset.bytes;
			}
			else
			{
				PhoenixLog.LogError("Player couldn't be loaded: " + attacker);
				yield break;
			}
		}

		GameInstance.CommandsManager.QueueCommandLine("g_playerBytesLoaded", commandArgs);
	}
	
	/// <summary>
	/// Loads a TextAsset with no caching; result.textAsset is null on failure.
	/// </summary>
	public IEnumerator CreateTextAssetFromDataAsync(AssetPath assetPath, AsyncPrefabLoadResult result)
	{
		var assetLoader = AssetLoader<TextAsset>.LoadAsset(GameBase.FileSystem as FileSystem, assetPath);
		yield return StartCoroutine(assetLoader);

		result.textAsset = assetLoader.Asset;
	}

	private void CreateMusicPlayer()
	{
		// With no music player configured in game data, none is created and m_musicPlayer stays
		// null.
		if (PhoenixGame.CurrentGameData.MusicPlayer == null)
		{
			return;
		}
		StartCoroutine(LoadMusicPlayer(PhoenixGame.CurrentGameData.MusicPlayer));
	}

	private IEnumerator LoadMusicPlayer(AssetPath musicPlayerPath)
	{
		var assetLoader = AssetLoader<GameObject>.LoadAsset(GameBase.FileSystem as FileSystem, musicPlayerPath);
		yield return StartCoroutine(assetLoader);

		// The loaded asset is instantiated and its MusicPlayer component kept.
		GameObject musicPlayerGo = Instantiate(assetLoader.Asset);
		if (musicPlayerGo != null)
		{
			m_musicPlayer = musicPlayerGo.GetComponent<MusicPlayer>();
		}
	}

	public delegate void AfterAssetLoadDelegate(AssetPath assetPath, Vector3 position, Quaternion rotation, AsyncPrefabLoadResult result);

	/// <summary>
	/// Position and rotation are only passed through to the callback; the loader applies neither.
	/// </summary>
	public void AsyncLoadAndInitAsset(AssetPath assetPath, Vector3 position, Quaternion rotation, AfterAssetLoadDelegate action)
	{
		StartCoroutine(LoadAssetAndInitResult(assetPath, position, rotation, action));
	}

	/// <summary>
	/// The callback always runs, even when the path was invalid or loading failed, in which case
	/// result.asset is null.
	/// </summary>
	private IEnumerator LoadAssetAndInitResult(AssetPath assetPath, Vector3 position, Quaternion rotation, AfterAssetLoadDelegate action)
	{
		AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
		yield return StartCoroutine(CreatePrefabCoroutine(assetPath, null, result));
		action(assetPath, position, rotation, result);
	}

	private void OnLoadBehaviourTree(AssetPath path)
	{
		StartCoroutine(LoadBehaviorTree(path));
	}

	private IEnumerator LoadBehaviorTree(AssetPath path)
	{
		PhoenixGame game = GameInstance;

		// The cache key is the lowercased path with ".json" ensured. Example: "AI/Tower" becomes
		// "ai/tower.json", and "x.json" stays unchanged.
		string key = path.PathInResources.ToLower();

		if (!key.EndsWith(".json"))
			key += ".json";

		// Trees already cached are not reloaded; a tree is cached only when the bytes parse to a
		// non-null tree.
		if (game.HasBehaviorTree(key))
			yield break;
		var result = new AsyncPrefabLoadResult();
		yield return StartCoroutine(CreateTextAssetFromDataAsync(path, result));
		BehaviorTree btree = null;
		if (result.textAsset != null)
		{
			btree = BehaviorTree.LoadFromBytes(game, result.textAsset.bytes);
			if (btree != null)
				game.AddBehaviorTreeToCache(btree, key);
		}
	}

	void OnLoadReplayBytes(AssetPath replay)
	{
		StartCoroutine(LoadReplayBytes(replay));
	}

	/// <summary>
	/// Always queues g_replayBytesLoaded: with Result false for a null path or a failed load, or
	/// with the parsed replay and ReplaceDefender true on success.
	/// </summary>
	private IEnumerator LoadReplayBytes(AssetPath replay)
	{
		var commandArgs = new ReplayCommandArgs();
		if (replay == null)
		{
			commandArgs.Result = false;
		}
		else
		{
			var result = new AsyncPrefabLoadResult();
			yield return StartCoroutine(CreateTextAssetFromDataAsync(replay, result));

			if (result.textAsset != null)
			{
				commandArgs.Replay = ReplaysManager.ReplayFromBytes(result.textAsset.bytes);
				commandArgs.ReplaceDefender = true;
			}
			else
			{
				PhoenixLog.LogError("Replay couldn't be loaded");
				commandArgs.Result = false;
			}
		}

		GameInstance.CommandsManager.QueueCommandLine("g_replayBytesLoaded", commandArgs);
	}

	/// <summary>
	/// Both rune methods simply forward to the depot.
	/// </summary>
	public GameObject RuneCacheGetFromPrefabAndID(GameObject runePrefab, int runeEntityID, int runeInventoryID = -1)
	{
		return Prefabs.RuneCacheGetFromPrefabAndID(runePrefab, runeEntityID, runeInventoryID);
	}

	public void RuneCacheReturn(GameObject runePrefab, GameObject rune)
	{
		Prefabs.RuneCacheReturn(runePrefab, rune);
	}

    /// <summary>
    /// Pools Unity objects by resource path: one original per path, a list of inactive instances
    /// per path, and textures per path. It also keeps a separate cache of rune objects keyed by
    /// prefab and rune entity ID.
    /// </summary>
    public class PrefabDepot
    {
        /// <summary>
        /// One cache entry per pair of prefab and rune entity ID; runes are reused first-in,
        /// first-out.
        /// </summary>
        private class CachedRuneList
        {
            public GameObject m_prefab;
            public int m_runeEntID;
            public List<GameObject> m_runes = new List<GameObject>();
        }
        /// <summary>
        /// Added to each rune container; when the container is destroyed, its first child rune is
        /// handed back to the cache.
        /// </summary>
        private class OnDestroyMoveToCache : MonoBehaviour
        {
            public GameObject m_prefab;
            void OnDestroy()
            {
                PhoenixGameFramworkBehavior phxFw = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
                if (phxFw != null && gameObject != null && gameObject.transform.childCount > 0 && gameObject.transform.GetChild(0) != null && gameObject.transform.GetChild(0).gameObject != null)
                {
                    phxFw.RuneCacheReturn(m_prefab, gameObject.transform.GetChild(0).gameObject);
                }
            }
        }

        private List<CachedRuneList> m_runeCache = new List<CachedRuneList>();

        private Dictionary<string, GameObject> depotOriginal;
        private Dictionary<string, List<GameObject>> depot;
        private Dictionary<string, Texture> textureDepot;

        public PrefabDepot()
        {
            depot = new Dictionary<string, List<GameObject>>();
            depotOriginal = new Dictionary<string, GameObject>();
            textureDepot = new Dictionary<string, Texture>();
        }

        /// <summary>
        /// Only the dictionaries are emptied, so later lookups must reload originals; the rune
        /// cache is not touched.
        /// </summary>
        public void ClearDepot()
        {
            depot.Clear();
            depotOriginal.Clear();
            textureDepot.Clear();
        }

        /// <summary>
        /// Return the original prefab.
        /// </summary>
        /// <returns>Original Prefab</returns>
        public GameObject GetOriginalPrefab(string path)
        {
            if (depotOriginal.ContainsKey(path))
                return depotOriginal[path];
            return null;
        }

        /// <summary>
        /// Return a cached or loaded prefab
        /// </summary>
        /// <param name="path">Resources path</param>
        /// <param name="cacheInstances">How many instances of the prefab should be cached at the same time.</param>
        /// <returns>Instantiated prefab (not from Resources).</returns>
        public GameObject GetPrefab(string path, int cacheInstances = 3)
        {
            if (depot.ContainsKey(path))
            {
                List<GameObject> prefabs = depot[path];
                int cnt = prefabs.Count;
                if (cnt > 0)
                {
                    GameObject go = prefabs[cnt - 1];
                    prefabs.RemoveAt(cnt - 1);

                    return go;
                }
            }

            if (depotOriginal.ContainsKey(path))
            {
                WarmUpPrefab(path, cacheInstances);
                return GetPrefab(path);
            }

			return null;
        }

        /// <summary>
        /// This function instantiates multiple instances of the prefab, hides  them, and caches them.
        /// </summary>
        /// <param name="path">Resources path</param>
        /// <param name="cacheInstances">How many instances of the prefab should be cached at the same time.</param>
        public void WarmUpPrefab(string path, int cacheInstances = 3)
        {
            if (depotOriginal.ContainsKey(path))
            {
                if (depot.ContainsKey(path))// Dictionary contains a List<GameObject> for the prefab
                {
                    if (depot[path].Count >= cacheInstances) // Cache contains enought prefabs
                        return;
                }

                for (int i = 0; i < cacheInstances; i++)
                {
                    GameObject instance = Instantiate(depotOriginal[path]);

                    if (instance != null)
                    {
                        StorePrefab(instance, path);

                        if (i == 0)
                        {
                            // Only the first new instance is scanned; every AudioSource clip in
                            // it, inactive children included, is passed to PlaySound with 0.0f.
                            AudioSource[] audios = instance.GetComponentsInChildren<AudioSource>(true);
                            for (int j = 0; j < audios.Length; j++)
                            {
                                UIBehaviour.Instance.PlaySound(audios[j].clip, 0.0f);
                            }
                        }
                    }
                }
            }
        }

        public Texture GetTexture(AssetPath path)
        {
            if (textureDepot.ContainsKey(path.PathInResources))
                return textureDepot[path.PathInResources];

            Texture texture = GameBase.FileSystem.OpenTextAsset<Texture>(path);
            if (texture != null)
            {
                StoreTexture(texture, path.PathInResources);
            }

            return texture;
        }

        /// <summary>
        /// Null textures are ignored, and a texture stored again for a path replaces the old one.
        /// </summary>
        public void StoreTexture(Texture texture, string path)
        {
            if (texture == null)
                return;
            if (textureDepot.ContainsKey(path))
            {
                textureDepot[path] = texture;
            }
            else
            {
                textureDepot.Add(path, texture);
            }
        }

        public void StoreOriginal(GameObject prefab, string path)
        {
            // The first original stored for a path wins; later calls are ignored.
            if (!depotOriginal.ContainsKey(path))
            {
                depotOriginal.Add(path, prefab);
            }
        }

        /// <summary>
        /// Disables the prefab and stores it in the cache.
        /// </summary>
        /// <param name="prefab"></param>
        /// <param name="path"></param>
        public void StorePrefab(GameObject prefab, string path)
        {
            if (!depot.ContainsKey(path))
            {
                depot.Add(path, new List<GameObject>());
            }

            depot[path].Add(prefab);

            ActorBehaviour ab = prefab.GetComponent<ActorBehaviour>();
            if (ab != null)
            {
                ab.DisableComponents();
            }
            prefab.SetActive(false);
        }

		/// <summary>
		/// Matches on prefab and entity ID only, so runeInventoryID only affects newly built runes.
		/// Every call returns a new container. Falling out of the loop means no entry matched, and
		/// a new cache entry is created.
		/// </summary>
		public GameObject RuneCacheGetFromPrefabAndID(GameObject runePrefab, int runeEntityID, int runeInventoryID = -1)
        {
            int i = 0;
            for (; i < m_runeCache.Count; ++i)
            {
                if (m_runeCache[i] != null && m_runeCache[i].m_prefab == runePrefab && m_runeCache[i].m_runeEntID == runeEntityID)
                {
                    if (m_runeCache[i].m_runes.Count > 0)
                    {
                        // Runes are reused first-in, first-out. Destroyed runes are dropped
                        // from the list and a new rune is built instead.
                        GameObject rune = m_runeCache[i].m_runes[0];
                        m_runeCache[i].m_runes.RemoveAt(0);
                        if (rune == null)
                        {
                            // Once one destroyed rune is found, every other destroyed rune in the
                            // list is purged before a new one is built.
                            m_runeCache[i].m_runes.RemoveAll(r => r == null);
                            return RuneCacheContain(runePrefab, RuneCacheCreateRune(runePrefab, runeEntityID, runeInventoryID));
                        }
                        rune.SetActive(true);
                        return RuneCacheContain(runePrefab, rune);
                    }
                    else
                    {    //create new
                        return RuneCacheContain(runePrefab, RuneCacheCreateRune(runePrefab, runeEntityID, runeInventoryID));
                    }
                }
            }
            if (i == m_runeCache.Count)
            {    // create new stack for this type of prefab and return new rune
                m_runeCache.Add(new CachedRuneList { m_prefab = runePrefab, m_runeEntID = runeEntityID });
                return RuneCacheContain(runePrefab, RuneCacheCreateRune(runePrefab, runeEntityID, runeInventoryID));
            }

            return null;
        }
        /// <summary>
        /// Wraps the rune in a new "RuneContainer" that copies the prefab's pivot, anchors and
        /// anchored position, and stretches the rune to fill it. The wrapper is what callers place
        /// and destroy.
        /// </summary>
        private GameObject RuneCacheContain(GameObject runePrefab, GameObject runeObj)
        {

            GameObject runeTransformBackup = new GameObject("RuneContainer");
            RectTransform srcTransform = runeObj.GetComponent<RectTransform>();
            RectTransform dstTransform = runePrefab.GetComponent<RectTransform>();
            RectTransform cachedRuneTransform = runeTransformBackup.AddComponent<RectTransform>();
            if (srcTransform != null)
            {
                cachedRuneTransform.pivot = dstTransform.pivot;
                cachedRuneTransform.anchoredPosition = dstTransform.anchoredPosition;
                cachedRuneTransform.anchorMin = dstTransform.anchorMin;
                cachedRuneTransform.anchorMax = dstTransform.anchorMax;

                srcTransform.anchoredPosition = new Vector2(0, 0);
                srcTransform.anchorMin = new Vector2(0, 0);
                srcTransform.anchorMax = new Vector2(1, 1);
            }
            runeTransformBackup.AddComponent<OnDestroyMoveToCache>().m_prefab = runePrefab;
            runeObj.transform.SetParent(runeTransformBackup.transform, false);

            return runeTransformBackup;
        }
        /// <summary>
        /// The 3D part is always rebuilt from the entity; the 2D icon comes from the inventory item
        /// when runeInventoryID is 0 or more, and from the entity otherwise.
        /// </summary>
        private GameObject RuneCacheCreateRune(GameObject runePrefab, int runeEntityID, int runeInventoryID = -1)
        {
            GameObject rune = UnityEngine.Object.Instantiate(runePrefab) as GameObject;
            RuneCacheUpdateRune3D(rune, runeEntityID);
            if (runeInventoryID >= 0)
            {
                RuneCacheUpdateRune2DInventory(rune, runeInventoryID);
            }
            else
            {
                RuneCacheUpdateRune2D(rune, runeEntityID);
            }
            return rune;
        }
        /// <summary>
        /// Rune entity ID is read from the first UIRuneBuilderBehaviour. A rune without one is left
        /// untouched. A rune whose pair has no cache entry ends up detached and inactive but is not
        /// cached.
        /// </summary>
        public void RuneCacheReturn(GameObject runePrefab, GameObject rune)
        {
            UIRuneBuilderBehaviour[] rbbs = rune.GetComponentsInChildren<UIRuneBuilderBehaviour>(true);
            if (rbbs == null || rbbs.Length == 0)
            {
                return;
            }
            rune.transform.SetParent(null, false);
            rune.SetActive(false);
            int runeEntityID = rbbs[0].RuneEntity.ID;
            for (int i = 0; i < m_runeCache.Count; ++i)
            {
                if (m_runeCache[i].m_prefab == runePrefab && m_runeCache[i].m_runeEntID == runeEntityID)
                {
                    m_runeCache[i].m_runes.Add(rune);
                    return;
                }
            }
        }
        private void RuneCacheUpdateRune3D(GameObject runeObj, int runeEntityID)
        {
            // Each builder under the rune, inactive ones included, is rebuilt from the same entity
            // data.
            UIRuneBuilderBehaviour[] rbbs = runeObj.GetComponentsInChildren<UIRuneBuilderBehaviour>(true);
            if (rbbs == null || rbbs.Length == 0)
            {
                return;
            }
            RuneEntityData runeEntity = PhoenixGame.RuneEntityManager.FindDataByID(runeEntityID);
            for (int i = 0; i < rbbs.Length; ++i)
            {
                rbbs[i].Rebuild(runeEntity);
            }
        }
        private void RuneCacheUpdateRune2D(GameObject runeObj, int runeEntityID)
        {
            UIRuneIconBehaviour[] riBvrs = runeObj.GetComponentsInChildren<UIRuneIconBehaviour>(true);
            if (riBvrs == null || riBvrs.Length == 0)
            {
                return;
            }
            RuneEntityData runeEntity = PhoenixGame.RuneEntityManager.FindDataByID(runeEntityID);
            for (int i = 0; i < riBvrs.Length; ++i)
            {
                riBvrs[i].UpdateDefaultGraphics(runeEntity);
            }
        }
        private void RuneCacheUpdateRune2DInventory(GameObject runeObj,int runeInventoryID)
        {
            UIRuneIconBehaviour[] riBvrs = runeObj.GetComponentsInChildren<UIRuneIconBehaviour>(true);
            if (riBvrs == null || riBvrs.Length == 0)
            {
                return;
            }
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            Phoenix.Rune rune = null;
            RuneData runeDbData = null;
            RuneEntityData runeEntityDbData = null;
            // Icons are updated only when the player's inventory resolves this ID.
            if (!game.Player.GetRuneDatasFromInventoryID(runeInventoryID, out rune, out runeEntityDbData, out runeDbData))
            {
                return;
            }
            for (int i = 0; i < riBvrs.Length; ++i)
            {
                riBvrs[i].UpdateGraphics(runeInventoryID, true);
            }
        }
    }

    /// <summary>
    /// The done flag is set by the load coroutines and read by UpdateInternal to track map-loading
    /// progress.
    /// </summary>
    private class PrefabsToLoad
    {
        public PhoenixActor m_actor;
        public AssetPath m_assetPath;
        public int m_preloadCount;
        public bool m_asUpgrade;
        public bool m_isDone;
    }

    private void UpdateRating()
    {
        // The static flag makes RATED_SESSIONS grow by one per run of the app, however many times
        // this behaviour initializes.
        if (!m_ratingUpdated)
        {
            m_ratingUpdated = true;
            int ratedSessions = GameBase.GameSettings.GetInt(SettingsKey.RATED_SESSIONS, 0) + 1;
            GameBase.GameSettings.SetInt(SettingsKey.RATED_SESSIONS, ratedSessions);
        }
    }

    void ReconnectToFacebook()
    {
        // Reconnects only when a previous session saved the connected flag; the connect callback
        // ignores the outcome.
        bool connected = GameBase.GameSettings.GetBool(string.Format("{0}", SettingsKey.CONNECTED_TO_FACEBOOK), false);
        if(connected)
        {
            FacebookPlatform.Instance.ConnectToPlatform(new PlatformConnector.PlatformConnectorConfig
            {
                FacebookAppId = "YOUR_FACEBOOK_APP_ID",
                GameServices = true
            }, (connected1, userId, errorMessage) =>
            {
            });
        }
    }
    
    /// <summary>
	/// Loads news data from the web.
	/// </summary>
    private IEnumerator LoadNewsData()
    {
        //add delay to assure that token is there
        yield return null;

        // The URL comes from settings with a built-in default and is escaped before use; this line
        // runs after the one-frame wait above.
        string NEWS_DATA_URL = System.Uri.EscapeUriString(GameBase.GameSettings.GetString(SettingsKey.NEWS_DATA_URL, "http://cdn.example/NewsBundles/Android/NewsData.db.json"));
        using (WWW newsInfoWWW = new WWW(NEWS_DATA_URL))
        {
            yield return newsInfoWWW;

            // A failed request logs the URL and the error; an empty response body is ignored.
            if (!string.IsNullOrEmpty(newsInfoWWW.error))
            {
                Debug.LogError(NEWS_DATA_URL);
                Debug.LogError(newsInfoWWW.error);
            }
            else if (newsInfoWWW != null && !string.IsNullOrEmpty(newsInfoWWW.text))
            {
                // News data is parsed and its objects built only after a successful, non-empty
                // download.
                PhoenixGame.NewsDataManager.LoadFromString(newsInfoWWW.text);
                PhoenixGame.NewsDataManager.InitializeObjects();
                Debug.Log("News info loaded");
            }
        }
    }
} 
