/*
 * Part of the partial PhoenixGame class. It sends an analytics event for rune transactions, starts
 * building actions from tokenized commands and finishes them early, and removes, selects and
 * reconfigures buildings. It also exchanges premium currency for other resources and exposes the
 * game's events through explicit accessors. The shared state is each PlayerMapBuilding's Action,
 * ActionTimeStamp and ActionParam in Player.Map.Buildings. PerformBuildingAction sets those fields
 * after charging, and RemoveBuilding reports the running action as ended and then clears them.
 * Every charge is checked through Player.ResourceManager.CheckResources before the bill or
 * resource removal is applied.
 */
using UnityEngine;
using DalviVan;
using System.Collections.Generic;
using System;
using System.Linq;
using DalviVan.GameFramework;
using System.Text;



namespace Phoenix
{
    public partial class PhoenixGame : DalviVan.GameFramework.Game<PhoenixGame>
    {
        /// <summary>
        /// Reports one rune acquisition as a "transaction" analytics event with one spent-currency
        /// entry and one received-item entry. If the rune or the unit it belongs to cannot be
        /// resolved, the method returns without sending anything.
        /// </summary>
        public void SendRuneRecivedTransaction( int runeEntityId, bool bought, string currency, int amount )
        {
            // The rune record supplies the rarity and unit level used in the item description, and
            // its UnitEntity field leads to the owning unit.
            RuneEntityData runeData = RuneEntityManager.FindDataByID( runeEntityId );
            if ( runeData == null ) return;

            // The unit is needed only for its Name, which prefixes the item type string.
            UnitEntityData unitData = UnitEntityManager.FindDataByID( runeData.UnitEntity );
            if ( unitData == null ) return;


            // The spent side names the currency when bought is true and "Looted" otherwise. The
            // currency type is still derived from the currency argument: "Gems" gives PREMIUM and
            // any other value gives GRIND, even for looted runes.
            List< Dictionary< string, object > > itemsSpent = new List< Dictionary< string, object > >();
            itemsSpent.Add
                 (
                     new Dictionary< string, object >()
                     {
                         {
                             "virtualCurrency", new Dictionary< string, object >()
                           {
                               { "virtualCurrencyName", bought ? currency : "Looted" },
                               { "virtualCurrencyType", currency == "Gems" ? "PREMIUM" : "GRIND" },
                               { "virtualCurrencyAmount", amount }
                           }
                         }
                     }
                 );


            // Exactly one rune is received, described by rarity and unit level. For example,
            // rarity Epic, unit name Archer and UnitLevel 3 give itemName "EpicRune" and itemType
            // "Archer_Level3".
            List< Dictionary< string, object > > itemsRecived = new List< Dictionary< string, object > >();
            itemsRecived.Add
                (
                    new Dictionary< string, object >()
                    {
                        {
                            "item", new Dictionary< string, object >()
                          {
                              { "itemAmount", 1 },
                              { "itemName", runeData.Rarity + "Rune" },
                              { "itemType", unitData.Name + "_Level" + runeData.UnitLevel.ToString() }
                          }
                        }
                    }
                );


            // The payload nests as follows: productsSpent holds a data object whose
            // virtualCurrencies key carries the spent list, and productsReceived holds one whose
            // items key carries the received list.
            IAnalyticsData analytics = GameBase.Analytics.CreateData();
            // The transaction name becomes "Buying rune" or "Looted rune", while transactionType
            // is PURCHASE in both cases.
            analytics.AddParam( "transactionName", ( bought ? "Buying" : "Looted" ) + " rune" )
            .AddParam( "transactionType", "PURCHASE" )
            .AddParam( "productsSpent", GameBase.Analytics.CreateData().AddParam( "virtualCurrencies", itemsSpent ) )
            .AddParam( "productsReceived", GameBase.Analytics.CreateData().AddParam( "items", itemsRecived ) );

            // The event is sent under the fixed name "transaction", so every rune acquisition
            // lands in the same analytics stream.
            GameBase.Analytics.SendEvent( "transaction", analytics );
        }

        /// <summary>
        /// Ends whatever action the building is running and deletes it from the player map and from
        /// the scene. With useHardCurrency the player also pays gems for the time left in the
        /// current action. Returns false when no actor matches the id or the gems are short.
        /// </summary>
        internal bool RemoveBuilding( int id, bool useHardCurrency = false )
        {
            // Scene.GetBuildingActors takes a list, so the single id is wrapped in a one-item
            // list.
            List< int > buildings = new List< int >();
            buildings.Add( id );
            // A null or empty result means no actor has this id, and the method fails before
            // anything is charged or changed.
            List< PhoenixActor > actors = Scene.GetBuildingActors( buildings );

            if ( actors == null || actors.Count < 1 )
            {
                return false;
            }

            // Only the first returned actor is used, even if the lookup were to return more than
            // one.
            var actor = actors[0];

            // Without useHardCurrency nothing is charged here. The removal itself is then free at
            // this point, and any charge must already have happened, as PerformBuildingAction does
            // for "remove".
            if ( useHardCurrency )
            {
                // The gem price comes from the seconds left on the building's current action. A
                // building with less time remaining therefore costs less to finish now.
                int price = GetPriceForAccelerationInSeconds( actor.GetTimeLeftToCompleteCurrentActionInSecond(), true );

                bool checkResources = true;
                // Bill takes the hard-currency cost in its first position, which is why
                // bill.CostHard is passed as the first slot of CheckResources.
                Bill bill = new Bill( price, 0, 0, 0, 0 );
                // When the player has too few gems the method returns false before the action end
                // is reported or the building is touched, so a failed payment leaves the map
                // unchanged.
                if ( checkResources && !Player.ResourceManager.CheckResources( bill.CostHard, 0, 0, 0, 0 ) )
                    return false;

                // Charging happens only after the check has passed, and it is recorded with the
                // RemoveBuilding transaction type.
                Player.ResourceManager.ProcessBill( bill, false, TransactionType.RemoveBuilding );
            }


            // The end of the action is reported with the building's current action, timestamp and
            // ActionParam. This must come before those fields are reset, or listeners would only
            // ever see NONE and zero.
            InvokeActorBuildingActionEnd( actor, actor.PlayerMapBuilding.Action, actor.PlayerMapBuilding.ActionTimeStamp, actor.PlayerMapBuilding.ActionParam );

            // Resetting the action fields leaves the PlayerMapBuilding in the idle state that
            // PerformBuildingAction requires before it starts a new action.
            actor.PlayerMapBuilding.Action = PlayerMapBuilding.BuildingAction.NONE;
            actor.PlayerMapBuilding.ActionTimeStamp = 0;
            actor.PlayerMapBuilding.ActionParam = 0;

            // The building leaves the player's map data first. The scene actor is destroyed only
            // after that, while it is still reachable through actor.PlayerMapBuilding.
            Player.Map.Buildings.Remove( actor.PlayerMapBuilding );

            // Destroying the actor is the last step, so every earlier step can still read the
            // actor and its PlayerMapBuilding.
            Scene.DestroyActor( actor );

            return true;
        }

        /// <summary>
        /// Every event below follows the same pattern: explicit add and remove accessors combine
        /// handlers into, or strip them from, a private delegate field with += and -=. Removing a
        /// handler that was never added leaves the field unchanged, and the field is null once its
        /// last handler is gone, so code raising it has to check for null.
        /// </summary>
        public event TickDelegate Ticked
        {
            add
            {
                m_ticked += value;
            }

            remove
            {
                m_ticked -= value;
            }
        }

        public event GameStateChangedDelegate GlobalGameStateChanged
        {
            add
            {
                m_globalGameStateChanged += value;
            }

            remove
            {
                m_globalGameStateChanged -= value;
            }
        }

        public event MapLoadedDelegate MapLoaded
        {
            add
            {
                m_mapLoaded += value;
            }

            remove
            {
                m_mapLoaded -= value;
            }
        }

        public event MapLoadingStartedDelegate MapLoadingStarted
        {
            add
            {
                m_mapLoadingStarted += value;
            }

            remove
            {
                m_mapLoadingStarted -= value;
            }
        }

        public event ActorAttackStartDelegate ActorAttackStarted
        {
            add
            {
                m_actorAttackStarted += value;
            }

            remove
            {
                m_actorAttackStarted -= value;
            }
        }

        public event ActorCreatedDelegate ActorCreated
        {
            add
            {
                m_actorCreated += value;
            }

            remove
            {
                m_actorCreated -= value;
            }
        }

        /// <summary>
        /// PreActorDestroyed and ActorDestroyed share the ActorDestroyedDelegate type but are
        /// backed by separate fields, so a handler added to one is never called through the other.
        /// </summary>
        public event ActorDestroyedDelegate PreActorDestroyed
        {
            add
            {
                m_preActorDestroyed += value;
            }

            remove
            {
                m_preActorDestroyed -= value;
            }
        }

        public event ActorDestroyedDelegate ActorDestroyed
        {
            add
            {
                m_actorDestroyed += value;
            }

            remove
            {
                m_actorDestroyed -= value;
            }
        }

        public event ActorAttackedDelegate ActorAttacked
        {
            add
            {
                m_actorAttacked += value;
            }

            remove
            {
                m_actorAttacked -= value;
            }
        }

        public event ActorTargetedDelegate ActorTargeted
        {
            add
            {
                m_actorTargeted += value;
            }

            remove
            {
                m_actorTargeted -= value;
            }
        }

        public event ActorUntargetedDelegate ActorUntargeted
        {
            add
            {
                m_actorUntargeted += value;
            }

            remove
            {
                m_actorUntargeted -= value;
            }
        }

        public event ActorAnimtionTriggeredDelegate ActorAnimationTriggered
        {
            add
            {
                m_actorAnimationTriggered += value;
            }

            remove
            {
                m_actorAnimationTriggered -= value;
            }
        }

        public event ActorShowDelegate ActorShow
        {
            add
            {
                m_actorShow += value;
            }

            remove
            {
                m_actorShow -= value;
            }
        }

        public event ActorSelectedDelegate ActorSelected
        {
            add
            {
                m_actorSelected += value;
            }

            remove
            {
                m_actorSelected -= value;
            }
        }

        public event ActorBuildingMovingDelegate ActorBuildingMoving
        {
            add
            {
                m_actorBuildingMoving += value;
            }

            remove
            {
                m_actorBuildingMoving -= value;
            }
        }

        public event ActorBuildingMovingEndDelegate ActorBuildingMovingEnd
        {
            add
            {
                m_actorBuildingMovingEnd += value;
            }

            remove
            {
                m_actorBuildingMovingEnd -= value;
            }
        }

        public event ActorBuildingActionStartDelegate ActorBuildingActionStart
        {
            add
            {
                m_actorBuildingActionStart += value;
            }

            remove
            {
                m_actorBuildingActionStart -= value;
            }
        }

        /// <summary>
        /// PerformBuildingAction calls InvokeActorBuildingActionStart whenever it sets a new
        /// building action. RemoveBuilding calls InvokeActorBuildingActionEnd with the outgoing
        /// action before clearing it.
        /// </summary>
        public event ActorBuildingActionEndDelegate ActorBuildingActionEnd
        {
            add
            {
                m_actorBuildingActionEnd += value;
            }

            remove
            {
                m_actorBuildingActionEnd -= value;
            }
        }

        public event ActorCriticalHitDelegate ActorCriticalHit
        {
            add
            {
                m_actorCriticalHit += value;
            }

            remove
            {
                m_actorCriticalHit -= value;
            }
        }

        public event ActorEvadeDelegate ActorEvade
        {
            add
            {
                m_actorEvade += value;
            }

            remove
            {
                m_actorEvade -= value;
            }
        }

        public event ActorBuildingUpgradedDelegate ActorBuildingUpgraded
        {
            add
            {
                m_actorBuildingUpgraded += value;
            }

            remove
            {
                m_actorBuildingUpgraded -= value;
            }
        }

        public event ActorBuildingsMovedDelegate ActorBuildingsMoved
        {
            add
            {
                m_actorBuildingsMoved += value;
            }

            remove
            {
                m_actorBuildingsMoved -= value;
            }
        }

        public event ShopFakeBuildingMovedDelegate ShopFakeBuildingMoved
        {
            add
            {
                m_shopFakeBuildingMoved += value;
            }

            remove
            {
                m_shopFakeBuildingMoved -= value;
            }
        }

        public event UnitSlotInitializedDelegate UnitSlotInitialized
        {
            add
            {
                m_unitSlotInitialized += value;
            }

            remove
            {
                m_unitSlotInitialized -= value;
            }
        }

        public event UnitSlotUsedDelegate UnitSlotUsed
        {
            add
            {
                m_unitSlotUsed += value;
            }

            remove
            {
                m_unitSlotUsed -= value;
            }
        }

        public event UnitSlotErrorDelegate UnitSlotError
        {
            add
            {
                m_unitSlotError += value;
            }

            remove
            {
                m_unitSlotError -= value;
            }
        }

        public event SpellSlotInitializedDelegate SpellSlotInitialized
        {
            add
            {
                m_spellSlotInitialized += value;
            }

            remove
            {
                m_spellSlotInitialized -= value;
            }
        }

        public event SpellSlotUsedDelegate SpellSlotUsed
        {
            add
            {
                m_spellSlotUsed += value;
            }

            remove
            {
                m_spellSlotUsed -= value;
            }
        }

        public event SpellSlotErrorDelegate SpellSlotError
        {
            add
            {
                m_spellSlotError += value;
            }

            remove
            {
                m_spellSlotError -= value;
            }
        }

        public event CallToArmsUsedDelegate CallToArmsUsed
        {
            add
            {
                m_callToArmsUsed += value;
            }

            remove
            {
                m_callToArmsUsed -= value;
            }
        }

        public event GetCallToArmsDelegate GetCallToArms
        {
            add
            {
                m_getCallToArms += value;
            }

            remove
            {
                m_getCallToArms -= value;
            }
        }

        public event ActionSlotReadyDelegate ActionSlotReady
        {
            add
            {
                m_actionSlotReady += value;
            }

            remove
            {
                m_actionSlotReady -= value;
            }
        }

        public event BattleScoreChangedDelegate BattleScoreChanged
        {
            add
            {
                m_battleScoreChanged += value;
            }

            remove
            {
                m_battleScoreChanged -= value;
            }
        }

        public event BattleStartDelegate BattleStart
        {
            add
            {
                m_battleStart += value;
            }

            remove
            {
                m_battleStart -= value;
            }
        }

        public event BattleEndDelegate BattleEnd
        {
            add
            {
                m_battleEnd += value;
            }

            remove
            {
                m_battleEnd -= value;
            }
        }

        public event BattleWarmUpStartDelegate BattleWarmUpStart
        {
            add
            {
                m_battleWarmUpStart += value;
            }

            remove
            {
                m_battleWarmUpStart -= value;
            }
        }

        public event BattleWarmUpStoppedDelegate BattleWarmUpStopped
        {
            add
            {
                m_battleWarmUpStopped += value;
            }

            remove
            {
                m_battleWarmUpStopped -= value;
            }
        }

        public event BattleWarmUpTimeIsUpDelegate BattleWarmUpTimeIsUp
        {
            add
            {
                m_battleWarmUpTimeIsUp += value;
            }

            remove
            {
                m_battleWarmUpTimeIsUp -= value;
            }
        }

        public event EditModeStartDelegate EditModeStart
        {
            add
            {
                m_editModeStart += value;
            }

            remove
            {
                m_editModeStart -= value;
            }
        }

        public event ArmyCampSlotUnitUsedDelegate ArmyCampSlotUnitUsed
        {
            add
            {
                m_armyCampSlotUnitUsed += value;
            }

            remove
            {
                m_armyCampSlotUnitUsed -= value;
            }
        }

        public event ShowShopUIDelegate ShowShopUI
        {
            add
            {
                m_showShopUI += value;
            }

            remove
            {
                m_showShopUI -= value;
            }
        }

        public event ShopButtonSelectedDelegate ShopButtonSelected
        {
            add
            {
                m_shopButtonSelected += value;
            }

            remove
            {
                m_shopButtonSelected -= value;
            }
        }

        public event ScreenshakeAppliedDelegate ScreenshakeApplied
        {
            add
            {
                m_screenshakeApplied += value;
            }

            remove
            {
                m_screenshakeApplied -= value;
            }
        }

        /// <summary>
        /// The backing field here is m_loadPlayerBytes, whose name differs from the event's.
        /// </summary>
        public event LoadPlayerBytesDelegate LoadPlayerBytesRequested
        {
            add
            {
                m_loadPlayerBytes += value;
            }

            remove
            {
                m_loadPlayerBytes -= value;
            }
        }

        public event PlayerLoadedDelegate PlayerLoaded
        {
            add
            {
                m_playerLoaded += value;
            }

            remove
            {
                m_playerLoaded -= value;
            }
        }

        public event PlayerBuildingsCreatedDelegate PlayerBuildingsCreated
        {
            add
            {
                m_playerBuildingsCreated += value;
            }

            remove
            {
                m_playerBuildingsCreated -= value;
            }
        }

        public event UnitEntityRuneSwitchedDelegate UnitEntityRuneSwitched
        {
            add
            {
                m_unitEntityRuneSwitched += value;
            }

            remove
            {
                m_unitEntityRuneSwitched -= value;
            }
        }

        public event SpellEntityRuneSwitchedDelegate SpellEntityRuneSwitched
        {
            add
            {
                m_spellEntityRuneSwitched += value;
            }

            remove
            {
                m_spellEntityRuneSwitched -= value;
            }
        }

        public event BunkerUnitSwitchedDelegate BunkerUnitSwitched
        {
            add
            {
                m_bunkerUnitSwitched += value;
            }

            remove
            {
                m_bunkerUnitSwitched -= value;
            }
        }

        public event BunkerAboutToSpawnDelegate BunkerAboutToSpawn
        {
            add
            {
                m_bunkerAboutToSpawn += value;
            }

            remove
            {
                m_bunkerAboutToSpawn -= value;
            }
        }

        public event UnitUpgradedDelegate UnitUpgraded
        {
            add
            {
                m_unitUpgraded += value;
            }

            remove
            {
                m_unitUpgraded -= value;
            }
        }

        public event SpellUpgradedDelegate SpellUpgraded
        {
            add
            {
                m_spellUpgraded += value;
            }

            remove
            {
                m_spellUpgraded -= value;
            }
        }

        public event UnitUnlockedDelegate UnitUnlocked
        {
            add
            {
                m_unitUnlocked += value;
            }

            remove
            {
                m_unitUnlocked -= value;
            }
        }

        public event SpellUnlockedDelegate SpellUnlocked
        {
            add
            {
                m_spellUnlocked += value;
            }

            remove
            {
                m_spellUnlocked -= value;
            }
        }

        public event NewSoloTaskDelegate NewSoloTask
        {
            add
            {
                m_newSoloTask += value;
            }

            remove
            {
                m_newSoloTask -= value;
            }
        }

        public event SoloTaskCompletedDelegate SoloTaskCompleted
        {
            add
            {
                m_soloTaskCompleted += value;
            }

            remove
            {
                m_soloTaskCompleted -= value;
            }
        }

        public event RuneRewardReceivedDelegate RuneRewardReceived
        {
            add
            {
                m_runeRewardReceived += value;
            }

            remove
            {
                m_runeRewardReceived -= value;
            }
        }

        public event RuneShopChestOpenedDelegate RuneShopChestOpened
        {
            add
            {
                m_runeShopChestOpened += value;
            }

            remove
            {
                m_runeShopChestOpened -= value;
            }
        }

        public event ResourceStateChangedDelegate ResourceStateChanged
        {
            add
            {
                m_resourceStateChanged += value;
            }

            remove
            {
                m_resourceStateChanged -= value;
            }
        }

        public event PopUpPushedDelegate PopUpPushed
        {
            add
            {
                m_popUpPushed += value;
            }

            remove
            {
                m_popUpPushed -= value;
            }
        }

        public event PopUpPoppedDelegate PopUpPopped
        {
            add
            {
                m_popUpPopped += value;
            }

            remove
            {
                m_popUpPopped -= value;
            }
        }

        public event TutorialProgressDelegate TutorialProgressChanged
        {
            add
            {
                m_tutorialProgressChanged += value;
            }

            remove
            {
                m_tutorialProgressChanged -= value;
            }
        }

        public event PlayerNameChangedDelegate PlayerNameChanged
        {
            add
            {
                m_playerNameChanged += value;
            }

            remove
            {
                m_playerNameChanged -= value;
            }
        }

        public event MissionRewardCollectedDelegate MissionRewardCollected
        {
            add
            {
                m_missionRewardCollected += value;
            }

            remove
            {
                m_missionRewardCollected -= value;
            }
        }

        /// <summary>
        /// PerformBuildingAction calls InvokeBuildingActionTransactionFailed when resources are
        /// short. It passes the building's unique id, the joined command line and the missing price
        /// in the gold or elixir position.
        /// </summary>
        public event BuildingActionTransactionFailedDelegate BuildingActionTransactionFailed
        {
            add
            {
                m_buildingActionTransactionFailed += value;
            }

            remove
            {
                m_buildingActionTransactionFailed -= value;
            }
        }

        public event UnitRecroutedDelegate UnitRecrouted
        {
            add
            {
                m_unitRecrouted += value;
            }

            remove
            {
                m_unitRecrouted -= value;
            }
        }

        public event AllUnitsRecroutedDelegate AllUnitsRecrouted
        {
            add
            {
                m_allUnitsRecrouted += value;
            }

            remove
            {
                m_allUnitsRecrouted -= value;
            }
        }

        public event SetMoveModeDelegate SetMoveMode
        {
            add
            {
                m_setMoveMode += value;
            }

            remove
            {
                m_setMoveMode -= value;
            }
        }

        public event ChooseChapterDelegate ChooseChapter
        {
            add
            {
                m_chooseChapter += value;
            }

            remove
            {
                m_chooseChapter -= value;
            }
        }
        public event BuildingCanceledDelegate BuildingCanceled
        {
            add
            {
                m_buildingCanceled += value;
            }

            remove
            {
                m_buildingCanceled -= value;
            }
        }
        public event AnalyticsEventDelegate AnalyticsEventSend
        {
            add
            {
                m_analyticsEventSend += value;
            }

            remove
            {
                m_analyticsEventSend -= value;
            }
        }

        /// <summary>
        /// Among buildings busy with a worker, returns the one whose next-level BuildTime minus the
        /// length of its current action is smallest, and returns null if none qualify. For example,
        /// 600 − 200 = 400 loses to 300 − 250 = 50, so the second building is returned.
        /// </summary>
        public PhoenixActor FindBuildingWithCheapestAction()
        {
            int cheapestBuildingIndex = -1;
            // Starting at long.MaxValue means any real remaining time replaces it. The explicit
            // index check below still accepts the first candidate on its own.
            long timeRemaining = long.MaxValue;

            // Scene.GetAllBuildings is called with 0, and the returned list is indexed directly so
            // the winning position can be returned at the end.
            var buildings = Scene.GetAllBuildings( 0 );
            for ( int i = 0; i < buildings.Count; i++ )
            {
                var building = buildings[i];
                // Idle buildings are skipped, so a scene with no worker-busy building ends with
                // the index still at −1.
                if ( !building.IsBusyWithWorker ) continue;

                var entity = BuildingEntityManager.FindDataByID( building.PlayerMapBuilding.ID );
                if ( entity == null ) continue;

                // The time is measured against the data for BuildingLevel + 1. Buildings whose
                // entity or next-level data cannot be found are skipped rather than treated as
                // finished.
                var currentData = BuildingsDataManager.FindDataByID( entity.GetLevel( building.PlayerMapBuilding.BuildingLevel + 1 ) );
                if ( currentData == null ) continue;

                // The remaining value can go negative when the action has run longer than
                // BuildTime. Such a building then wins over any building with time still left.
                long elapsed = building.GetLenghtOfCurrentActionInSecond();
                long remaining = currentData.BuildTime - elapsed;

                // The strict less-than keeps the earlier building in the list when two remaining
                // times are equal.
                if ( cheapestBuildingIndex < 0 || remaining < timeRemaining )
                {
                    cheapestBuildingIndex = i;
                    timeRemaining = remaining;
                }
            }

            // A −1 index means no busy building had resolvable data, and null is returned to the
            // caller.
            if ( cheapestBuildingIndex < 0 ) return null;

            return buildings[cheapestBuildingIndex];
        }

        /// <summary>
        /// Runs the building command held in actions[2], with optional arguments from index 3
        /// onward, against the building with the given unique id. It returns true only when an
        /// action is started or finished. Each branch validates the building's current action,
        /// checks resources, charges, and only then sets Action, ActionTimeStamp and sometimes
        /// ActionParam before raising the action start.
        /// </summary>
        internal bool PerformBuildingAction( int buildingId, string[] actions )
        {
            // Join the action and its arguments into one command line
            string mainAction = actions[2];
            // For example, actions {a, b, "upgradeTroop", "17"} give the command "upgradeTroop
            // 17". That string is what failed-transaction reports carry.
            string command = mainAction;
            for ( int i = 3; i < actions.Length; i++ )
                command += " " + actions[i];

            // Find player map building by id
            PlayerMapBuilding playerBuilding = null;
            // A linear scan that stops at the first UniqueID match. If no building matches,
            // playerBuilding stays null and the method fails further down.
            for ( int i = 0; i < Player.Map.Buildings.Count; i++ )
            {
                if ( Player.Map.Buildings[i].UniqueID == buildingId )
                {
                    playerBuilding = Player.Map.Buildings[i];
                    break;
                }
            }

            // The scene actor is looked up independently of the map entry. Both must exist, and
            // only the missing actor is logged as an error.
            var actor = Scene.FindActorByUniqueBuildingID( buildingId );
            if ( actor == null )
            {
                PhoenixLog.LogError( "Error: Cannot find building on the scene!" );
                return false;
            }

            // A missing map entry fails without a log message, unlike a missing actor.
            if ( playerBuilding == null )
                return false;

            // Acceleration chooses the finishing routine from the action already running on the
            // building. None has nothing to finish and falls through to the error branch.
            if ( mainAction == "accelerate" )
            {
                actor.GetObjectData<BuildingData>();
                if ( playerBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE_TROOP )
                {
                    return UpgradeTroop( actor, true );
                }
                else if ( playerBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE )
                {
                    return UpgradeBuilding( actor, true );
                }
                else if ( playerBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE_SPELL )
                {
                    return UpgradeSpell( actor, null, true );
                }
                else if ( playerBuilding.Action == PlayerMapBuilding.BuildingAction.BUILDING )
                {
                    return FinishBuilding( actor, true );
                }
                else if ( playerBuilding.Action == PlayerMapBuilding.BuildingAction.REMOVING )
                {
                    // For a removal in progress, acceleration reuses RemoveBuilding with gem
                    // payment. The building is deleted immediately at the price of its remaining
                    // time.
                    return RemoveBuilding( actor.PlayerMapBuilding.UniqueID, true );
                }
                else
                {
                    PhoenixLog.Log( "Error: Action not set on building!" );
                    return false;
                }
            }
            else if ( mainAction == "upgrade" )
            {
                // The Town Hall limit is checked first. A building at the cap fails here before
                // worker availability or resources are looked at.
                if ( !Player.CanUpgradeBuilding( actor.PlayerMapBuilding ) )
                {
                    PhoenixLog.LogError( "Error: Cannot upgrade building due to TH limitation!" );
                    return false;
                }

                // Without a free worker, a workers pop-up command is queued carrying the verb and
                // the building's unique id, and nothing is charged.
                if ( !Player.CheckWorkers() )
                {
                    CommandsManager.QueueCommandLine( "g_pushPopUp workers default upgrade " + playerBuilding.UniqueID.ToString() );
                    PhoenixLog.Log( "Error: No workers available!" );
                    return false;
                }

                // Upgrade accepts None and a running production (the upgrade resumes it); remove,
                // upgradeTroop and upgradeSpell accept only None.
                if ( playerBuilding.Action != PlayerMapBuilding.BuildingAction.NONE && playerBuilding.Action != PlayerMapBuilding.BuildingAction.PRODUCTION )
                {
                    PhoenixLog.LogError( "Error: Building is already performing action!" );
                    return false;
                }

                // Charge resources and start upgrading
                var beData = BuildingEntityManager.FindDataByID( playerBuilding.ID );
                if ( beData == null )
                {
                    PhoenixLog.LogError( "Error: Cannot upgrade building - building entity not found!" );
                    return false;
                }

                // The price is read from the next level's data: the entity maps BuildingLevel + 1
                // to a data id. Missing data for that level ends the upgrade without charging.
                var bdata = BuildingsDataManager.FindDataByID( beData.GetLevel( playerBuilding.BuildingLevel + 1 ) );
                if ( bdata == null )
                {
                    PhoenixLog.LogError( "Error: Cannot upgrade building - next building not found!" );
                    return false;
                }

                // Gold and elixir are checked together, but only one shortfall is reported. When
                // gold is short, its price is reported even if elixir is short too; otherwise the
                // elixir price is reported.
                if ( !Player.ResourceManager.CheckResources( 0, bdata.GoldPrice, bdata.ElixirPrice, 0, 0 ) )
                {
                    PhoenixLog.Log( "Cannot upgrade building - not enough resources!" );
                    // For example, with enough gold but too little elixir, this gold-only check
                    // passes and the else branch reports ElixirPrice.
                    if ( !Player.ResourceManager.CheckResources( 0, bdata.GoldPrice, 0, 0, 0 ) )
                    {
                        InvokeBuildingActionTransactionFailed( playerBuilding.UniqueID, command, 0, bdata.GoldPrice, 0 );
                    }
                    else
                    {
                        InvokeBuildingActionTransactionFailed( playerBuilding.UniqueID, command, 0, 0, bdata.ElixirPrice );
                    }
                    return false;
                }

                // The bill carries both prices in the same positions as the check above, so
                // exactly what was verified is charged.
                Bill bill = new Bill( 0, bdata.GoldPrice, bdata.ElixirPrice, 0, 0 );
                Player.ResourceManager.ProcessBill( bill, false, TransactionType.UpgradeBuilding );

                // The timestamp taken from RealTime.UnixTimestamp is the start point later used to
                // measure how long the action has run.
                playerBuilding.Action = PlayerMapBuilding.BuildingAction.UPGRADE;
                playerBuilding.ActionTimeStamp = RealTime.UnixTimestamp;
                InvokeActorBuildingActionStart( actor, playerBuilding.Action );
                return true;
            }
            else if ( mainAction == "remove" )
            {
                // Remove building (pay gold)
                if ( !Player.CheckWorkers() )
                {
                    // The same workers pop-up as for upgrades is queued, with the remove verb, and
                    // nothing is charged.
                    CommandsManager.QueueCommandLine( "g_pushPopUp workers default remove " + playerBuilding.UniqueID.ToString() );
                    PhoenixLog.Log( "Error: No workers available!" );
                    return false;
                }

                if ( actions.GetLength( 0 ) < 2 )
                {
                    PhoenixLog.LogError( "Error: Too few arguments!" );
                    return false;
                }

                // Removal is refused while any action runs, including production, which upgrades
                // would accept.
                if ( playerBuilding.Action != PlayerMapBuilding.BuildingAction.NONE )
                {
                    PhoenixLog.LogError( "Error: Building is already performing action!" );
                    return false;
                }

                // The removal price is the GoldPrice of the actor's current building data, not the
                // next level's data as for upgrades.
                var bd = actor.GetObjectData<BuildingData>();
                if ( bd == null ) return false;

                // A gold shortfall is reported with the gold price in the second position and
                // nothing is charged.
                if ( !Player.ResourceManager.CheckResources( 0, bd.GoldPrice, 0, 0, 0 ) )
                {
                    PhoenixLog.Log( "Not enough resources!" );
                    InvokeBuildingActionTransactionFailed( playerBuilding.UniqueID, command, 0, bd.GoldPrice, 0 );
                    return false;
                }

                // After charging, the building enters REMOVING. The deletion itself happens later
                // through RemoveBuilding, for example when acceleration is chosen.
                Player.ResourceManager.ProcessBill( new Bill( 0, bd.GoldPrice, 0, 0, 0 ), false, TransactionType.RemoveBuilding );
                playerBuilding.Action = PlayerMapBuilding.BuildingAction.REMOVING;
                playerBuilding.ActionTimeStamp = RealTime.UnixTimestamp;

                InvokeActorBuildingActionStart( actor, playerBuilding.Action );
                return true;
            }
            else if ( mainAction == "upgradeTroop" )
            {
                // upgradeTroop needs at least four tokens because the unit entity id is read from
                // actions[3].
                if ( actions.GetLength( 0 ) < 4 )
                {
                    PhoenixLog.LogError( "Error: Too few arguments!" );
                    return false;
                }

                if ( playerBuilding.Action != PlayerMapBuilding.BuildingAction.NONE )
                {
                    PhoenixLog.LogError( "Error: Building is already performing action!" );
                    return false;
                }

                int lab;
                // A non-numeric id fails here before any lookup or charge.
                if ( !int.TryParse( actions[3], out lab ) )
                {
                    PhoenixLog.LogError( "Error: Invalid arguments for command!" );
                    return false;
                }

                UnitData oData;
                UnitEntityData oEData;
                UnlockEntity oUnlockEntity;
                // The lookup returns the player's unlock record, which holds the current level,
                // together with the unit entity. Both are needed to locate the next level's data.
                if ( !Player.GetUnitDatasFromUnitEntityID( lab, out oUnlockEntity, out oEData, out oData, -1 ) )
                {
                    PhoenixLog.LogError( "Error: Unit data (id:" + lab + ") not found!" );
                    return false;
                }

                // The next level's unit data supplies the price. If no data exists for Level + 1,
                // the upgrade stops without charging.
                var nextUnit = UnitsDataManager.FindDataByID( oEData.GetLevel( oUnlockEntity.Level + 1 ) );
                if ( nextUnit == null )
                {
                    PhoenixLog.LogError( "Error: Unit data (id:" + oEData.GetLevel( oUnlockEntity.Level + 1 ) + ") not found!" );
                    return false;
                }

                // Elixir is checked in the third CheckResources position and reported in the third
                // price position on failure.
                if ( !Player.ResourceManager.CheckResources( 0, 0, nextUnit.ElixirPrice, 0, 0 ) )
                {
                    PhoenixLog.Log( "Cannot upgrade troop - not enough elixir!" );
                    InvokeBuildingActionTransactionFailed( playerBuilding.UniqueID, command, 0, 0, nextUnit.ElixirPrice );
                    return false;
                }

                // The charge goes through RemoveResource with CurrencyType.Soft2. A false return
                // stops the upgrade before the building's action is changed.
                if ( !Player.ResourceManager.RemoveResource( CurrencyType.Soft2, nextUnit.ElixirPrice, TransactionType.UpgradeUnit ) )
                {
                    PhoenixLog.LogError( "Error: Cannot upgrade troop - remove resource failed!" );
                    return false;
                }

                PhoenixLog.Log( "Charging player " + nextUnit.ElixirPrice + " elixir." );

                // The action, start time and unit entity id are stored together. RemoveBuilding
                // later passes ActionParam to InvokeActorBuildingActionEnd along with the action.
                playerBuilding.Action = PlayerMapBuilding.BuildingAction.UPGRADE_TROOP;
                playerBuilding.ActionTimeStamp = RealTime.UnixTimestamp;
                playerBuilding.ActionParam = lab;
                InvokeActorBuildingActionStart( actor, playerBuilding.Action );

                return true;
            }
            else if ( mainAction == "upgradeSpell" )
            {
                // Mirrors upgradeTroop, with a spell entity id in actions[3] and the gold price
                // charged instead of elixir.
                if ( actions.GetLength( 0 ) < 4 )
                {
                    PhoenixLog.LogError( "Error: Too few arguments!" );
                    return false;
                }

                if ( playerBuilding.Action != PlayerMapBuilding.BuildingAction.NONE )
                {
                    PhoenixLog.LogError( "Error: Building is already performing action!" );
                    return false;
                }

                int spellEntityId;
                if ( !int.TryParse( actions[3], out spellEntityId ) )
                {
                    PhoenixLog.LogError( "Error: Invalid arguments for command!" );
                    return false;
                }

                SpellData oData;
                SpellEntityData oEData;
                UnlockEntity oUnlockEntity;
                // The unlock record gives the spell's current level, and the entity maps Level + 1
                // to the next level's data id.
                if ( !Player.GetSpellDatasFromSpellEntityID( spellEntityId, out oUnlockEntity, out oEData, out oData, -1 ) )
                {
                    PhoenixLog.LogError( "Error: Spell data (id:" + spellEntityId + ") not found!" );
                    return false;
                }

                // If the spell has no next-level data, nothing is charged.
                var nextSpell = SpellsDataManager.FindDataByID( oEData.GetLevel( oUnlockEntity.Level + 1 ) );
                if ( nextSpell == null )
                {
                    PhoenixLog.LogError( "Error: Spell data (id:" + oEData.GetLevel( oUnlockEntity.Level + 1 ) + ") not found!" );
                    return false;
                }

                // Gold is checked in the second position and reported in the second position when
                // short.
                if ( !Player.ResourceManager.CheckResources( 0, nextSpell.GoldPrice, 0, 0, 0 ) )
                {
                    PhoenixLog.Log( "Cannot upgrade spell - not enough gold!" );
                    InvokeBuildingActionTransactionFailed( playerBuilding.UniqueID, command, 0, nextSpell.GoldPrice, 0 );
                    return false;
                }

                // The charge uses CurrencyType.Soft1. A failed removal leaves the building idle.
                if ( !Player.ResourceManager.RemoveResource( CurrencyType.Soft1, nextSpell.GoldPrice, TransactionType.UpgradeSpell ) )
                {
                    PhoenixLog.LogError( "Error: Cannot upgrade spell - remove resource failed!" );
                    return false;
                }

                PhoenixLog.Log( "Charging player " + nextSpell.GoldPrice + " gold." );

                playerBuilding.Action = PlayerMapBuilding.BuildingAction.UPGRADE_SPELL;
                playerBuilding.ActionTimeStamp = RealTime.UnixTimestamp;
                // The spell entity id goes into ActionParam, so the action's end reports which
                // spell was being upgraded.
                playerBuilding.ActionParam = spellEntityId;
                InvokeActorBuildingActionStart( actor, playerBuilding.Action );
                return true;
            }

            // Any verb other than the five handled above ends here and returns false.
            PhoenixLog.LogError( "Error: Invalid action!" );
            return false;
        }

        /// <summary>
        /// Adds the building to the selection, except that with wall multiselect on only walls can
        /// join a wall selection. It returns false for an unknown or already selected building, or
        /// when a wall would join a non-wall selection.
        /// </summary>
        internal bool SelectBuilding( int buildingId )
        {
            var actor = Scene.FindActorByUniqueBuildingID( buildingId );
            // Selecting an already selected actor is refused, so no actor is added twice.
            if ( actor == null || actor.IsSelected )
                return false;

            // The wall rules apply only when something is already selected and MultiselectWalls is
            // on. With an empty selection the actor is always added.
            if ( Selection.Count > 0 && CurrentGameData.MultiselectWalls )
            {
                // Wall membership is tested by ANDing a building's Archetype bits with the mask
                // built from the "Wall" archetype id. A zero result means the building is not a
                // wall.
                long wallArchMask = ArchetypeData.IdToMask( ArchetypeDataManager.FindDataByName( "Wall" ).ID );
                BuildingData bdata = actor.GetObjectData<BuildingData>();
                // A non-wall building replaces the selection through Selection.Set. An actor
                // without BuildingData skips this branch and goes on to the wall checks.
                if ( bdata != null && ( bdata.Archetype & wallArchMask ) == 0L )
                {
                    Selection.Set( actor );
                    return true;
                }

                // The new actor is a wall, or has no data. It can join only if the first selected
                // actor is a wall; otherwise the call fails and the selection is left as it was.
                bdata = Selection[0].GetObjectData<BuildingData>();
                if ( bdata != null && ( bdata.Archetype & wallArchMask ) == 0L )
                    return false;
            }

            // With multiselect off, a new choice goes through Selection.Set. With multiselect on,
            // a wall joining a wall selection, or any first choice, goes through Selection.Add.
            if ( Selection.Count > 0 && !CurrentGameData.MultiselectWalls )
                Selection.Set( actor );
            else
                Selection.Add( actor );

            return true;
        }

        /// <summary>
        /// Returns the lowest Town Hall level above the current one at which THAmounts exceeds
        /// maxCapacity. If no level up to 10 does, it returns 10. If the Town Hall is already at 10
        /// or above, the loop does not run and thLevel + 1 is returned.
        /// </summary>
        public int GetMinTHLevelForBuildingEntity( BuildingEntityData beData, int maxCapacity = 0 )
        {
            int thLevel = Scene.GetTownHallLevel();
            int min = thLevel + 1;
            // The loop reads THAmounts at indexes up to 10, so the array needs at least 11 entries
            // whenever the Town Hall is below 10.
            for ( int lvl = thLevel + 1; lvl < 11; lvl++ )
            {
                min = lvl;
                // For example, thLevel 3 and maxCapacity 2 with THAmounts[4] = 2 and THAmounts[5]
                // = 3 give min 4 and then min 5. The loop breaks on 3 > 2, so 5 is returned.
                if ( beData.THAmounts[lvl] > maxCapacity )
                    break;
            }
            return min;
        }

        /// <summary>
        /// Assigns the unit entity uID to wave waveID of the bunker building with the given unique
        /// id. The building must be idle and have BuildingData, and the unit entity must exist.
        /// </summary>
        public bool SwitchUnitInBunker( int uniqueID, int uID, int waveID )
        {
            var actor = Scene.FindActorByUniqueBuildingID( uniqueID );
            if ( actor == null )
            {
                PhoenixLog.LogError( "No such a bulding in scene with uniqueID=" + uniqueID + "!" );
                return false;
            }

            // A building that is busy with any action keeps its wave assignments unchanged.
            if ( actor.IsBusy )
            {
                PhoenixLog.LogWarning( "Cannot switch! Building is busy with some action!" );
                return false;
            }

            BuildingData bdata = actor.GetObjectData<BuildingData>();

            if ( bdata == null )
                return false;

            // The unit entity is checked before the wave list is touched, so a bad id leaves the
            // list as it was.
            var unitEntity = UnitEntityManager.FindDataByID( uID );
            if ( unitEntity == null )
            {
                PhoenixLog.LogError( "Error: Unit entity id not found!" );
                return false;
            }

            // Grow the wave list so that waveID is a valid index
            for ( int i = actor.PlayerMapBuilding.BunkerWaveUnits.Count; i <= waveID; i++ )
            {
                // Missing waves are padded with −1. For example, a list of count 1 and waveID 3
                // gains indexes 1, 2 and 3 before index 3 is set. waveID must be zero or more,
                // since a negative index is never padded.
                actor.PlayerMapBuilding.BunkerWaveUnits.Add( -1 );
            }
            actor.PlayerMapBuilding.BunkerWaveUnits[waveID] = uID;
            // Wave 0 is mirrored into UnitEntityID, so the building's single-unit field always
            // matches its first wave.
            if ( waveID == 0 )
                actor.PlayerMapBuilding.UnitEntityID = uID;

            // The switch is reported with the unique id, unit entity and wave index before
            // UpdatePlayerBytes runs.
            InvokeBunkerUnitSwitched( uniqueID, uID, waveID );

            UpdatePlayerBytes();

            return true;
        }

        /// <summary>
        /// Buys amount of the given currency with Hard1 at the price from
        /// GetPriceForMissingResources. It returns false without changing anything when the Hard1
        /// balance is below that price.
        /// </summary>
        private bool ExchangeCurrency( CurrencyType type, int amount, bool notifyResourceChange = false )
        {
            int price = GetPriceForMissingResources( amount );
            // The comparison is strict less-than, so a balance exactly equal to the price is
            // enough. For example, a balance of 12 against a price of 12 ends at 0.
            if ( Player.ResourceManager.GetResource( CurrencyType.Hard1 ) < price )
                return false;

            // The purchased currency is added before the gems are removed, and both are recorded
            // as BoughtSoftCurrency. The return value of RemoveResource is not checked, so the
            // balance check above is what covers the payment.
            Player.ResourceManager.AddResource( type, amount, TransactionType.BoughtSoftCurrency, notifyResourceChange );
            Player.ResourceManager.RemoveResource( CurrencyType.Hard1, price, TransactionType.BoughtSoftCurrency, notifyResourceChange );

            PhoenixLog.Log( "Exchanging: " + price + " gems for " + amount + " " + type.ToString() );

            return true;
        }
    }
}
