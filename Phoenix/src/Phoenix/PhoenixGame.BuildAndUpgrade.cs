/*
 * Implements the edit-mode building rules of the game class: rune storage capacity queries,
 * placement checks against occupied grid cells and the town-hall-sized buildable rectangle,
 * requirement checks run through cached behavior trees, and the completion of timed building
 * actions. Finishing construction and completing building, troop and spell upgrades share one
 * shape: check edit mode and the acting building, then either require the action's duration to
 * have passed or charge hard currency for the remaining seconds, apply the level change, fire the
 * action-end event, and reset the building's action or chain its default action. Placement checks
 * also write m_isSelectionValid as a side effect. Troop and spell upgrades can unlock neighbouring
 * entries of a menu grid addressed by MenuOrderX and MenuOrderY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DalviVan.GameFramework;
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {
        /// <summary>
        /// Reports whether the rune storage is at or over capacity. A capacity of zero or less
        /// counts as "not full", so callers get false rather than true when no storage exists.
        /// </summary>
        public bool IsStorageFull()
        {
            int storageAmounts = GetRuneStorage();
            if( storageAmounts > 0 )
            {
                int numRunes = Player.GetRunesInStorage();
                // Example: capacity 10 and 10 runes stored gives true; 9 runes gives false.
                return numRunes >= storageAmounts;
            }
            return false;
        }

        /// <summary>
        /// Checks that spacesRequired more runes still fit. Like IsStorageFull, a capacity of zero
        /// or less returns false, so with no storage nothing ever fits.
        /// </summary>
        public bool StorageHasFreeSpace( int spacesRequired )
        {
            int storageAmounts = GetRuneStorage();
            if( storageAmounts > 0 )
            {
                int numRunes = Player.GetRunesInStorage();
                // Example: capacity 10, 8 runes stored: asking for 2 gives 10 <= 10, true; asking
                // for 3 gives 11, false.
                return numRunes + spacesRequired <= storageAmounts;
            }
            return false;
        }

        /// <summary>
        /// Returns the level of the player's first map building whose ID matches the configured
        /// magic school entity, or -1 when the entity data is missing, the player or map is not
        /// set, or no such building is on the map.
        /// </summary>
        public int GetMagicSchoolLevel()
        {
            BuildingEntityData bEntData = BuildingEntityManager.FindDataByID( CurrentGameData.MagicSchoolBuilding );
            if( bEntData != null )
            {
                // The entity lookup comes first, so a missing entity returns -1 even before the
                // player is checked.
                if (Player == null || Player.Map == null)
                {
                    return -1;
                }
                for (int i = 0; i < Player.Map.Buildings.Count; ++i)
                {
                    if (bEntData.ID == Player.Map.Buildings[i].ID)
                    {
                        return Player.Map.Buildings[i].BuildingLevel;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Actor overload of the placement check: it only unwraps the actor's BuildingData. An
        /// actor that is not a building marks the selection invalid and fails without touching the
        /// grid.
        /// </summary>
        public bool ValidateBuildPosition(PhoenixActor actor, int newGridX, int newGridY, List<PhoenixActor> ignoreList = null )
        {
            BuildingData bData = actor.ObjectData as BuildingData;
            if (bData == null)
            {
                m_isSelectionValid = false;
                return false;
            }

            return ValidateBuildPosition( bData, newGridX, newGridY, ignoreList );
        }


        /// <summary>
        /// Validates moving a whole group of buildings by the same grid offset. Each building is
        /// tested at its stored map position plus the offset, and the full group is passed as the
        /// ignore list so members do not block each other's old or new cells.
        /// </summary>
        public bool ValidateMoveSelection(List<PhoenixActor> actors, int offsetX, int offsetY)
        {
            // Stops at the first invalid building; m_isSelectionValid is then false from that
            // check. An empty list returns true without changing m_isSelectionValid.
            for (int i = 0; i < actors.Count; ++i)
            {
                PhoenixActor actor = actors[i];
                BuildingData bData = actor.ObjectData as BuildingData;
                if (bData == null)
                {
                    m_isSelectionValid = false;
                    return false;
                }

                bool valid = ValidateBuildPosition(bData, actor.PlayerMapBuilding.X + offsetX, actor.PlayerMapBuilding.Y + offsetY, actors);
                if( !valid )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The buildable area grows with the town hall level and comes from the platform size table
        /// for that level.
        /// </summary>
        public Rect GetCurrentBuildableAreaRect()
        {
            int currentTHLevel = GetTownHallLevel(null);
            // With no town hall (-1) an empty Rect is returned; its bounds are all zero, so
            // ValidateBuildPosition rejects every cell that is not skipped through the ignore
            // list.
            if (currentTHLevel == -1)
            {
                return new Rect();
            }

            return CurrentGameData.GetPlatformSize(currentTHLevel);
        }


        /// <summary>
        /// Tests every cell of the SizeX by SizeY footprint whose corner is (newGridX, newGridY),
        /// column by column inside each row. m_isSelectionValid is cleared first and set only if
        /// every cell passes, so any early return leaves it false.
        /// </summary>
        public bool ValidateBuildPosition( BuildingData bData, int newGridX, int newGridY, List<PhoenixActor> ignoreList = null )
        {
            Rect rect = GetCurrentBuildableAreaRect();
            m_isSelectionValid = false;
            for (int i = newGridY; i < newGridY + bData.SizeY; ++i)
            {
                for (int j = newGridX; j < newGridX + bData.SizeX; ++j)
                {
                    // Cells whose occupant is in ignoreList are skipped entirely, including the
                    // bounds test below.
                    PhoenixActor actorInCell = Scene.StaticActors.GetActorAt(j, i);
                    if (ignoreList == null || ignoreList.Contains(actorInCell) == false)
                    {
                        // Cells held by a selected actor do not block, so a selection being
                        // dragged can overlap its own old footprint.
                        if (actorInCell != null && actorInCell.IsSelected == false)
                        {
                            return false;
                        }

                        // Bounds are half-open: xMin and yMin are allowed, xMax and yMax are not.
                        // Example: with xMax 40 a 3-wide building at x 38 covers 38, 39 and 40,
                        // and 40 fails.
                        if (j < rect.xMin || i < rect.yMin || j >= rect.xMax || i >= rect.yMax)
                        {
                            return false;
                        }
                    }
                }
            }
            m_isSelectionValid = true;
            return true;
        }

        /// <summary>
        /// Checks whether the building with data ID bID, of entity beID, may be built. The out flag
        /// is true only when the gold and elixir check fails; every other false result leaves it
        /// false.
        /// </summary>
        public bool CheckBuildingRequirements(int beID, int bID, out bool resources) 
        {
            resources = false;
            BuildingData bData = BuildingsDataManager.FindDataByID(bID);
            if(bData == null)
            {
                return false;
            }

            // Only the gold and elixir prices are checked here; the first and last two amounts are
            // passed as zero.
            if( Player.ResourceManager.CheckResources( 0, bData.GoldPrice, bData.ElixirPrice, 0, 0 ) == false )
            {
                resources = true;
                return false;
            }

            // A building with no requirement tree path, or whose tree is not in the cache, has no
            // extra requirements and passes.
            if( bData.RequirementBehaviorTreePath == null )
            {
                return true;
            }

            DalviVan.BehaviorTree.BehaviorTree bTree = GetBehaviorTreeFromCache(bData.RequirementBehaviorTreePath);
            if( bTree == null )
            {
                return true;
            }

            // The tree reads the building IDs through the local variables "bid" and "beid" and is
            // ticked once with a fresh context; only Success counts as met, so Failure or any
            // other status rejects.
            bTree.AddLocalVariable_Int( "bid", bID );
            bTree.AddLocalVariable_Int( "beid", beID );
            BehaviorContext context = new BehaviorContext();
            return bTree.Tick( context ) == BehaviorStatus.Success;
        }

        /// <summary>
        /// Checks whether a unit may be trained or unlocked by running the unit entity's
        /// requirement tree. Unlike CheckBuildingRequirements, a missing entity, tree path or
        /// cached tree fails rather than passes.
        /// </summary>
        public bool CheckUnitRequirements(int buildingID, int unitID, int unitEntityId)
        {
            UnitEntityData uEntData = UnitEntityManager.FindDataByID(unitEntityId);
            if (uEntData == null || uEntData.RequirementBehaviorTreePath == null)
            {
                return false;
            }

            DalviVan.BehaviorTree.BehaviorTree bTree = GetBehaviorTreeFromCache(uEntData.RequirementBehaviorTreePath);
            if (bTree == null)
            {
                return false;
            }


            // unitEntityId only selects the tree; the tree itself sees the building ID as "bid"
            // and the unit ID as "uid".
            bTree.AddLocalVariable_Int( "bid", buildingID );
            bTree.AddLocalVariable_Int( "uid", unitID );
            BehaviorContext context = new BehaviorContext();
            return bTree.Tick(context) == BehaviorStatus.Success;
        }

        
        /// <summary>
        /// Linear scan for the spell entity at column x, row y of the spell menu grid; returns the
        /// first match in manager order or null.
        /// </summary>
        SpellEntityData GetSpellEntityDataByXY( int x, int y )
        {
            for( int i = 0; i < SpellEntityManager.ItemsCount; ++i )
            {
                SpellEntityData sEntData = SpellEntityManager.GetDataByIndex( i );
                if( sEntData.MenuOrderY == y && sEntData.MenuOrderX == x )
                {
                    return sEntData;
                }
            }
            return null;
        }

        /// <summary>
        /// Completes a pending UPGRADE_SPELL action on a building, raising the spell named by the
        /// building's ActionParam by one level. Either the upgrade time has passed, or
        /// useHardCurrency pays gems for the remaining seconds. Every failure returns false before
        /// any level or action state changes.
        /// </summary>
        internal bool UpgradeSpell( PhoenixActor actor, BuildingData buildingData, bool useHardCurrency )
        {
            if ( GlobalGameState != GameState.EditMode )
            {
                PhoenixLog.LogError("Error: Cannot upgrade spell when not in edit mode!");
                return false;
            }

            if (actor.ActorType != PhoenixActorType.Building)
            {
                PhoenixLog.LogError("Error: Cannot upgrade spell type other than building!");
                return false;
            }

            // When no building data is passed in, it is resolved from the building's entity and
            // current level; failing to find either aborts.
            if ( buildingData == null )
            {
                BuildingEntityData bEntData = BuildingEntityManager.FindDataByID( actor.PlayerMapBuilding.ID );
                if (bEntData == null)
                {
                    PhoenixLog.Log("Error: Building Entity data not found!");
                    return false;
                }

                buildingData = BuildingsDataManager.FindDataByID( bEntData.GetLevel( actor.PlayerMapBuilding.BuildingLevel ) );
                if (buildingData == null)
                {
                    PhoenixLog.Log("Error: Building data not found!");
                    return false;
                }
            }


            if (actor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.UPGRADE_SPELL)
            {
                PhoenixLog.LogError("Error: Building action != UPGRADE_SPELL!");
                return false;
            }

            // ActionParam holds the database ID of the spell being upgraded.
            UnlockEntity spEntity = actor.Player.GetSpellEntityByDatabaseID(actor.PlayerMapBuilding.ActionParam);
            if (spEntity == null)
            {
                PhoenixLog.Log("Error: Spell UnlockEntity not found!");
                return false;
            }

            SpellEntityData sEntData = SpellEntityManager.FindDataByID(spEntity.DatabaseID);
            if (sEntData == null)
            {
                PhoenixLog.Log("Error: SpellEntityData not found!");
                return false;
            }

            // The entity maps a level number to a SpellData ID; the target is the level after the
            // player's current one.
            int nextLevel = sEntData.GetLevel(spEntity.Level + 1);
            SpellData spData = SpellsDataManager.FindDataByID(nextLevel);

            if (useHardCurrency == false)
            {
                long currentTime = RealTime.UnixTimestamp;
                long actionTime = actor.PlayerMapBuilding.ActionTimeStamp;
                // Elapsed time is wall clock minus the action's start. Example: started at 1000
                // with UpgradeTime 600, a call at 1500 (500 seconds) fails and a call at 1600
                // passes.
                if (currentTime - actionTime < spData.UpgradeTime)
                {
                    PhoenixLog.LogError("Error: Cannot upgrade spell - upgrade time hasn't passed!");
                    return false;
                }
            }
            else
            {
                long lenghtOfAction = actor.GetLenghtOfCurrentActionInSecond();
                // Only the remaining seconds are priced: UpgradeTime minus how long the action has
                // already run.
                int price = GetPriceForAccelerationInSeconds((int)(spData.UpgradeTime - lenghtOfAction), true);

                // The gem price goes in the first amount slot. On a shortage a "accelerate"
                // transaction-failed event carries the building's unique ID and the price before
                // returning.
                if (Player.ResourceManager.CheckResources(price, 0, 0, 0, 0) == false)
                {
                    PhoenixLog.Log( "Cannot upgrade spell - not enough gems!" );
                    InvokeBuildingActionTransactionFailed(actor.PlayerMapBuilding.UniqueID, "accelerate", price, 0, 0);
                    return false;
                }

                if (Player.ResourceManager.RemoveResource(CurrencyType.Hard1, price, TransactionType.UpgradeSpell, true) == false)
                {
                    PhoenixLog.LogError( "Error: Cannot upgrade spell - remove resource failed!" );
                    return false;
                }

                PhoenixLog.Log("Upgrade spell: Charging player " + price + " gems.");
            }
        
            // The level is raised only after time or payment has been settled.
            spEntity.Level += 1;

            GameBase.Analytics.SendEvent("spellUpgraded", GameBase.Analytics.CreateData()
                                                                                        .AddParam("spellEntityName", sEntData.Name)
                                                                                        .AddParam("spellLevel", spEntity.Level + 1)
                                                                                        .AddParam("spellCost", spData.GoldPrice)
                                                                                        .AddParam("resourceType", (useHardCurrency ? (CurrencyType.Hard1).ToString() : (CurrencyType.Soft1).ToString())));

            // Spells in rows 0 and 1 can unlock children in the row below. baseX picks which pair
            // of columns: 0 when the spell is in row 0 or column 0, otherwise 2. Example: a spell
            // at (1,1) checks (2,2) and (3,2); a spell at (3,0) checks (0,1) and (1,1).
            if (sEntData.MenuOrderY < 2)
            {
                int baseX = (sEntData.MenuOrderY == 0 || sEntData.MenuOrderX == 0) ? 0 : 2;
                for (int i = baseX; i < baseX + 2; ++i)
                {
                    SpellEntityData spDataTest = GetSpellEntityDataByXY(i, sEntData.MenuOrderY + 1);
                    // A child unlocks only when the new level equals its MinParentLevel minus one;
                    // a parent already past that level does not unlock it here.
                    if ( spDataTest != null && spEntity.Level == spDataTest.MinParentLevel - 1 )
                    {
                        UnlockEntity unitEntity = Player.GetSpellEntityByDatabaseID(spDataTest.ID);
                        // Level -1 marks a locked spell; unlocking sets it to 0 and adds it to the
                        // active deck only while the deck has fewer spells than available slots.
                        if (unitEntity != null && unitEntity.Level == -1)
                        {
                            unitEntity.Level = 0;
                            if(Player.Decks[Player.ActiveDeck].SpellsIndexes.Count < Player.Army.GetAvailableSpellSlotsCount())
                            {
                                Player.Decks[Player.ActiveDeck].SpellsIndexes.Add(unitEntity.DatabaseID);
                            }
                            InvokeSpellUnlocked(spDataTest.ID);
                        }
                    }
                }
            }

            // The end event gets the action, timestamp and parameter before they are cleared, so
            // listeners still see what finished.
            InvokeActorBuildingActionEnd( actor, actor.PlayerMapBuilding.Action, actor.PlayerMapBuilding.ActionTimeStamp, actor.PlayerMapBuilding.ActionParam );
            actor.PlayerMapBuilding.Action          = PlayerMapBuilding.BuildingAction.NONE;
            actor.PlayerMapBuilding.ActionTimeStamp = 0;
            actor.PlayerMapBuilding.ActionParam     = 0;
        

            // Spell slots are rebuilt after the levels and deck have changed, and before the
            // upgraded event fires.
            Player.RecreateSpellSlots();
            InvokeSpellUpgraded( spEntity.DatabaseID );
            return true;
        }

        /// <summary>
        /// Completes the construction action of a building at its current level, without changing
        /// BuildingLevel. It needs edit mode and a building actor whose entity and level data can
        /// be found, then either elapsed build time or gems for the remaining time.
        /// </summary>
        internal bool FinishBuilding(PhoenixActor actor, bool useHardCurrency)
        {
            if (GlobalGameState != GameState.EditMode)
            {
                PhoenixLog.LogError("Error: Cannot finish building when not in edit mode!");
                return false;
            }

            if (actor.ActorType != PhoenixActorType.Building)
            {
                PhoenixLog.LogError("Error: Cannot finish type other than building!");
                return false;
            }

            BuildingEntityData bEntData = BuildingEntityManager.FindDataByID(actor.PlayerMapBuilding.ID);
            if (bEntData == null)
            {
                PhoenixLog.Log("Error: Building Entity data not found!");
                return false;
            }

            BuildingData bData = BuildingsDataManager.FindDataByID(bEntData.GetLevel(actor.PlayerMapBuilding.BuildingLevel));
            if (bData == null)
            {
                PhoenixLog.Log("Error: Building data not found!");
                return false;
            }

            if (useHardCurrency == false)
            {
                long currentTime = RealTime.UnixTimestamp;
                long actionTime = actor.PlayerMapBuilding.ActionTimeStamp;
                // Elapsed time is measured from ActionTimeStamp, the same way as for spells.
                // Example: started at 1000 with BuildTime 300, a call at 1200 fails and one at
                // 1300 passes.
                if (currentTime - actionTime < bData.BuildTime)
                {
                    PhoenixLog.LogError( "Error: Cannot finish building - time hasn't passed!" );
                    return false;
                }
            }
            else
            {
                long lenghtOfAction = actor.GetLenghtOfCurrentActionInSecond();
                int price = GetPriceForAccelerationInSeconds((int)(bData.BuildTime - lenghtOfAction), true);

                if ( Player.ResourceManager.CheckResources( price, 0, 0, 0, 0 ) == false )
                {
                    PhoenixLog.Log( "Cannot finish building - not enough gems!" );
                    InvokeBuildingActionTransactionFailed( actor.PlayerMapBuilding.UniqueID, "accelerate", price, 0, 0 );
                    return false;
                }

                if ( Player.ResourceManager.RemoveResource( CurrencyType.Hard1, price, TransactionType.UpgradeBuilding, true ) == false )
                {
                    PhoenixLog.LogError( "Error: Cannot finish building - remove resource failed!" );
                    return false;
                }

                PhoenixLog.Log( "Finish Building Action: " + actor.PlayerMapBuilding.Action.ToString() + " - Charging player " + price + " gems." );
            }

            // The end event sees the finished action; the building then moves straight into its
            // default action, which may be NONE.
            InvokeActorBuildingActionEnd( actor, actor.PlayerMapBuilding.Action, actor.PlayerMapBuilding.ActionTimeStamp, actor.PlayerMapBuilding.ActionParam );
            actor.PlayerMapBuilding.Action = bData.DefaultAction;

            if( bData.DefaultAction != PlayerMapBuilding.BuildingAction.NONE )
            {
                if( useHardCurrency == false )
                {
                    // When waiting out the timer, the next action is dated from the moment
                    // construction ended rather than now. Example: started at 1000, BuildTime 300,
                    // finished at 1500: the new stamp is 1300. When paying gems, the new action
                    // starts now.
                    actor.PlayerMapBuilding.ActionTimeStamp += bData.BuildTime;
                }
                else
                {
                    actor.PlayerMapBuilding.ActionTimeStamp = RealTime.UnixTimestamp;
                }
            }
            else
            {
                actor.PlayerMapBuilding.ActionTimeStamp = 0;
            }

            // Finishing the summoner camp starts the player's social timer the first time only; a
            // nonzero SocialTimestamp is kept.
            if (bEntData.ID == CurrentGameData.SummonerCampBuilding && Player.SocialTimestamp == 0)
            {
                Player.SocialTimestamp = RealTime.UnixTimestamp;
            }

            return true;
        }

        /// <summary>
        /// Completes a pending UPGRADE action by raising the building one level and replacing its
        /// scene actor with one built from the next level's data. The town-hall limit is checked
        /// first, before edit mode and the action type.
        /// </summary>
        internal bool UpgradeBuilding(PhoenixActor actor, bool useHardCurrency )
        {
            if (Player.CanUpgradeBuilding(actor.PlayerMapBuilding) == false)
            {
                PhoenixLog.LogError("Error: Cannot upgrade building due to TH limitation!");
                return false;
            }

            if( GlobalGameState != GameState.EditMode )
            {
                PhoenixLog.LogError( "Error: Cannot upgrade building when not in edit mode!" );
                return false;
            }

            if( actor.ActorType != PhoenixActorType.Building )
            {
                PhoenixLog.LogError( "Error: Cannot upgrade unit type other than building!" );
                return false;
            }

            if( actor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.UPGRADE )
            {
                PhoenixLog.LogError( "Error: Building action != UPGRADE!" );
                return false;
            }

            BuildingEntityData bEntData = BuildingEntityManager.FindDataByID( actor.PlayerMapBuilding.ID );
            if( bEntData == null )
            {
                PhoenixLog.Log( "Error: Building Entity data not found!" );
                return false;
            }

            // The level after the current one must exist; that is the only level lookup that is
            // checked here.
            BuildingData oldBData = BuildingsDataManager.FindDataByID( bEntData.GetLevel( actor.PlayerMapBuilding.BuildingLevel ) );
            BuildingData newBData = BuildingsDataManager.FindDataByID( bEntData.GetLevel( actor.PlayerMapBuilding.BuildingLevel + 1 ) );
            if( newBData == null )
            {
                PhoenixLog.LogError( "Error: Cannot upgrade building - next level not specified!" );
                return false;
            }

            // Unlike FinishBuilding, elapsed time is taken from the actor's own action length,
            // compared with the new level's BuildTime.
            long lenghtOfAction = actor.GetLenghtOfCurrentActionInSecond();
            if (useHardCurrency == false)
            {
                if ( lenghtOfAction < newBData.BuildTime )
                {
                    PhoenixLog.LogError( "Error: Cannot upgrade building - upgrade time hasn't passed!" );
                    return false;
                }
            }
            else
            {
                int price = GetPriceForAccelerationInSeconds((int)(newBData.BuildTime - lenghtOfAction), true);
                if ( Player.ResourceManager.CheckResources( price, 0, 0, 0, 0 ) == false )
                {
                    PhoenixLog.Log( "Cannot upgrade building - not enough gems!" );
                    InvokeBuildingActionTransactionFailed(actor.PlayerMapBuilding.UniqueID, "accelerate", price, 0, 0);
                    return false;
                }

                if ( Player.ResourceManager.RemoveResource( CurrencyType.Hard1, price, TransactionType.UpgradeBuilding, true ) == false )
                {
                    PhoenixLog.LogError( "Error: Cannot upgrade building - remove resource failed!" );
                    return false;
                }

                PhoenixLog.Log( "Upgrade building: Charging player " + price + " gems." );
            }

            // Analytics currency: Hard1 when paid with gems, otherwise Soft1 when the new level
            // costs gold and Soft2 when it does not; the reported cost follows the same
            // gold-else-elixir choice.
            CurrencyType currencytype = useHardCurrency ? CurrencyType.Hard1 : (newBData.GoldPrice > 0 ? CurrencyType.Soft1 : CurrencyType.Soft2);
            GameBase.Analytics.SendEvent("buildingUpgraded", GameBase.Analytics.CreateData()
                                                                                    .AddParam("buildingEntityName", bEntData.Name)
                                                                                    .AddParam("buildingLevel", actor.PlayerMapBuilding.BuildingLevel + 1)
                                                                                    .AddParam("buildingCost", newBData.GoldPrice > 0 ? newBData.GoldPrice : newBData.ElixirPrice)
                                                                                    .AddParam("resourceType", currencytype.ToString()));

            // The end event fires with the old action values, before the level changes and the
            // actor is replaced.
            InvokeActorBuildingActionEnd( actor, actor.PlayerMapBuilding.Action, actor.PlayerMapBuilding.ActionTimeStamp, actor.PlayerMapBuilding.ActionParam );
            // The same map record is kept and handed to the new actor, so position and unique ID
            // carry over.
            PlayerMapBuilding playerMapBuilding     = actor.PlayerMapBuilding;
            playerMapBuilding.BuildingLevel        += 1;

            // For building IDs 0, 7 and 30 the wave unit list is padded with -1 entries until it
            // has Bunker_WaveCount + 1 entries; existing entries are kept. Example: 2 entries and
            // a wave count of 3 add entries at 2 and 3, giving 4. Other buildings have the list
            // emptied.
            if( ( playerMapBuilding.ID == 0 || playerMapBuilding.ID == 7 || playerMapBuilding.ID == 30 ) )
            {
                for( int i = playerMapBuilding.BunkerWaveUnits.Count; i <= newBData.Bunker_WaveCount; ++i )
                {
                    playerMapBuilding.BunkerWaveUnits.Add( -1 );
                }
            }
            else if( playerMapBuilding.BunkerWaveUnits != null )
            {
                playerMapBuilding.BunkerWaveUnits.Clear();
            }
        
            PhoenixLog.Log("Building " + oldBData.Name + "(" + actor.PlayerMapBuilding.ID + "," + actor.PlayerMapBuilding.UniqueID + ") got upgraded to " + newBData.Name);

            // The old actor is removed before the new one is created from the next level's data
            // and the shared record.
            Scene.DestroyActor( actor, null, false );
            PhoenixActor newActor = CreateBuildingActorFromData( Player, newBData, playerMapBuilding, true );

            // The default action of the level being left starts next; its timestamp is set the
            // same way as in FinishBuilding, but advanced by the new level's BuildTime.
            newActor.PlayerMapBuilding.Action = oldBData.DefaultAction;
            if( oldBData.DefaultAction != PlayerMapBuilding.BuildingAction.NONE )
            {
                if( useHardCurrency == false )
                {
                    newActor.PlayerMapBuilding.ActionTimeStamp += newBData.BuildTime;
                }
                else
                {
                    newActor.PlayerMapBuilding.ActionTimeStamp = RealTime.UnixTimestamp;
                }
            }
            else
            {
                newActor.PlayerMapBuilding.ActionTimeStamp = 0;
            }

            // Selection state is read from the old actor; if it was selected the selection is
            // cleared and the new actor is selected once it is in the scene, so the selection
            // never points at the destroyed actor.
            bool selected = actor.IsSelected;
            if( selected == true )
            {
                Selection.Clear();
            }

            Scene.AddActor( newActor );
            if( selected == true )
            {
                Selection.Add( newActor );
            }

            // The upgraded event is raised before the created event for the replacement actor.
            InvokeActorBuildingUpgraded( newActor );
            InvokeActorCreated( newActor, true );
            return true;
        }

        /// <summary>
        /// Linear scan for the unit entity at column x, row y of the troop menu grid; returns the
        /// first match in manager order or null.
        /// </summary>
        UnitEntityData GetUnitEntityDataByXY(int x, int y)
        {
            for (int i = 0; i < UnitEntityManager.ItemsCount; ++i)
            {
                UnitEntityData uEntData = UnitEntityManager.GetDataByIndex(i);
                if (uEntData.MenuOrderY == y && uEntData.MenuOrderX == x)
                {
                    return uEntData;
                }
            }
            return null;
        }

        /// <summary>
        /// Completes a pending UPGRADE_TROOP action on a building, raising the unit whose database
        /// ID is in ActionParam by one level and possibly unlocking its neighbours in the troop
        /// grid. Timing and gem payment work as in UpgradeSpell.
        /// </summary>
        internal bool UpgradeTroop( PhoenixActor buildingActor, bool useHardCurrency )
        {
            if ( GlobalGameState != GameState.EditMode )
            {
                PhoenixLog.LogError("Error: Cannot upgrade troop when not in edit mode!");
                return false;
            }

            if (buildingActor.ActorType != PhoenixActorType.Building)
            {
                PhoenixLog.LogError("Error: Cannot upgrade unit type other than building!");
                return false;
            }

            if ( buildingActor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.UPGRADE_TROOP )
            {
                PhoenixLog.LogError( "Error: Building action != UPGRADE_TROOP!" );
                return false;
            }

            int unitEntityDBID = buildingActor.PlayerMapBuilding.ActionParam;
            UnitEntityData uEntData = UnitEntityManager.FindDataByID( unitEntityDBID );

            // The player's unlock data must exist before any unit entry can be looked up.
            if (Player.Unlocks == null)
            {
                PhoenixLog.LogError("Error: Player blob doesn't have required field!");
                return false;
            }

            UnlockEntity unitEntity = Player.GetUnitEntityByDatabaseID(unitEntityDBID);
            if (unitEntity == null)
            {
                PhoenixLog.LogError("Error: Cannot find unitEntity in player blob!");
                return false;
            }

            int level = unitEntity.Level;
            // Only a current level above MaxLevel is refused here.
            if (level > uEntData.MaxLevel)
            {
                PhoenixLog.LogError("Error: Cannot upgrade troop beyond level 6!");
                return false;
            }

            // The target UnitData is the entity's entry for the level after the current one; its
            // BuildTime is the upgrade duration.
            int nextLevel = uEntData.GetLevel(level+1);
            UnitData unitData = UnitsDataManager.FindDataByID(nextLevel);

            if (useHardCurrency == false)
            {
                long currentTime = RealTime.UnixTimestamp;
                long actionTime = buildingActor.PlayerMapBuilding.ActionTimeStamp;
                if (currentTime - actionTime < unitData.BuildTime)
                {
                    PhoenixLog.LogError("Error: Cannot upgrade troop - upgrade time hasn't passed!");
                    return false;
                }
            }
            else
            {
                long lenghtOfAction = buildingActor.GetLenghtOfCurrentActionInSecond();
                int price = GetPriceForAccelerationInSeconds((int)(unitData.BuildTime - lenghtOfAction), true);
                if (Player.ResourceManager.CheckResources(price, 0, 0, 0, 0) == false)
                {
                    PhoenixLog.Log("Cannot upgrade troop - not enough gems!");
                    InvokeBuildingActionTransactionFailed(buildingActor.PlayerMapBuilding.UniqueID, "accelerate", price, 0, 0);
                    return false;
                }

                if (Player.ResourceManager.RemoveResource(CurrencyType.Hard1, price, TransactionType.UpgradeUnit, true) == false)
                {
                    PhoenixLog.LogError("Error: Cannot upgrade troop - remove resource failed!");
                    return false;
                }

                PhoenixLog.Log("Upgrade Unit: Charging player " + price + " gems.");
            }

            // The level changes only after time or payment has been settled.
            unitEntity.Level += 1;

            GameBase.Analytics.SendEvent("unitUpgraded", GameBase.Analytics.CreateData()
                                                                                       .AddParam("unitEntityName", uEntData.Name)
                                                                                       .AddParam("unitLevel", unitEntity.Level + 1)
                                                                                       .AddParam("unitCost", unitData.ElixirPrice)
                                                                                       .AddParam("resourceType", (useHardCurrency ? (CurrencyType.Hard1).ToString() : (CurrencyType.Soft2).ToString())));

            // Unlock rule one: the unit to the right in the same row, for units in columns 0 to 3.
            // It opens only if enabled, still locked at -1, and the new level equals its
            // MinParentLevel minus one.
            if (uEntData.MenuOrderX < 4)
            {
                UnitEntityData uEntDataTest = GetUnitEntityDataByXY(uEntData.MenuOrderX + 1, uEntData.MenuOrderY);
                if (uEntDataTest != null && uEntDataTest.IsEnabled == true && unitEntity.Level == uEntDataTest.MinParentLevel - 1)
                {
                    UnlockEntity unitEntityTest = Player.GetUnitEntityByDatabaseID(uEntDataTest.ID);
                    if (unitEntityTest != null && unitEntityTest.Level == -1)
                    {
                        unitEntityTest.Level = 0;
                        InvokeUnitUnlocked( uEntDataTest.ID );
                    }
                }
            }

            // Unlock rule two: units in column 0 of rows 0 to 2 can also open column 0 of the next
            // row. Both rules may fire in one call; example: a unit at (0,1) reaching level 2
            // checks (1,1) and (0,2), and each opens if its MinParentLevel is 3.
            if (uEntData.MenuOrderX == 0 && uEntData.MenuOrderY < 3)
            {
                UnitEntityData uEntDataTest = GetUnitEntityDataByXY(0, uEntData.MenuOrderY + 1);
                if (uEntDataTest != null && uEntDataTest.IsEnabled == true && unitEntity.Level == uEntDataTest.MinParentLevel - 1)
                {
                    UnlockEntity unitEntityTest = Player.GetUnitEntityByDatabaseID(uEntDataTest.ID);
                    if (unitEntityTest != null && unitEntityTest.Level == -1)
                    {
                        unitEntityTest.Level = 0;
                        InvokeUnitUnlocked(uEntDataTest.ID);
                    }
                }
            }

            PlayerMapBuilding playerMapBuilding = buildingActor.PlayerMapBuilding;
            // The end event gets the action values before they are reset to NONE, 0 and 0.
            InvokeActorBuildingActionEnd(buildingActor, buildingActor.PlayerMapBuilding.Action, buildingActor.PlayerMapBuilding.ActionTimeStamp, buildingActor.PlayerMapBuilding.ActionParam);

            playerMapBuilding.Action = PlayerMapBuilding.BuildingAction.NONE;
            playerMapBuilding.ActionTimeStamp = 0;
            playerMapBuilding.ActionParam = 0;
            InvokeUnitUpgraded(unitEntity.DatabaseID);
            return true;
        }

        /// <summary>
        /// Moves a building, found by its unique map ID, to an absolute grid cell. The move happens
        /// only for an attacker player and only when the new footprint passes
        /// ValidateBuildPosition.
        /// </summary>
        bool MoveBuilding(int bID, int newGridX, int newGridY, List<PhoenixActor> ignoreList = null)
        {
            PhoenixActor actor = Scene.FindActorByUniqueBuildingID(bID);
            if (actor == null )
            {
                return false;
            }

            BuildingData bData = actor.GetObjectData<BuildingData>();
            if( bData == null )
            {
                return false;
            }

            if (actor.Player.IsAttacker && ValidateBuildPosition(bData, newGridX, newGridY, ignoreList))
            {
                float cellSize = Map.CellSize;
                // The old cell is captured before the record is overwritten, because the static
                // actor grid needs it to vacate the old footprint.
                int oldX = actor.PlayerMapBuilding.X;
                int oldY = actor.PlayerMapBuilding.Y;
                
                // World position is grid cell times cell size on the X/Z plane with height 0.
                actor.Position = new Vector3(newGridX * cellSize, 0.0f, newGridY * cellSize);
                actor.PlayerMapBuilding.X = newGridX;
                actor.PlayerMapBuilding.Y = newGridY;
                actor.UpdateMapGridPosition();

                Scene.StaticActors.MoveActorFrom(actor, oldX, oldY);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shifts a building by a grid offset without checking placement; despite the parameter
        /// names, the values are added to the current position. Only attacker players' buildings
        /// move.
        /// </summary>
        void MoveBuildingBy(PhoenixActor building, int newGridX, int newGridY)
        {
            if (building != null && building.Player.IsAttacker)
            {
                float cellSize = Map.CellSize;
                int oldX = building.PlayerMapBuilding.X;
                int oldY = building.PlayerMapBuilding.Y;

                building.Position += new Vector3(newGridX * cellSize, 0.0f, newGridY * cellSize);
                // Grid cells are recomputed from the new world position by truncating division.
                // Example: cell size 2, x at 12.0 and an offset of 3 give 18.0, which is cell 9.
                building.PlayerMapBuilding.X = (int)(building.Position.x / cellSize);
                building.PlayerMapBuilding.Y = (int)(building.Position.z / cellSize);
                building.UpdateMapGridPosition();

                Scene.StaticActors.MoveActorFrom(building, oldX, oldY);
            }
        }

        /// <summary>
        /// Places a new level-0 building bought from the shop at grid cell (x, y). The shop item,
        /// entity and level data must all exist; then workers, resources, requirements, the
        /// per-town-hall count and the position are checked in that order, and only then is
        /// anything created or charged.
        /// </summary>
        internal bool BuildBuilding(int x, int y, int shopId)
        {
            ShopData shopData = ShopDataManager.FindDataByID( shopId );
            if (shopData == null)
            {
                PhoenixLog.Log("Error: Shop item data not found!");
                return false;
            }

            BuildingEntityData bEntData = BuildingEntityManager.FindDataByID( shopData.Item );
            if (bEntData == null)
            {
                PhoenixLog.Log("Error: Building Entity data not found!");
                return false;
            }

            BuildingData bData = BuildingsDataManager.FindDataByID( bEntData.GetLevel( 0 ) );
            if (bData == null)
            {
                PhoenixLog.Log("Error: Building data not found!");
                return false;
            }

            // The rune lab is exempt from the worker check; for others, a missing worker queues a
            // workers pop-up whose arguments are "shopId x y", so that pop-up can retry the same
            // build.
            if (bEntData.ID != CurrentGameData.RuneLabBuilding)
            {
                if (!Player.CheckWorkers())
                {
                    string buildingArgs = shopId.ToString() + " " + x.ToString() + " " + y.ToString();
                    CommandsManager.QueueCommandLine("g_pushPopUp workers default build " + buildingArgs);
                    PhoenixLog.Log("Error: No workers available!");
                    return false;
                }
            }
            // The resource manager is created on first use if the player has none.
            if (Player.ResourceManager == null)
            {
                Player.ResourceManager = new ResourceManager(this.Player);
            }
            // Checks hard currency, gold and elixir together; on failure only the first short
            // currency, in that order, is reported, with -1 as the building ID since no building
            // exists yet.
            if (Player.ResourceManager.CheckResources( bData.HardCurrencyPrice, bData.GoldPrice, bData.ElixirPrice, 0, 0 ) == false )
            {
                PhoenixLog.Log("Not enough resources to build "+bData.Name);
                string buildingArgs = shopId.ToString() + " " + x.ToString() + " " + y.ToString();
                
                if (Player.ResourceManager.CheckResources(bData.HardCurrencyPrice, 0, 0, 0, 0)==false)
                {
                    InvokeBuildingActionTransactionFailed(-1, buildingArgs, bData.HardCurrencyPrice, 0, 0);
                }
                else if (Player.ResourceManager.CheckResources(0, bData.GoldPrice, 0, 0, 0)==false)
                {
                    InvokeBuildingActionTransactionFailed(-1, buildingArgs, 0, bData.GoldPrice, 0);
                }
                else if (Player.ResourceManager.CheckResources(0, 0, bData.ElixirPrice, 0, 0)==false)
                {
                    InvokeBuildingActionTransactionFailed(-1, buildingArgs, 0, 0, bData.ElixirPrice);
                }
                return false;
            }

            bool missingBuildings = false;
            // The out flag of this call is not used here; any unmet requirement or missing
            // resource fails the build.
            if (CheckBuildingRequirements(bEntData.ID, bData.ID, out missingBuildings) == false )
            {
                PhoenixLog.Log( "Error: Building requirements not met!" );
                return false;
            }

            // THAmounts is indexed by the current town hall level. Example: a limit of 2 at that
            // level with 2 such buildings already in the scene refuses a third.
            if (Scene.CountBuildings(bEntData.ID) >= bEntData.THAmounts[Scene.GetTownHallLevel()])
            {
                PhoenixLog.Log("Error: Cannot build another building of this type for this TH level!");
                return false;
            }

            //check if we can place it here
            if (ValidateBuildPosition( bData, x, y ) == false)
            {
                PhoenixLog.Log("Error: Cannot place building at this position!");
                return false;
            }

            PhoenixLog.Log("building: " + bData.Name + " at:(" + x.ToString() + "," + y.ToString() + ")");

            // The record's ID is the shop item, which is the building entity ID; the unique ID
            // comes from the player.
            PlayerMapBuilding pmBuilding = new PlayerMapBuilding();
            pmBuilding.X = x;
            pmBuilding.Y = y;
            pmBuilding.UniqueID = Player.GetMapUniqueID();
            pmBuilding.ID = shopData.Item;

            PhoenixActor actor = CreateBuildingActorFromData(Player, bData, pmBuilding, true);
            if(actor == null)
            {
                PhoenixLog.Log("Error: Cannot create building actor!");
                return false;
            }

            // The action and timestamp are set after the actor is created and before the start
            // event, so the start event sees the BUILDING action timed from now.
            pmBuilding.Action = PlayerMapBuilding.BuildingAction.BUILDING;
            pmBuilding.ActionTimeStamp = RealTime.UnixTimestamp;

            InvokeActorBuildingActionStart(actor, pmBuilding.Action);

            // The bill carries the gold and elixir prices only.
            Bill deduction = new Bill(0, bData.GoldPrice, bData.ElixirPrice, 0, 0);
            bool notifyEvent = true;

            Player.ResourceManager.ProcessBill(deduction, false, TransactionType.BuildBuilding, notifyEvent);

            // The record joins the player's map and the actor joins the scene only after payment
            // has been processed.
            Player.Map.Buildings.Add(pmBuilding);
            Scene.AddActor(actor);

            InvokeActorCreated(actor, false);
            return true;
        }

        /// <summary>
        /// Sends a "transaction" analytics event for buying a shop building. The shop item is
        /// resolved to its level-0 building data to find the price.
        /// </summary>
        internal void SendBuildingBoughtTransaction(int shopId, bool forPremium = false)
        {
            ShopData shopData = ShopDataManager.FindDataByID( shopId );
            BuildingEntityData bEntData = BuildingEntityManager.FindDataByID( shopData.Item );
            BuildingData bData = BuildingsDataManager.FindDataByID( bEntData.GetLevel( 0 ) );

            List<Dictionary<string, System.Object>> productsSpent = new List<Dictionary<string, System.Object>>();
            // The spent currency is Gold when the gold price is positive, otherwise Elixir with
            // the elixir price; forPremium only changes the reported type between PREMIUM and
            // GRIND.
            productsSpent.Add( new Dictionary<string, object>()
                                { { "virtualCurrency", new Dictionary<string, object>()
                                                            { { "virtualCurrencyName", bData.GoldPrice > 0 ? "Gold" : "Elixir" },
                                                              { "virtualCurrencyType", forPremium ? "PREMIUM" : "GRIND" },
                                                              { "virtualCurrencyAmount", bData.GoldPrice > 0 ? bData.GoldPrice : bData.ElixirPrice } } }, } );

            List<Dictionary<string, System.Object>> productsReceived = new List<Dictionary<string, System.Object>>();
            // The received side is always one item of type Building, named after the shop entry.
            productsReceived.Add( new Dictionary<string, object>()
                                { { "item", new Dictionary<string, object>()
                                            { { "itemAmount", 1 }, 
                                              { "itemName", shopData.Name }, 
                                              { "itemType", "Building" } } }, } );

            // The two lists are wrapped under "virtualCurrencies" and "items" inside their own
            // data objects before being attached to the event.
            IAnalyticsData analyticData = GameBase.Analytics.CreateData();
            analyticData.AddParam( "transactionName", "Buying building" )
                            .AddParam( "transactionType", "PURCHASE" )
                            .AddParam( "productsSpent", GameBase.Analytics.CreateData().AddParam( "virtualCurrencies", productsSpent ) )
                            .AddParam( "productsReceived", GameBase.Analytics.CreateData().AddParam( "items", productsReceived ) );

            GameBase.Analytics.SendEvent( "transaction", analyticData );
        }
    }

}
