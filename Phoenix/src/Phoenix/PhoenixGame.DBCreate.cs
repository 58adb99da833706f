/*
 * Sets up the game's static data tables in two phases on the shared PhoenixGame class.
 * InitializeDB_Create builds a fresh manager for each table, stores it in its static property and
 * queues it in m_managersToLoad with its bundle and .db file name. InitializeDB_FinalizeCreate
 * then calls InitializeObjects on those same managers, sets m_DBsInitialized, builds the rune
 * gacha machine cache and initializes localization from the same bundle. Create must run before
 * FinalizeCreate, because FinalizeCreate dereferences the manager properties that only Create
 * assigns. Once m_DBsInitialized is true, both methods return at once and leave every manager as
 * it is.
 */
#region Using Directives

using DalviVan;
using DalviVan.GameFramework;
using LocalizationKit;
using System;

#endregion

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {
        #region ObjectsDataManagers

        /// <summary>
        /// Builds the load list and always returns true. Each entry's Manager is also assigned to a
        /// static property inside the same expression, so the list and the properties point at the
        /// same instances. A maintainer adding a table must add an entry here and a matching
        /// InitializeObjects call in InitializeDB_FinalizeCreate, because the two lists are kept by
        /// hand.
        /// </summary>
        public static bool InitializeDB_Create()
        {
            // This guard only covers a finished initialization. If Create runs twice before
            // FinalizeCreate, the list is cleared and every static manager property is replaced
            // with a new instance.
            if (m_DBsInitialized) return true;

            // Clearing first keeps entries from an earlier unfinished Create out of the list, so
            // each table appears once and refers to the current manager instance.
            m_managersToLoad.Clear();
            // Configs and LeagueStages (its records have no protobuf contract) have a fixed BSON
            // binary type. Every other table uses DBBinaryType, so changing that setting leaves
            // their format unchanged.
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Configs.db", Manager = (ConfigsManager = new ObjectDataManager<Config>() { InternalBinaryType = DBObjectInternalBinaryType.BSON }) });
            // Every table in this list uses OBJECTS_DATA_BUNDLE_NAME, so its records are looked up
            // by file name inside that one bundle.
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "PhoenixGame.db", Manager = (GameDataManager = new ObjectDataManager<PhoenixGameData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Buildings.db", Manager = (BuildingsDataManager = new ObjectDataManager<BuildingData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Units.db", Manager = (UnitsDataManager = new ObjectDataManager<UnitData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Bullets.db", Manager = (BulletsDataManager = new ObjectDataManager<BulletData>() { InternalBinaryType = DBBinaryType }) });

            // The file name here is DamageTypesData.db, while the modifier table further down is
            // DamageTypeModData.db. A load looks up these exact strings.
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "DamageTypesData.db", Manager = (DamageDataManager = new ObjectDataManager<DamageTypeData>() { InternalBinaryType = DBBinaryType }) });

            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "ArmorTypesData.db", Manager = (ArmorDataManager = new ObjectDataManager<ArmorTypeData>() { InternalBinaryType = DBBinaryType }) });
            // ArmorModDataManager reuses the ArmorTypeData record type from ArmorDataManager. The
            // two are separate instances that load different files, so their contents are
            // independent.
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "ArmorTypesModData.db", Manager = (ArmorModDataManager = new ObjectDataManager<ArmorTypeData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "DamageTypeModData.db", Manager = (DamageTypeModDataManager = new ObjectDataManager<DamageTypeModData>() { InternalBinaryType = DBBinaryType }) });


            // Archetypes is the only table here that sets MaximumItemsCount, at 64. Every other
            // manager keeps the ObjectDataManager default.
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Archetypes.db", Manager = (ArchetypeDataManager = new ObjectDataManager<ArchetypeData>() { MaximumItemsCount = 64, InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Spells.db", Manager = (SpellsDataManager = new ObjectDataManager<SpellData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Buffs.db", Manager = (BuffsDataManager = new ObjectDataManager<BuffData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Shop.db", Manager = (ShopDataManager = new ObjectDataManager<ShopData>() { InternalBinaryType = DBBinaryType }) });

            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "UnitEntityData.db", Manager = (UnitEntityManager = new ObjectDataManager<UnitEntityData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Runes.db", Manager = (RuneManager = new ObjectDataManager<RuneData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "RuneEntityData.db", Manager = (RuneEntityManager = new ObjectDataManager<RuneEntityData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "SpellEntityData.db", Manager = (SpellEntityManager = new ObjectDataManager<SpellEntityData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "BuildingsEntityData.db", Manager = (BuildingEntityManager = new ObjectDataManager<BuildingEntityData>() { InternalBinaryType = DBBinaryType }) });

            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "SoloMaps.db", Manager = (SoloMapsManager = new ObjectDataManager<SoloMapData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "SoloChapters.db", Manager = (SoloChapterManager = new ObjectDataManager<SoloChapterData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "SoloTasks.db", Manager = (SoloTaskManager = new ObjectDataManager<SoloTaskData>() { InternalBinaryType = DBBinaryType }) });

            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "RunesGatchaMachineLootTables.db", Manager = (RunesGatchaMachineLootTablesManager = new ObjectDataManager<RunesGatchaMachineLootTableData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "RunesGatchaMachines.db", Manager = (RunesGatchaMachinesManager = new ObjectDataManager<RunesGatchaMachineData>() { InternalBinaryType = DBBinaryType }) });

            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "RuneIconData.db", Manager = (RuneIconDataManager = new ObjectDataManager<RuneIconData>() { InternalBinaryType = DBBinaryType }) });
            // The frame, center and glow tables share the RuneIconData record type with
            // RuneIconData.db, each in its own manager and file. The atlas table uses
            // RuneIconAtlasData instead.
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "RuneIconFrameData.db", Manager = (RuneIconFrameDataManager = new ObjectDataManager<RuneIconData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "RuneIconCenterData.db", Manager = (RuneIconCenterDataManager = new ObjectDataManager<RuneIconData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "RuneIconAtlasData.db", Manager = (RuneIconAtlasDataManager = new ObjectDataManager<RuneIconAtlasData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "RuneIconGlowData.db", Manager = (RuneIconGlowDataManager = new ObjectDataManager<RuneIconData>() { InternalBinaryType = DBBinaryType }) });

            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Chests.db", Manager = (ChestDataManager = new ObjectDataManager<ChestData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Items.db", Manager = (ItemDataManager = new ObjectDataManager<ItemData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Characters.db", Manager = (CharactersDataManager = new ObjectDataManager<CharactersData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "TutorialScripts.db", Manager = (TutorialScriptDataManager = new ObjectDataManager<TutorialScriptData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "ProtectionShop.db", Manager = (ProtectionShopDataManager = new ObjectDataManager<ProtectionShopData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "PvPProgress.db", Manager = (PvPProgressDataManager = new ObjectDataManager<PvPProgressData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "PvPProgressStages.db", Manager = (PvPProgressStageDataManager = new ObjectDataManager<PvPProgressStageData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "UI.db", Manager = (UIDataManager = new ObjectDataManager<UIData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Achievements.db", Manager = (AchievementDataManager = new ObjectDataManager<AchievementData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Environment.db", Manager = (EnvironmentDataManager = new ObjectDataManager<EnvironmentData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "InAppProducts.db", Manager = (InAppProductDataManager = new ObjectDataManager<InAppProductData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "PlayerProgress.db", Manager = (PlayerProgressDataManager = new ObjectDataManager<PlayerProgressData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "Leagues.db", Manager = (LeaguesDataManager = new ObjectDataManager<LeaguesData>() { InternalBinaryType = DBBinaryType }) });
            // LeagueStages is pinned to BSON like Configs, so changing DBBinaryType does not
            // change how this file is read.
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "LeagueStages.db", Manager = (LeagueStageDataManager = new ObjectDataManager<LeagueStageData>() { InternalBinaryType = DBObjectInternalBinaryType.BSON }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "LeaguesRewards.db", Manager = (LeaguesRewardsDataManager = new ObjectDataManager<LeaguesRewardsData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "LeaguesTHLevels.db", Manager = (LeaguesTHLevelsDataManager = new ObjectDataManager<LeaguesTHLevelsData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "SocialObjects.db", Manager = (SocialObjectsDataManager = new ObjectDataManager<SocialObjectsData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "GuildChestRewards.db", Manager = (GuildChestRewardsDataManager = new ObjectDataManager<GuildChestRewardsData>() { InternalBinaryType = DBBinaryType }) });
            m_managersToLoad.Add(new InitializeDBEntry { Bundle = OBJECTS_DATA_BUNDLE_NAME, Path = "GuildTasksData.db", Manager = (GuildTaskDataManager = new ObjectDataManager<GuildTaskData>() { InternalBinaryType = DBBinaryType }) });

            // NewsDataManager is created without an entry in m_managersToLoad, and FinalizeCreate
            // makes no InitializeObjects call for it. Nothing in this method fills it from a .db
            // file.
            NewsDataManager = new ObjectDataManager<NewsData>();

            // The progress counter is reset together with the rebuilt list, so any progress from
            // an earlier call is not carried over to this new set of entries.
            m_initializeDB_Progress = 0;
            return true;
        }

        /// <summary>
        /// Finishes setup and always returns true. It calls InitializeObjects once on each of the
        /// 47 managers queued by InitializeDB_Create, then marks the databases initialized and
        /// builds the objects that depend on them. A null reference is thrown here if Create has
        /// not assigned the managers first.
        /// </summary>
        public static bool InitializeDB_FinalizeCreate()
        {
            // After a successful finalize, this early return also stops the cache from being
            // rebuilt and Loc.Init from running a second time.
            if (m_DBsInitialized) return true;

            // These calls run in a different order from the load list. Configs goes first, then
            // damage, armor and bullet tables come ahead of units and buildings, and
            // GameDataManager sits in the middle. A new table should be placed here on purpose,
            // not only appended, if its objects read other tables during InitializeObjects.
            ConfigsManager.InitializeObjects();
            DamageDataManager.InitializeObjects();
            ArmorDataManager.InitializeObjects();
            ArmorModDataManager.InitializeObjects();
            DamageTypeModDataManager.InitializeObjects();
            BulletsDataManager.InitializeObjects();
            UnitsDataManager.InitializeObjects();
            BuildingsDataManager.InitializeObjects();
            ArchetypeDataManager.InitializeObjects();
            BuffsDataManager.InitializeObjects();
            UnitEntityManager.InitializeObjects();
            ShopDataManager.InitializeObjects();
            RuneManager.InitializeObjects();
            RuneEntityManager.InitializeObjects();
            SpellsDataManager.InitializeObjects();
            SpellEntityManager.InitializeObjects();
            BuildingEntityManager.InitializeObjects();
            SoloMapsManager.InitializeObjects();
            SoloChapterManager.InitializeObjects();
            SoloTaskManager.InitializeObjects();
            RunesGatchaMachineLootTablesManager.InitializeObjects();
            RunesGatchaMachinesManager.InitializeObjects();
            // GameDataManager is registered second in the load list, but it is initialized only
            // after all the rune, spell, solo and gacha managers above it.
            GameDataManager.InitializeObjects();
            RuneIconDataManager.InitializeObjects();
            RuneIconFrameDataManager.InitializeObjects();
            RuneIconCenterDataManager.InitializeObjects();
            RuneIconAtlasDataManager.InitializeObjects();
            RuneIconGlowDataManager.InitializeObjects();
            ChestDataManager.InitializeObjects();
            ItemDataManager.InitializeObjects();
            CharactersDataManager.InitializeObjects();
            TutorialScriptDataManager.InitializeObjects();
            ProtectionShopDataManager.InitializeObjects();
            PvPProgressDataManager.InitializeObjects();
            PvPProgressStageDataManager.InitializeObjects();
            InAppProductDataManager.InitializeObjects();
            PlayerProgressDataManager.InitializeObjects();
            LeaguesDataManager.InitializeObjects();
            LeagueStageDataManager.InitializeObjects();
            LeaguesRewardsDataManager.InitializeObjects();
            LeaguesTHLevelsDataManager.InitializeObjects();
            EnvironmentDataManager.InitializeObjects();
            SocialObjectsDataManager.InitializeObjects();
            GuildChestRewardsDataManager.InitializeObjects();
            GuildTaskDataManager.InitializeObjects();
            UIDataManager.InitializeObjects();
            AchievementDataManager.InitializeObjects();

            // The flag is set before the cache and localization steps below. If either of them
            // throws, later calls to both methods still return true early and never retry those
            // steps.
            m_DBsInitialized = true;

            // The cache is created only after every queued manager, including both
            // RunesGatchaMachines tables, has had InitializeObjects called. It gets a new instance
            // on each finalize that passes the guard.
            RunesGatchaMachines = new RunesGatchaMachineCache();
            RunesGatchaMachines.Initialize();

            // Localization reads Localization.db from the same bundle as the data tables and uses
            // the game's FileSystem. It is not queued in m_managersToLoad, so it has no manager
            // property and is set up only here.
            Loc.Init(OBJECTS_DATA_BUNDLE_NAME, "Localization.db", FileSystem);

            // The result is always true. Callers cannot use it to detect failure, which surfaces
            // only as an exception from one of the calls above.
            return true;
        }

        #endregion
    }
}
