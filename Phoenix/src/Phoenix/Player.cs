/*
 * Holds one player of a game: the serializable PlayerData it wraps, plus the managers and action
 * slots rebuilt for each game. A saved player is read through PlayerDataFromBytes or
 * CreateFromBytes and written back by SerializeToBytes. A new or loaded player must then go
 * through Initialize before its managers, slots, Random or Game are used. Queries read the map,
 * unlocks and inventory of PlayerData together with the game-wide data managers on PhoenixGame,
 * and mutators raise ServerSecurityCheck.IsPlayerDataInitializing around their writes. The loot
 * methods first collect lootable buildings, then spread given totals over them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalviVan;

namespace Phoenix
{
    /// <summary>
    /// The runtime player: the saved PlayerData (held, not derived from, because the serializer
    /// refuses subtypes) plus the per-player managers built by Initialize. Every write to the
    /// saved data goes through PlayerData's own checked setters.
    /// </summary>
    public class Player
    {
        /// <summary>
        /// The saved state: every pass-through property reads or writes it, and it is the only
        /// thing SerializeToBytes writes.
        /// </summary>
        private PlayerData m_data;
        /// <summary>
        /// Set only by Initialize and null before it, so Tick, HasProtection and
        /// GetLootableBuildings then do nothing or return false.
        /// </summary>
        private PhoenixGame m_game;
        /// <summary>
        /// Runtime-only map from rune inventory id to the time that rune was last activated; it is
        /// not saved and is cleared on every Initialize.
        /// </summary>
        private Dictionary<int, float> m_runeActivationTimes = new Dictionary<int, float>();

        /// <summary>
        /// Builds an empty player with a fresh map, raising the flag only for the two writes and
        /// lowering it straight after.
        /// </summary>
        public Player()
        {
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            m_data = new PlayerData();
            m_data.Map = new PlayerMap();
            ServerSecurityCheck.IsPlayerDataInitializing = false;
        }

        /// <summary>
        /// Wraps already loaded data and is used only by CreateFromBytes; like the public
        /// constructor it leaves every manager null until Initialize.
        /// </summary>
        private Player(PlayerData data)
        {
            m_data = data;
        }

        #region Saved data
        /// <summary>
        /// These pass straight through to m_data, so they alias the saved object: changing a
        /// returned list or manager changes what SerializeToBytes writes.
        /// </summary>
        public int ID { get { return m_data.ID; } }
        public SecurityCheckList<PlayerDeck> Decks { get { return m_data.Decks; } }
        public int ActiveDeck { get { return m_data.ActiveDeck; } set { m_data.ActiveDeck = value; } }
        public int EnvironmentID { get { return m_data.EnvironmentID; } }
        public PlayerMap Map { get { return m_data.Map; } }
        public ResourcesBank Bank { get { return m_data.Bank; } set { m_data.Bank = value; } }
        public Unlocks Unlocks { get { return m_data.Unlocks; } set { m_data.Unlocks = value; } }
        public Inventory Inventory { get { return m_data.Inventory; } set { m_data.Inventory = value; } }
        public SoloMode SoloMode { get { return m_data.SoloMode; } set { m_data.SoloMode = value; } }
        public ArmyManagerData ArmyManagerData { get { return m_data.ArmyManagerData; } set { m_data.ArmyManagerData = value; } }
        public ChestManager ChestManager { get { return m_data.ChestManager; } set { m_data.ChestManager = value; } }
        public PvPMode PvPMode { get { return m_data.PvPMode; } set { m_data.PvPMode = value; } }
        public ulong LastWatchedReplay { get { return m_data.LastWatchedReplay; } set { m_data.LastWatchedReplay = value; } }
        public long SocialTimestamp { get { return m_data.SocialTimestamp; } set { m_data.SocialTimestamp = value; } }
        /// <summary>
        /// False when no map is loaded, so callers need no null check.
        /// </summary>
        public bool IsSoloMap { get { return m_data.Map != null && m_data.Map.IsSoloMap; } }
        #endregion

        #region Runtime state
        public PhoenixGame Game { get { return m_game; } }
        /// <summary>
        /// Set only by Initialize, which also seeds Random from it.
        /// </summary>
        public uint ServerID { get; private set; }
        public string Name { get; set; }
        public bool IsAttacker { get; set; }
        public bool IsGhost { get; set; }
        public uint GuildID { get; set; }
        public GuildRank GuildRank { get; set; }
        public int TotalPower { get; set; }
        public int CurrentSoloMissionItem { get; set; }
        public int CurrentSoloMissionRune { get; set; }
        public uint SummonersCampFirstRecruitmentTime { get; set; }
        public int SummonersCampRecruitmentsSinceReset { get; set; }
        public System.Random Random { get; private set; }
        public FreeSquadsCalculator FreeSquads { get; private set; }
        /// <summary>
        /// Read from the map on each call, 0 without a map; CheckWorkers and RecruitBuilder compare
        /// against it.
        /// </summary>
        public int WorkerCount { get { return m_data.Map != null ? m_data.Map.Workers : 0; } }
        #endregion


        #region Bytes
        /// <summary>
        /// Reads a saved player; null when the bytes don't parse. The saved data is filled under
        /// the initializing flag, because its setters refuse writes otherwise.
        /// </summary>
        public static PlayerData PlayerDataFromBytes(byte[] blob)
        {
            // Null and empty blobs return null before the flag is touched, and nothing is logged
            // for them.
            if (blob == null || blob.Length == 0)
            {
                return null;
            }

            PlayerData data = null;
            // The stream is opened read-only over the caller's array.
            using (MemoryStream m = new MemoryStream(blob, false))
            {
                ServerSecurityCheck.IsPlayerDataInitializing = true;
                PhoenixSerializer serializer = new PhoenixSerializer();
                try
                {
                    data = (PlayerData)serializer.Deserialize(m, null, typeof(PlayerData));
                }
                catch (Exception ex)
                {
                    // A blob that fails to parse is logged and turned into null, so callers test
                    // for null and never see the exception.
                    PhoenixLog.LogError("Error: Cannot load player data! [" + ex.Message + "]");
                    data = null;
                }
                finally
                {
                    // The finally lowers the flag whether or not deserialization throws, so a
                    // failed load doesn't leave PlayerData writable.
                    ServerSecurityCheck.IsPlayerDataInitializing = false;
                }
            }
            return data;
        }

        public static Player CreateFromBytes(byte[] blob)
        {
            // No Player is made from bad bytes; the caller gets null and must handle it.
            PlayerData data = PlayerDataFromBytes(blob);
            if (data == null)
            {
                return null;
            }
            return new Player(data);
        }

        public byte[] SerializeToBytes()
        {
            // 1024 is only the starting capacity; the stream grows as needed, and ToArray copies
            // out exactly the written bytes.
            using (MemoryStream m = new MemoryStream(1024))
            {
                PhoenixSerializer serializer = new PhoenixSerializer();
                // Only m_data is written, so the name, guild, server id, managers and rune
                // activation times are runtime state and don't survive a save.
                serializer.Serialize(m, m_data);
                return m.ToArray();
            }
        }
        #endregion

        #region Lifecycle
        /// <summary>
        /// Binds the player to the game and builds its managers. Runs after the map exists, so the
        /// army and the slots find their buildings. The random generator is seeded from the server
        /// id, so a replay of the same two players draws the same numbers.
        /// </summary>
        public void Initialize(PhoenixGame game, uint serverId)
        {
            // CreateUnitSlots reads m_game.Scene and the spell slots receive m_game, so the game
            // must be bound before the try block runs.
            m_game = game;
            ServerID = serverId;
            // Same server id, same seed: every Initialize with server id 7 gives a generator
            // seeded with 7 and the same sequence of draws.
            Random = new System.Random((int)serverId);
            m_runeActivationTimes.Clear();

            // The earlier flag value is saved and restored rather than forced to false, so a
            // caller that had already raised the flag still has it raised afterwards.
            bool wasInitializing = ServerSecurityCheck.IsPlayerDataInitializing;
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            try
            {
                // A loaded player whose save held no map gets an empty one, so the map lookups and
                // GetMapUniqueID have a map to work on.
                if (m_data.Map == null)
                {
                    m_data.Map = new PlayerMap();
                }
                // Order matters: Army must exist before CreateUnitSlots, which adds no unit slots
                // when it is null, and RecreateSpellSlots runs last and builds its own
                // DeckInstance from the active deck.
                ResourceManager = new ResourceManager(this);
                Army = new ArmyManager(this);
                SoloManager = new SoloManager(game, SoloMode);
                PvPManager = new PvPManager(game, PvPMode);
                ManaManager = new ManaManager(game);
                TutorialManager = new TutorialManager(this);
                FreeSquads = new FreeSquadsCalculator(this);
                DeckInstance = new DeckInstance(this);
                CreateUnitSlots();
                RecreateSpellSlots();
            }
            finally
            {
                ServerSecurityCheck.IsPlayerDataInitializing = wasInitializing;
            }
        }

        /// <summary>
        /// Mana regenerates while a battle runs; the local player's solo tasks are checked in edit
        /// mode (ProceedTasks throttles itself and honours its pause flag).
        /// </summary>
        public void Tick()
        {
            // Before Initialize no game is bound, so Tick does nothing.
            if (m_game == null)
            {
                return;
            }
            // Mana regenerates only while the battle state is Running, not before it starts or
            // after it ends.
            if (ManaManager != null && m_game.BattleManager != null && m_game.BattleManager.BattleState == BattleManager.State.Running)
            {
                ManaManager.Tick();
            }
            // Only the game's local player runs solo tasks; another Player sharing the same game
            // skips them.
            if (SoloManager != null && m_game.Player == this && m_game.GlobalGameState == PhoenixGame.GameState.EditMode)
            {
                SoloManager.ProceedTasks();
            }
        }

        /// <summary>
        /// Rebuilds the spell slots from the active deck, after the deck changed.
        /// </summary>
        public void RecreateSpellSlots()
        {
            // The deck view and the slot manager are both replaced, so any slots of the previous
            // deck are dropped.
            DeckInstance = new DeckInstance(this);
            SpellSlotsManager = new ActionSlotsManager(ActionSlotsManager.SlotsKind.Spells, this);
            // Spells beyond MaximumSlotsCount get no slot: with 6 spells and 4 slots, only spells
            // 0 to 3 are slotted.
            for (int i = 0; i < DeckInstance.SpellsCount && i < SpellSlotsManager.MaximumSlotsCount; i++)
            {
                SpellSlotsManager.Slots.Add(new SpellActionSlot(this, m_game, DeckInstance[i]));
            }
        }

        private void CreateUnitSlots()
        {
            // The manager is always created, so UnitSlotsManager is never null after Initialize,
            // even when no slots are added.
            UnitSlotsManager = new ActionSlotsManager(ActionSlotsManager.SlotsKind.Units, this);
            // A slot sends its squads from the camp actor, so slots exist only once the map does.
            if (Army == null || m_game.Scene == null)
            {
                return;
            }
            // A deck entry with no data is skipped but still uses up its index, so a slot's index
            // always matches its deck position; the count stays within MaximumSlotsCount.
            for (int i = 0; i < Army.DeckCount && i < UnitSlotsManager.MaximumSlotsCount; i++)
            {
                ArmyData deckData = Army.GetDeckData(i);
                if (deckData != null)
                {
                    UnitSlotsManager.Slots.Add(new UnitActionSlot(this, m_game, deckData.UnitEntityID, i));
                }
            }
        }
        #endregion

        public string GetNameForUI()
        {
            // A null name becomes an empty string, so UI code can show it without a check.
            return string.IsNullOrEmpty(Name) ? string.Empty : Name;
        }

        #region Map and buildings
        /// <summary>
        /// Hands out the next unique building id of the map.
        /// </summary>
        public int GetMapUniqueID()
        {
            // Post-increment: with NextUniqueID at 5 this returns 5 and stores 6. There is no null
            // check, so a map must exist, which Initialize ensures.
            int id = m_data.Map.NextUniqueID;
            m_data.Map.NextUniqueID = id + 1;
            return id;
        }

        public int GetTownHallLevel()
        {
            // PlayerMapBuilding.ID holds the building entity id, not the unique id; a player
            // without a town hall reads as level 0.
            PlayerMapBuilding townHall = FindBuildingByEntityId(PhoenixGame.CurrentGameData.TownHallBuilding);
            return townHall != null ? townHall.BuildingLevel : 0;
        }

        private PlayerMapBuilding FindBuildingByEntityId(int buildingEntityId)
        {
            if (m_data.Map == null)
            {
                return null;
            }
            // Returns the first building of that entity in map order, so only the first copy of a
            // building entity placed more than once is ever seen.
            for (int i = 0; i < m_data.Map.Buildings.Count; i++)
            {
                if (m_data.Map.Buildings[i].ID == buildingEntityId)
                {
                    return m_data.Map.Buildings[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The unique id of the first building of that entity, or -1 when there is none. With
        /// builtOnly, a building still being placed or built doesn't count.
        /// </summary>
        public int GetPlayerBuildingIDByBuildingEntityId(int buildingEntityId, bool builtOnly)
        {
            if (m_data.Map == null)
            {
                return -1;
            }
            for (int i = 0; i < m_data.Map.Buildings.Count; i++)
            {
                PlayerMapBuilding building = m_data.Map.Buildings[i];
                if (building.ID != buildingEntityId)
                {
                    continue;
                }
                // Under builtOnly a copy still under construction is passed over and the search
                // goes on, so a finished copy later in the list is still found.
                if (builtOnly && building.Action == PlayerMapBuilding.BuildingAction.BUILDING)
                {
                    continue;
                }
                return building.UniqueID;
            }
            return -1;
        }

        public bool HasSummonersCamp()
        {
            // True as soon as any summoners camp is on the map, including one still being built.
            return FindBuildingByEntityId(PhoenixGame.CurrentGameData.SummonerCampBuilding) != null;
        }

        /// <summary>
        /// The camp building that recruits the unit type, with its level on the map (-1 when the
        /// player hasn't built it).
        /// </summary>
        public BuildingEntityData GetBuildingEntityForUnitType(UnitEntityData.UnitType type, out int level)
        {
            level = -1;
            PlayerMapBuilding building = GetPlayerBuildingForUnitType(type);
            if (building != null)
            {
                level = building.BuildingLevel;
                return PhoenixGame.BuildingEntityManager.FindDataByID(building.ID);
            }
            // When no such camp is on the map, the first entity in the data manager's order that
            // recruits the type is returned with level still -1, so callers can tell it apart from
            // a built camp.
            for (int i = 0; i < PhoenixGame.BuildingEntityManager.ItemsCount; i++)
            {
                BuildingEntityData data = PhoenixGame.BuildingEntityManager.GetDataByIndex(i);
                if (data != null && data.UnitType == type)
                {
                    return data;
                }
            }
            return null;
        }

        public PlayerMapBuilding GetPlayerBuildingForUnitType(UnitEntityData.UnitType type)
        {
            // UnitType.None never matches a camp, so it returns null without scanning.
            if (m_data.Map == null || type == UnitEntityData.UnitType.None)
            {
                return null;
            }
            for (int i = 0; i < m_data.Map.Buildings.Count; i++)
            {
                // Each building's entity is looked up to read its unit type; the first building
                // whose entity recruits the type wins.
                BuildingEntityData data = PhoenixGame.BuildingEntityManager.FindDataByID(m_data.Map.Buildings[i].ID);
                if (data != null && data.UnitType == type)
                {
                    return m_data.Map.Buildings[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The level data of the camp that recruits the unit; unitIndex becomes the camp's factory
        /// index (unit category - 1). Null when the unit is unknown or its camp isn't built.
        /// </summary>
        public BuildingData GetBuildingForUnitEntity(int unitEntityId, ref int unitIndex)
        {
            UnitEntityData unitEntity = PhoenixGame.UnitEntityManager.FindDataByID(unitEntityId);
            if (unitEntity == null)
            {
                return null;
            }
            int level;
            BuildingEntityData campEntity = GetBuildingEntityForUnitType(unitEntity.UnitCategory, out level);
            // A negative level means only the entity was found and the camp isn't built; unitIndex
            // is left unchanged on every null return.
            if (campEntity == null || level < 0)
            {
                return null;
            }
            // Example: a category whose enum value is 3 gives factory index 2.
            unitIndex = (int)unitEntity.UnitCategory - 1;
            // The camp entity maps its map level to a level data id, which BuildingsDataManager
            // then resolves.
            return PhoenixGame.BuildingsDataManager.FindDataByID(campEntity.GetLevel(level));
        }

        public bool IsBuildingAtMaxLevel(PlayerMapBuilding building)
        {
            BuildingEntityData data = PhoenixGame.BuildingEntityManager.FindDataByID(building.ID);
            if (data == null)
            {
                // An unknown entity counts as maxed out, which also keeps CanUpgradeBuilding from
                // reaching a null entity.
                return true;
            }
            // A negative id from GetLevel means the level doesn't exist: a building at level 4 is
            // maxed when level 5 has no data.
            return data.GetLevel(building.BuildingLevel + 1) < 0;
        }

        /// <summary>
        /// The town hall level the next level of the building asks for (THLevels, indexed by
        /// building level); 0 when the table has no entry.
        /// </summary>
        private int GetTownHallLevelRequiredForUpgrade(PlayerMapBuilding building, BuildingEntityData data)
        {
            // The table is read at the next level: a level 2 building upgrading to 3 needs
            // THLevels[3]. A missing or short table means no requirement.
            int nextLevel = building.BuildingLevel + 1;
            if (data.THLevels == null || nextLevel >= data.THLevels.Count)
            {
                return 0;
            }
            return data.THLevels[nextLevel];
        }

        public bool CanUpgradeBuilding(PlayerMapBuilding building)
        {
            if (building == null || IsBuildingAtMaxLevel(building))
            {
                return false;
            }
            BuildingEntityData data = PhoenixGame.BuildingEntityManager.FindDataByID(building.ID);
            // Both sides are zero-based map levels here; the one-based display form comes from
            // GetCastleLevelRequiredForUpgrade.
            return GetTownHallLevelRequiredForUpgrade(building, data) <= GetTownHallLevel();
        }

        /// <summary>
        /// The castle level to show for the next upgrade; levels are shown one-based.
        /// </summary>
        public string GetCastleLevelRequiredForUpgrade(PlayerMapBuilding building)
        {
            BuildingEntityData data = PhoenixGame.BuildingEntityManager.FindDataByID(building.ID);
            if (data == null)
            {
                return string.Empty;
            }
            // A requirement of 0 shows as 1 and a requirement of 2 shows as 3; an unknown entity
            // gives an empty string instead of a level.
            return (GetTownHallLevelRequiredForUpgrade(building, data) + 1).ToString();
        }

        /// <summary>
        /// True while a worker is free: the map's workers outnumber the buildings busy with a
        /// worker action.
        /// </summary>
        public bool CheckWorkers()
        {
            // The comparison is strict: with 3 workers and 3 assigned, no worker is free.
            return m_game.CountWorkersAssigned() < WorkerCount;
        }

        /// <summary>
        /// Hires one more worker for its price in hard currency, up to the game's limit.
        /// </summary>
        public bool RecruitBuilder()
        {
            // The limit is checked before the price, so a player at the limit is never charged.
            if (WorkerCount >= PhoenixGame.CurrentGameData.MaxWorkerCount)
            {
                PhoenixLog.LogError("Error: Maximum worker count reached!");
                return false;
            }
            int price = PhoenixGame.CurrentGameData.WorkerPrice;
            // The price goes in the first CheckResources argument and is removed as
            // CurrencyType.Hard1.
            if (!ResourceManager.CheckResources(price, 0, 0, 0, 0))
            {
                PhoenixLog.LogError("Error: Not enough resources to recruit a worker!");
                return false;
            }
            ResourceManager.RemoveResource(CurrencyType.Hard1, price, TransactionType.NotDefined, true);
            // The count rises only after the payment has been taken; the map must exist here,
            // which Initialize ensures.
            m_data.Map.Workers = m_data.Map.Workers + 1;
            return true;
        }

        public int CountShopItemsAvailable()
        {
            int count = 0;
            // THAmounts is indexed by town hall level and gives how many copies of that building
            // the level allows.
            int thLevel = GetTownHallLevel();
            for (int i = 0; i < PhoenixGame.ShopDataManager.ItemsCount; i++)
            {
                ShopData shopData = PhoenixGame.ShopDataManager.GetDataByIndex(i);
                if (shopData == null || shopData.Type != ShopItemType.Building)
                {
                    continue;
                }
                BuildingEntityData entity = PhoenixGame.BuildingEntityManager.FindDataByID(shopData.Item);
                // A town hall level past the end of the table skips the item rather than using the
                // table's last entry.
                if (entity == null || entity.THAmounts == null || thLevel >= entity.THAmounts.Count)
                {
                    continue;
                }
                // An item already at its allowed count is not counted: with THAmounts[2] = 2 and
                // two copies on the map, it is skipped.
                if (CountBuildings(entity.ID) >= entity.THAmounts[thLevel])
                {
                    continue;
                }
                // Affordability is judged only on the gold and elixir prices of level 0; an item
                // is counted only when it is both allowed and affordable.
                BuildingData firstLevel = PhoenixGame.BuildingsDataManager.FindDataByID(entity.GetLevel(0));
                if (firstLevel != null && ResourceManager != null &&
                    ResourceManager.CheckResources(0, firstLevel.GoldPrice, firstLevel.ElixirPrice, 0, 0))
                {
                    count++;
                }
            }
            return count;
        }

        private int CountBuildings(int buildingEntityId)
        {
            int count = 0;
            if (m_data.Map == null)
            {
                return 0;
            }
            for (int i = 0; i < m_data.Map.Buildings.Count; i++)
            {
                if (m_data.Map.Buildings[i].ID == buildingEntityId)
                {
                    count++;
                }
            }
            return count;
        }
        #endregion

        #region Units and spells
        public UnlockEntity GetUnitEntityByDatabaseID(int databaseId)
        {
            // An unlock's DatabaseID is the entity id; a missing Unlocks object gives null, just
            // like a missing entry.
            return FindUnlock(m_data.Unlocks != null ? m_data.Unlocks.Units : null, databaseId);
        }

        public UnlockEntity GetSpellEntityByDatabaseID(int databaseId)
        {
            return FindUnlock(m_data.Unlocks != null ? m_data.Unlocks.Spells : null, databaseId);
        }

        private static UnlockEntity FindUnlock(List<UnlockEntity> unlocks, int databaseId)
        {
            if (unlocks == null)
            {
                return null;
            }
            for (int i = 0; i < unlocks.Count; i++)
            {
                if (unlocks[i].DatabaseID == databaseId)
                {
                    return unlocks[i];
                }
            }
            return null;
        }

        private static UnlockEntity FindUnlockWithRune(List<UnlockEntity> unlocks, int runeInventoryId)
        {
            if (unlocks == null)
            {
                return null;
            }
            for (int i = 0; i < unlocks.Count; i++)
            {
                // Rune holds the inventory id of the equipped rune, and the first unit or spell
                // carrying it is returned.
                if (unlocks[i].Rune == runeInventoryId)
                {
                    return unlocks[i];
                }
            }
            return null;
        }

        public UnlockEntity GetUnitWithRuneEquipped(int runeInventoryId)
        {
            return FindUnlockWithRune(m_data.Unlocks != null ? m_data.Unlocks.Units : null, runeInventoryId);
        }

        public UnlockEntity GetSpellWithRuneEquipped(int runeInventoryId)
        {
            return FindUnlockWithRune(m_data.Unlocks != null ? m_data.Unlocks.Spells : null, runeInventoryId);
        }

        public bool IsRuneEquipped(int runeInventoryId)
        {
            // Units are searched before spells; a rune counts as equipped when any unlock in
            // either list points to it.
            return GetUnitWithRuneEquipped(runeInventoryId) != null || GetSpellWithRuneEquipped(runeInventoryId) != null;
        }

        /// <summary>
        /// Unlock entry, entity and level data of a unit; level -1 means the unlocked level. False,
        /// with every out left null, when a step fails.
        /// </summary>
        public bool GetUnitDatasFromUnitEntityID(int unitEntityId, out UnlockEntity unlock, out UnitEntityData entity, out UnitData data, int level = -1)
        {
            unlock = null;
            entity = null;
            data = null;
            UnlockEntity foundUnlock = GetUnitEntityByDatabaseID(unitEntityId);
            UnitEntityData foundEntity = PhoenixGame.UnitEntityManager.FindDataByID(unitEntityId);
            if (foundUnlock == null || foundEntity == null)
            {
                return false;
            }
            // The -1 sentinel reads the unlock's current level; any other value picks that level
            // directly, so level 2 looks up GetLevel(2) whatever is unlocked.
            UnitData foundData = PhoenixGame.UnitsDataManager.FindDataByID(foundEntity.GetLevel(level == -1 ? foundUnlock.Level : level));
            if (foundData == null)
            {
                return false;
            }
            // The outs are assigned only after every lookup has succeeded, so a false return
            // always leaves all three null.
            unlock = foundUnlock;
            entity = foundEntity;
            data = foundData;
            return true;
        }

        public bool GetSpellDatasFromSpellEntityID(int spellEntityId, out UnlockEntity unlock, out SpellEntityData entity, out SpellData data, int level = -1)
        {
            unlock = null;
            entity = null;
            data = null;
            UnlockEntity foundUnlock = GetSpellEntityByDatabaseID(spellEntityId);
            SpellEntityData foundEntity = PhoenixGame.SpellEntityManager.FindDataByID(spellEntityId);
            if (foundUnlock == null || foundEntity == null)
            {
                return false;
            }
            SpellData foundData = PhoenixGame.SpellsDataManager.FindDataByID(foundEntity.GetLevel(level == -1 ? foundUnlock.Level : level));
            if (foundData == null)
            {
                return false;
            }
            unlock = foundUnlock;
            entity = foundEntity;
            data = foundData;
            return true;
        }

        public UnitData GetUnitDataFromUnitEntityID(int unitEntityId, int level = -1)
        {
            UnlockEntity unlock;
            UnitEntityData entity;
            UnitData data;
            // The bool result is ignored; data stays null after any failed step.
            GetUnitDatasFromUnitEntityID(unitEntityId, out unlock, out entity, out data, level);
            return data;
        }

        public int GetUnitIDFromUnitEntityID(int unitEntityId, int level)
        {
            UnitData data = GetUnitDataFromUnitEntityID(unitEntityId, level);
            // -1 stands for any failure, including a unit that isn't unlocked.
            return data != null ? data.ID : -1;
        }

        public int CalculateBuildingsPower()
        {
            int power = 0;
            if (m_data.Map == null)
            {
                return 0;
            }
            // A building whose entity or level data is missing adds nothing instead of failing the
            // sum.
            for (int i = 0; i < m_data.Map.Buildings.Count; i++)
            {
                BuildingEntityData entity = PhoenixGame.BuildingEntityManager.FindDataByID(m_data.Map.Buildings[i].ID);
                if (entity == null)
                {
                    continue;
                }
                BuildingData data = PhoenixGame.BuildingsDataManager.FindDataByID(entity.GetLevel(m_data.Map.Buildings[i].BuildingLevel));
                if (data != null)
                {
                    power += data.Power;
                }
            }
            return power;
        }

        /// <summary>
        /// For a battle, the squads in the deck; otherwise every unlocked unit at its level.
        /// </summary>
        public int CalculateUnitsPower(bool forBattle)
        {
            int power = 0;
            if (forBattle)
            {
                if (Army == null)
                {
                    return 0;
                }
                for (int i = 0; i < Army.DeckCount; i++)
                {
                    ArmyData deckData = Army.GetDeckData(i);
                    UnitData data = deckData != null ? GetUnitDataFromUnitEntityID(deckData.UnitEntityID) : null;
                    if (data != null)
                    {
                        // Squads count their power once per unit: power 20 with amount 5 adds 100,
                        // always at the unlocked level.
                        power += data.Power * deckData.Amount;
                    }
                }
                return power;
            }
            if (m_data.Unlocks == null)
            {
                return 0;
            }
            for (int i = 0; i < m_data.Unlocks.Units.Count; i++)
            {
                // A negative level marks a unit not yet unlocked; each unlocked unit counts once,
                // with no amount.
                if (m_data.Unlocks.Units[i].Level < 0)
                {
                    continue;
                }
                UnitData data = GetUnitDataFromUnitEntityID(m_data.Unlocks.Units[i].DatabaseID);
                if (data != null)
                {
                    power += data.Power;
                }
            }
            return power;
        }

        /// <summary>
        /// For a battle, the spells of the active deck; otherwise every unlocked spell at its level.
        /// </summary>
        public int CalculateSpellsPower(bool forBattle)
        {
            int power = 0;
            UnlockEntity unlock;
            SpellEntityData entity;
            SpellData data;
            if (forBattle)
            {
                // Without a DeckInstance, a temporary one is built from the active deck and
                // dropped afterwards; the property itself stays null.
                DeckInstance deck = DeckInstance ?? new DeckInstance(this);
                for (int i = 0; i < deck.SpellsCount; i++)
                {
                    if (GetSpellDatasFromSpellEntityID(deck[i].ID, out unlock, out entity, out data))
                    {
                        power += data.Power;
                    }
                }
                return power;
            }
            if (m_data.Unlocks == null)
            {
                return 0;
            }
            for (int i = 0; i < m_data.Unlocks.Spells.Count; i++)
            {
                // The level check runs first, so locked spells never reach the lookup.
                if (m_data.Unlocks.Spells[i].Level >= 0 &&
                    GetSpellDatasFromSpellEntityID(m_data.Unlocks.Spells[i].DatabaseID, out unlock, out entity, out data))
                {
                    power += data.Power;
                }
            }
            return power;
        }

        /// <summary>
        /// Auto setup needs a deck slot free and units in the army to fill it.
        /// </summary>
        public bool IsArmyAutosetupPossible()
        {
            if (Army == null)
            {
                return false;
            }
            // Both conditions must hold: with 3 deck entries and 3 available slots nothing is
            // free, however many units the army has.
            return Army.HaveAnyUnits() && Army.DeckCount < Army.GetAvailableDeckSlotsCount();
        }
        #endregion

        #region Runes, items and chests
        public Rune GetRuneByInventoryId(int inventoryId)
        {
            if (m_data.Inventory == null)
            {
                return null;
            }
            for (int i = 0; i < m_data.Inventory.Runes.Count; i++)
            {
                if (m_data.Inventory.Runes[i].InventoryID == inventoryId)
                {
                    return m_data.Inventory.Runes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Entity and data of a held rune. With lerped, the data is blended for the rune's xp (as
        /// a battle uses it); without, it is the tier the xp has reached.
        /// </summary>
        public bool GetRuneDatasFromInventoryID(int inventoryId, out Rune rune, out RuneEntityData entity, out RuneData data, bool lerped = false)
        {
            // A missing rune sets both outs to null here, because GetRuneDatasFromRune is never
            // reached.
            rune = GetRuneByInventoryId(inventoryId);
            if (rune == null)
            {
                entity = null;
                data = null;
                return false;
            }
            return GetRuneDatasFromRune(rune, out entity, out data, lerped);
        }

        public bool GetRuneDatasFromRune(Rune rune, out RuneEntityData entity, out RuneData data, bool lerped = false)
        {
            entity = null;
            data = null;
            if (rune == null)
            {
                return false;
            }
            RuneEntityData foundEntity = PhoenixGame.RuneEntityManager.FindDataByID(rune.DatabaseID);
            if (foundEntity == null)
            {
                return false;
            }
            // A negative tier from GetTierForXp is clamped to 0, so a rune below every tier
            // threshold still reads its first tier's data.
            RuneData foundData = lerped
                ? foundEntity.GetLerpedRuneData(rune, PhoenixGame.RuneManager)
                : PhoenixGame.RuneManager.FindDataByID(foundEntity.Tiers[Math.Max(foundEntity.GetTierForXp(rune.Xp, PhoenixGame.RuneManager), 0)]);
            if (foundData == null)
            {
                return false;
            }
            entity = foundEntity;
            data = foundData;
            return true;
        }

        /// <summary>
        /// Runes held in storage, i.e. not equipped on a unit or spell.
        /// </summary>
        public int GetRunesInStorage()
        {
            if (m_data.Inventory == null)
            {
                return 0;
            }
            int count = 0;
            for (int i = 0; i < m_data.Inventory.Runes.Count; i++)
            {
                // Each rune scans both unlock lists, so the cost grows with runes times unlocks.
                if (!IsRuneEquipped(m_data.Inventory.Runes[i].InventoryID))
                {
                    count++;
                }
            }
            return count;
        }

        private int NextInventoryID()
        {
            // Pre-increment: with the counter at 10 the new id is 11, which is also stored. Runes
            // and items share this one counter, so their ids never collide.
            int id = m_data.InventoryUniqueID + 1;
            m_data.InventoryUniqueID = id;
            return id;
        }

        private Inventory GetOrCreateInventory()
        {
            if (m_data.Inventory == null)
            {
                m_data.Inventory = new Inventory();
            }
            return m_data.Inventory;
        }

        /// <summary>
        /// Adds a new rune of the entity, at the xp of its first tier, numbered from the player's
        /// inventory counter.
        /// </summary>
        public void AddRune(RuneEntityData runeEntity)
        {
            if (runeEntity == null)
            {
                return;
            }
            bool wasInitializing = ServerSecurityCheck.IsPlayerDataInitializing;
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            try
            {
                // Tiers[0] must exist; when its data is missing, the rune starts at 0 xp instead
                // of the first tier's minimum.
                RuneData firstTier = PhoenixGame.RuneManager.FindDataByID(runeEntity.Tiers[0]);
                Rune rune = new Rune();
                rune.InventoryID = NextInventoryID();
                rune.DatabaseID = runeEntity.ID;
                rune.Xp = firstTier != null ? firstTier.MinXp : 0;
                rune.New = true;
                // A player without an inventory gets one created here, while the flag is still
                // raised.
                GetOrCreateInventory().Runes.Add(rune);
            }
            finally
            {
                ServerSecurityCheck.IsPlayerDataInitializing = wasInitializing;
            }
        }

        public void AddItem(int itemDatabaseId)
        {
            bool wasInitializing = ServerSecurityCheck.IsPlayerDataInitializing;
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            try
            {
                Item item = new Item();
                item.InventoryID = NextInventoryID();
                item.DatabaseID = itemDatabaseId;
                item.New = true;
                GetOrCreateInventory().Items.Add(item);
            }
            finally
            {
                ServerSecurityCheck.IsPlayerDataInitializing = wasInitializing;
            }
        }

        /// <summary>
        /// Removes the item with that inventory id; false when none is held.
        /// </summary>
        public bool ConsumeItem(int inventoryId)
        {
            if (m_data.Inventory == null)
            {
                return false;
            }
            for (int i = 0; i < m_data.Inventory.Items.Count; i++)
            {
                if (m_data.Inventory.Items[i].InventoryID == inventoryId)
                {
                    // The flag is raised only around the removal and restored to its earlier value
                    // right after it.
                    bool wasInitializing = ServerSecurityCheck.IsPlayerDataInitializing;
                    ServerSecurityCheck.IsPlayerDataInitializing = true;
                    // Only the first item with that inventory id is removed, and the search stops
                    // there.
                    m_data.Inventory.Items.RemoveAt(i);
                    ServerSecurityCheck.IsPlayerDataInitializing = wasInitializing;
                    return true;
                }
            }
            return false;
        }

        public void GetItemsOfType(List<Item> items, int itemDatabaseId)
        {
            if (m_data.Inventory == null)
            {
                return;
            }
            // Matches are appended to the caller's list, which is not cleared first; nothing is
            // added when there is no inventory.
            for (int i = 0; i < m_data.Inventory.Items.Count; i++)
            {
                if (m_data.Inventory.Items[i].DatabaseID == itemDatabaseId)
                {
                    items.Add(m_data.Inventory.Items[i]);
                }
            }
        }

        public Item FindItemOfType(int itemDatabaseId)
        {
            // Collects every match into a throwaway list and returns the first in inventory order,
            // or null when there is none.
            List<Item> items = new List<Item>();
            GetItemsOfType(items, itemDatabaseId);
            return items.Count > 0 ? items[0] : null;
        }

        public Chest FindChest(int chestDatabaseId)
        {
            if (m_data.ChestManager == null)
            {
                return null;
            }
            for (int i = 0; i < m_data.ChestManager.Chests.Count; i++)
            {
                // Returns the first chest with that database id; CreateChest never checks for
                // duplicates, so several chests of one kind can exist.
                if (m_data.ChestManager.Chests[i].DatabaseID == chestDatabaseId)
                {
                    return m_data.ChestManager.Chests[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Adds a chest whose timer starts now.
        /// </summary>
        public void CreateChest(int chestDatabaseId)
        {
            if (m_data.ChestManager == null)
            {
                m_data.ChestManager = new ChestManager();
            }
            Chest chest = new Chest();
            chest.DatabaseID = chestDatabaseId;
            // The Unix timestamp of creation from RealTime marks the start of the chest's timer.
            chest.Timestamp = RealTime.UnixTimestamp;
            m_data.ChestManager.Chests.Add(chest);
        }

        public float GetRuneActivationTime(int runeInventoryId)
        {
            float time;
            // A rune that was never activated reads as float.MinValue, the earliest possible time,
            // so any elapsed-time check against it treats it as long past.
            return m_runeActivationTimes.TryGetValue(runeInventoryId, out time) ? time : float.MinValue;
        }

        public void SetRuneActivationTime(int runeInventoryId, float time)
        {
            // Overwrites any earlier time for the same rune; these times last only until the next
            // Initialize.
            m_runeActivationTimes[runeInventoryId] = time;
        }
        #endregion

        #region PvP, social and summoners camp
        /// <summary>
        /// What skipping to the next opponent costs, by town hall level.
        /// </summary>
        public int GetPvpNextPlayerCost()
        {
            List<int> costs = PhoenixGame.CurrentGameData.PvpNextPlayerCost;
            if (costs == null || costs.Count == 0)
            {
                return 0;
            }
            // The town hall level is clamped into the table: level 7 with five costs reads
            // costs[4], so the last cost holds for every higher level.
            return costs[Math.Min(Math.Max(GetTownHallLevel(), 0), costs.Count - 1)];
        }

        public bool HasProtection()
        {
            // Protection must end strictly after now; the result is false before Initialize, since
            // no game is bound.
            return m_game != null && m_game.PvPLocalPlayerProtectionEndTime > RealTime.UnixTimestamp;
        }

        /// <summary>
        /// The end of the current social period: periods of SocialResetTime seconds counted from
        /// the social timestamp.
        /// </summary>
        public long Get24HSocialTimestamp()
        {
            long period = PhoenixGame.CurrentGameData.SocialResetTime;
            long now = RealTime.UnixTimestamp;
            long start = SocialTimestamp;
            // With no period, no timestamp yet, or a timestamp in the future, the result is that
            // timestamp (or now when unset) plus the period, and a non-positive period adds
            // nothing.
            if (period <= 0 || start <= 0 || start > now)
            {
                return (start > 0 ? start : now) + Math.Max(period, 0);
            }
            // Integer division counts whole periods passed: with period 86400, start 1000 and now
            // 90000, 89000 / 86400 = 1, so the end is 1000 + 2 * 86400 = 173800.
            return start + ((now - start) / period + 1) * period;
        }

        /// <summary>
        /// Recruitments counted since the last reset; 0 once the price cooldown has run out.
        /// </summary>
        public int ThisDaySummonersCampRecruitments()
        {
            // Once more than SummonersCampPriceCooldown has passed since the first recruitment,
            // the count reads as reset while the stored counter stays untouched; exactly the
            // cooldown still counts.
            if (RealTime.UnixTimestamp - SummonersCampFirstRecruitmentTime > PhoenixGame.CurrentGameData.SummonersCampPriceCooldown)
            {
                return 0;
            }
            // A negative stored count reads as 0.
            return Math.Max(SummonersCampRecruitmentsSinceReset, 0);
        }

        /// <summary>
        /// The price of the next recruitment: the price list is indexed by today's recruitments,
        /// its last entry holds for any later one.
        /// </summary>
        public int SummonersCampRecruitmentPrice()
        {
            List<int> prices = PhoenixGame.CurrentGameData.SummonersCampPrice;
            if (prices == null || prices.Count == 0)
            {
                return 0;
            }
            // The index is clamped: with three prices and 5 recruitments today, the third price
            // applies.
            return prices[Math.Min(ThisDaySummonersCampRecruitments(), prices.Count - 1)];
        }
        #endregion


        #region Loot
        /// <summary>
        /// The share of a player's resources the other side can take, by the town hall levels of
        /// the owner (first) and the looter (second): the base factor at equal levels, the
        /// advantage factors when the looter is 1, 2 or 3+ levels higher, the disadvantage ones
        /// when lower. In a solo mission the PvE factors apply instead.
        /// </summary>
        public static int CalculateResourceByRiskFactor(int amount, Player first, Player second, PhoenixGame game)
        {
            PhoenixGameData gameData = PhoenixGame.CurrentGameData;
            float factor;
            // Any solo mission id other than -1 uses the PvE factors, chosen by whether the owner
            // is the game's enemy player.
            if (game.CurrentSoloMission != -1)
            {
                factor = first == game.EnemyPlayer ? gameData.EnemyPVERiskFactor : gameData.PlayerPVERiskFactor;
            }
            else
            {
                // Advantage is the looter's level minus the owner's: a looter at 5 and an owner at
                // 3 give 2, so AdvantageRiskFactor2 applies; -3 and below all share
                // DisdvantageRiskFactor3.
                int advantage = second.GetTownHallLevel() - first.GetTownHallLevel();
                if (advantage >= 3) factor = gameData.AdvantageRiskFactor3;
                else if (advantage == 2) factor = gameData.AdvantageRiskFactor2;
                else if (advantage == 1) factor = gameData.AdvantageRiskFactor1;
                else if (advantage == 0) factor = gameData.BaseRiskFactor;
                else if (advantage == -1) factor = gameData.DisdvantageRiskFactor1;
                else if (advantage == -2) factor = gameData.DisdvantageRiskFactor2;
                else factor = gameData.DisdvantageRiskFactor3;
            }
            // The product is truncated toward zero: 1000 at a factor of 0.25 gives 250, and 999
            // gives 249.
            return (int)(amount * factor);
        }

        /// <summary>
        /// The player's containers and factories on the scene. A factory's loot starts as what it
        /// has produced since its production timestamp up to the battle start, times loot (0 in
        /// a solo mission).
        /// </summary>
        public void GetLootableBuildings(ref List<LootableBuilding> buildings, long battleStartTimestamp, int loot)
        {
            // The caller's list is replaced, not appended to; with no game or scene it comes back
            // empty.
            buildings = new List<LootableBuilding>();
            if (m_game == null || m_game.Scene == null)
            {
                return;
            }
            List<PhoenixActor> actors = m_game.Scene.GetAllBuildings(IsAttacker ? 0 : 1);
            for (int i = 0; i < actors.Count; i++)
            {
                PhoenixActor actor = actors[i];
                BuildingData data = actor != null ? actor.OriginalObjectData as BuildingData : null;
                // Actors without building level data or without a map building are skipped.
                if (data == null || actor.PlayerMapBuilding == null)
                {
                    continue;
                }
                BuildingEntityData entity = PhoenixGame.BuildingEntityManager.FindDataByID(actor.PlayerMapBuilding.ID);
                if (entity == null)
                {
                    continue;
                }
                LootableBuilding building = new LootableBuilding();
                building.Actor = actor;
                building.MapBuilding = actor.PlayerMapBuilding;
                building.Level = actor.PlayerMapBuilding.BuildingLevel;
                // Containers are tested first, so a container entity with gold or elixir capacity
                // counts as a container even if it also produces. Its loot totals stay 0 until
                // DistributeResourcesOverContainers.
                if (entity.IsContainer && (data.MaxGold > 0 || data.MaxElixir > 0))
                {
                    building.IsFactory = false;
                    building.ForGold = data.MaxGold > 0;
                    building.ForElixir = data.MaxElixir > 0;
                }
                else if (data.ProdutionGold > 0 || data.ProdutionElixir > 0)
                {
                    building.IsFactory = true;
                    building.ForGold = data.ProdutionGold > 0;
                    // A factory producing both resources is treated as a gold factory only.
                    building.ForElixir = !building.ForGold;
                    building.ProductionTime = battleStartTimestamp - actor.PlayerMapBuilding.ActionTimeStamp;
                    // The cast applies to the production before the multiplication, so the
                    // fraction is dropped first: 12.7 produced with loot 1 gives 12, and loot 0
                    // gives 0. The last argument selects gold (0) or elixir (1).
                    int produced = (int)data.CalculateProductionForTime(actor.PlayerMapBuilding.ActionTimeStamp, battleStartTimestamp, building.ForGold ? 0 : 1) * loot;
                    if (building.ForGold)
                    {
                        building.TotalLootGold = produced;
                    }
                    else
                    {
                        building.TotalLootElixir = produced;
                    }
                }
                else
                {
                    // Buildings that neither hold nor produce gold or elixir are left out of the
                    // list.
                    continue;
                }
                buildings.Add(building);
            }
        }

        /// <summary>
        /// Splits the container totals over the containers by their capacity; the last one takes
        /// the rounding rest, so the shares add up to the totals.
        /// </summary>
        public void DistributeResourcesOverContainers(ref List<LootableBuilding> buildings, int gold, int elixir)
        {
            List<LootableBuilding> goldContainers = new List<LootableBuilding>();
            List<float> goldWeights = new List<float>();
            List<LootableBuilding> elixirContainers = new List<LootableBuilding>();
            List<float> elixirWeights = new List<float>();
            for (int i = 0; i < buildings.Count; i++)
            {
                // Factories are skipped; a container holding both resources goes into both lists,
                // weighted once by its gold capacity and once by its elixir capacity.
                if (buildings[i].IsFactory)
                {
                    continue;
                }
                // Capacity, not current stock, sets the weights, read from the MaxGold and
                // MaxElixir of the building's level data.
                BuildingData data = buildings[i].Actor.OriginalObjectData as BuildingData;
                if (buildings[i].ForGold)
                {
                    goldContainers.Add(buildings[i]);
                    goldWeights.Add(data.MaxGold);
                }
                if (buildings[i].ForElixir)
                {
                    elixirContainers.Add(buildings[i]);
                    elixirWeights.Add(data.MaxElixir);
                }
            }
            // Shares come back in list order, so share i belongs to container i.
            int[] goldShares = Distribute(gold, goldWeights);
            for (int i = 0; i < goldContainers.Count; i++)
            {
                goldContainers[i].TotalLootGold = goldShares[i];
            }
            int[] elixirShares = Distribute(elixir, elixirWeights);
            for (int i = 0; i < elixirContainers.Count; i++)
            {
                elixirContainers[i].TotalLootElixir = elixirShares[i];
            }
        }

        /// <summary>
        /// Splits the factory totals over the factories by what each has produced from its
        /// production timestamp up to the battle start.
        /// </summary>
        public void DistributeResourcesOverFactories(ref List<LootableBuilding> buildings, int gold, int elixir, long battleStartTimestamp)
        {
            List<LootableBuilding> goldFactories = new List<LootableBuilding>();
            List<float> goldWeights = new List<float>();
            List<LootableBuilding> elixirFactories = new List<LootableBuilding>();
            List<float> elixirWeights = new List<float>();
            for (int i = 0; i < buildings.Count; i++)
            {
                if (!buildings[i].IsFactory)
                {
                    continue;
                }
                BuildingData data = buildings[i].Actor.OriginalObjectData as BuildingData;
                // Each factory is weighted by the same production figure GetLootableBuildings
                // used, so a factory idle for longer takes a larger share; these totals overwrite
                // the ones set there.
                float produced = data.CalculateProductionForTime(buildings[i].MapBuilding.ActionTimeStamp, battleStartTimestamp, buildings[i].ForGold ? 0 : 1);
                if (buildings[i].ForGold)
                {
                    goldFactories.Add(buildings[i]);
                    goldWeights.Add(produced);
                }
                else
                {
                    elixirFactories.Add(buildings[i]);
                    elixirWeights.Add(produced);
                }
            }
            int[] goldShares = Distribute(gold, goldWeights);
            for (int i = 0; i < goldFactories.Count; i++)
            {
                goldFactories[i].TotalLootGold = goldShares[i];
            }
            int[] elixirShares = Distribute(elixir, elixirWeights);
            for (int i = 0; i < elixirFactories.Count; i++)
            {
                elixirFactories[i].TotalLootElixir = elixirShares[i];
            }
        }

        private static int[] Distribute(int total, List<float> weights)
        {
            // One share per weight, all zero at the start, which is also what the empty case
            // returns.
            int[] shares = new int[weights.Count];
            float sum = 0f;
            for (int i = 0; i < weights.Count; i++)
            {
                sum += weights[i];
            }
            // With no weights, or a sum that isn't positive, every share stays 0 and the total is
            // not handed out.
            if (weights.Count == 0 || sum <= 0f)
            {
                return shares;
            }
            int given = 0;
            for (int i = 0; i < weights.Count - 1; i++)
            {
                // Each share but the last is truncated, and the last gets the total minus the
                // others: 100 over weights 1, 1 and 1 gives 33, 33 and 34.
                shares[i] = (int)(total * (weights[i] / sum));
                given += shares[i];
            }
            shares[weights.Count - 1] = total - given;
            return shares;
        }
        #endregion

        #region Managers
        /// <summary>
        /// Every manager property is null until Initialize; ResourceManager is the only one that
        /// can also be replaced from outside.
        /// </summary>
        public ArmyManager Army { get; private set; }
        public ResourceManager ResourceManager { get; set; }
        public SoloManager SoloManager { get; private set; }
        public PvPManager PvPManager { get; private set; }
        public ManaManager ManaManager { get; private set; }
        public DeckInstance DeckInstance { get; private set; }
        public ActionSlotsManager SpellSlotsManager { get; private set; }
        public ActionSlotsManager UnitSlotsManager { get; private set; }
        public TutorialManager TutorialManager { get; private set; }
        #endregion
    }
}
