using System;
using System.Linq;
using UnityEngine;
using System.Security.Cryptography;
using System.Xml.Serialization;
using DalviVan.GameFramework;

namespace Phoenix
{
	/// <summary>
	/// Main game object.
	/// 
	/// <para>This class contains all the information that the current session is using, from the player to the loaded levels, the actors that are being used, the current item TypeReferences, etc.</para>
	/// 
	/// <para>PhoenixGame also contains all the events necessary to keep UI elements and various systems in sync. This is achieved by invoking the PhoenixGame-bound events whever something relevant is happening in the game, from the actor creation and destruction to mouse clicks on level terrain. PhoenixGame handles destruction of all the actors, meaning there is not manual destruction happening, leaving no possibility for the weak references to not be discarded, since we do not keep any hard-references.</para>
	/// </summary>
	public partial class PhoenixGame : DalviVan.GameFramework.Game<PhoenixGame>
    {
        /// <summary>
        /// Event fired whenever a replay, if active, ends.
        /// </summary>
        public event ReplayEndedDelegate ReplayEnded
        {
            // The event accessors simply combine or remove delegates on the backing field.
            // Removing a handler that was never added leaves the list unchanged, and adding the
            // same handler twice makes it run twice per event.
            add { m_replayEnded += value; }
            remove { m_replayEnded -= value; }
        }

        public event RuneSpecialActivatedDelegate RuneSpecialActivated
        {
            add { m_runeSpecialActivated += value; }
            remove { m_runeSpecialActivated -= value; }
        }

        public event GameProductBoughtDelegate GameProductBought
        {
            add { m_gameProductBought += value; }
            remove { m_gameProductBought -= value; }
        }

        public event RegisterPvpBattleResultDelegate RegisterPvpBattleResult
        {
            add { m_registerPvpBattleResult += value; }
            remove { m_registerPvpBattleResult -= value; }
        }

        public event BattleLogsObtainedDelegate BattleLogsObtained
        {
            add
            {
                m_battleLogsObtained += value;
            }
            remove
            {
                m_battleLogsObtained -= value;
            }
        }

        public event BattleRetreatDelegate BattleRetreated
        {
            add
            {
                m_battleRetreated += value;
            }
            remove
            {
                m_battleRetreated -= value;
            }
        }

        public event ResourcesSynchedWithServerDelegate ResourcesSynchedWithServer
        {
            add { m_resourcesSynchedWithServer += value; }
            remove { m_resourcesSynchedWithServer -= value; }
        }

        public event LoadReplayBytesDelegate LoadReplayBytes
        {
            add { m_loadReplayBytes += value; }
            remove { m_loadReplayBytes -= value; }
        }

        public event MapLoadedPrefabsDelegate MapLoadedPrefabs
        {
            add { m_mapLoadedPrefabs += value; }
            remove { m_mapLoadedPrefabs -= value; }
        }

        public event LanguageChangedDelegate LanguageChanged
        {
            add { m_languageChanged += value; }
            remove { m_languageChanged -= value; }
        }

        /// <summary>
        /// This shares LanguageChangedDelegate with LanguageChanged but has its own backing field,
        /// so a handler must be attached to the one it expects to hear.
        /// </summary>
        public event LanguageChangedDelegate PreLanguageChanged
        {
            add { m_preLanguageChanged += value; }
            remove { m_preLanguageChanged -= value; }
        }

        public event GotGuildMembersDelegate GotGuildMembers
        {
            add { m_gotGuildMembers += value; }
            remove { m_gotGuildMembers -= value; }
        }

        public event GuildListUpdatedDelegate GuildListUpdated
        {
            add { m_guildListUpdated += value; }
            remove { m_guildListUpdated -= value; }
        }

        public event GuildPlayerPreviewReceivedDelegate GuildPlayerPreviewReceived
        {
            add { m_guildPlayerPreviewReceived += value; }
            remove { m_guildPlayerPreviewReceived -= value; }
        }

        public event GuildPlayerPreviewStartDelegate GuildPlayerPreviewStart
        {
            add { m_guildPlayerPreviewStart += value; }
            remove { m_guildPlayerPreviewStart -= value; }
        }

        public event GuildPlayerFameReceivedDelegate GuildPlayerFameReceived
        {
            add { m_guildPlayerFameReceived += value; }
            remove { m_guildPlayerFameReceived -= value; }
        }

        public event GuildFameReceivedDelegate GuildFameReceived
        {
            add { m_guildFameReceived += value; }
            remove { m_guildFameReceived -= value; }
        }

        public event GuildChestStateReceivedDelegate GuildChestStateReceived
        {
            add
            {
                m_guildChestStateReceived += value;
            }
            remove
            {
                m_guildChestStateReceived -= value;
            }
        }

        public event GuildChestOpenedDelegate GuildChestOpened
        {
            add
            {
                m_guildChestOpened += value;
            }
            remove
            {
                m_guildChestOpened -= value;
            }
        }

        public event OpenGuildChestDelegate OpenGuildChest
        {
            add
            {
                m_openGuildChest += value;
            }
            remove
            {
                m_openGuildChest -= value;
            }
        }

        public event GuildRequestsReceivedDelegate GuildRequestsReceived
        {
            add
            {
                m_guildRequestsReceived += value;
            }
            remove
            {
                m_guildRequestsReceived -= value;
            }
        }

        public event GotCallToArmsDetailsDelegate GotCallToArmsDetails
        {
            add
            {
                m_gotCallToArmsDetails += value;
            }
            remove
            {
                m_gotCallToArmsDetails -= value;
            }
        }

        public event PaymentsInitializedDelegate PaymentsInitialized
        {
            add { m_paymentsInitialized += value; }
            remove { m_paymentsInitialized -= value; }
        }

        public event ActorVisibilityChangeDelegate ActorVisibilityChanged
        {
            add { m_actorVisibilityChanged += value; }
            remove { m_actorVisibilityChanged -= value; }
        }

        public event ExpandSelectionDelegate ExpandSelection
        {
            add { m_expandSelection += value; }
            remove { m_expandSelection -= value; }
        }

        public event ActorRotatedDelegate ActorRotated
        {
            add { m_actorRotated += value; }
            remove { m_actorRotated -= value; }
        }

        public event PlayerPowerUpdatedDelegate PowerUpdated
        {
            add { m_playerPowerUpdated += value; }
            remove { m_playerPowerUpdated -= value; }
        }

        public event ResourcesRefilledDelegate ResourcesRefilled
        {
            add { m_resourcesRefilled += value; }
            remove { m_resourcesRefilled -= value; }
        }

        public event RunesFromChestReceivedDelegate RunesFromChestReceived
        {
            add { m_runesFromChestReceived += value; }
            remove { m_runesFromChestReceived -= value; }
        }

        public event GotSoloMissionRewardDelegate GotSoloMissionReward
        {
            add { m_gotSoloMissionReward += value; }
            remove { m_gotSoloMissionReward -= value; }
        }

        public event ForcePlayerActivityDelegate ForcePlayerActivity
        {
            add { m_forcePlayerActivity += value; }
            remove { m_forcePlayerActivity -= value; }
        }

        public event RuneBoostedDelegate RuneBoosted
        {
            add { m_runeBoosted += value; }
            remove { m_runeBoosted -= value; }
        }

        public event MergeAccountsCodeDelegate MergeAccountsCodeObtained
        {
            add { m_mergeAccountsCodeObtained += value; }
            remove { m_mergeAccountsCodeObtained -= value; }
        }

        public event MergeDetailsObtainedDelegate MergeDetailsObtained
        {
            add { m_mergeDetailsObtained += value; }
            remove { m_mergeDetailsObtained -= value; }
        }

        public event MergedAccountsResult AccountsMergedResult
        {
            add { m_mergedAccountsResult += value; }
            remove { m_mergedAccountsResult -= value; }
        }

        public event LoadBehaviorTreeRequestDelegate LoadBehaviorTree
        {
            add { m_loadBehaviorTreeRequest += value; }
            remove { m_loadBehaviorTreeRequest -= value; }
        }

        public event MailListRecivedDelegate MailListRecived
        {
            add { m_mailListRecived += value; }
            remove { m_mailListRecived -= value; }
        }

        public event MailRewardConsumedDelegate MailRewardConsumed
        {
            add { m_mailRewardConsumed += value; }
            remove { m_mailRewardConsumed -= value; }
        }

        public event SocialRewardCollectedDelegate SocialRewardCollected
        {
            add { m_socialRewardCollected += value; }
            remove { m_socialRewardCollected -= value; }
        }

        public event BattleLeaguePointsUpdatedDelegate BattleLeaguePointsUpdated
        {
            add { m_battleLeaguePointsUpdated += value; }
            remove { m_battleLeaguePointsUpdated -= value; }
        }

        public event GotSummonersCampDetailsDelegate GotSummonersCampDetails
        {
            add { m_summonersCampDetails += value; }
            remove { m_summonersCampDetails -= value; }
        }

        public event GetSummonersCampDetailsDelegate GetSummonersCampDetails
        {
            add { m_getSummonersCampDetails += value; }
            remove { m_getSummonersCampDetails -= value; }
        }

        public event RuneDisenhancedDelegate RuneDisenhanced
        {
            add { m_runeDisenhanced += value; }
            remove { m_runeDisenhanced -= value; }
        }

        public event UnitSpawnedDelegate UnitSpawned
        {
            add { m_unitSpawned += value; }
            remove { m_unitSpawned -= value; }
        }
        #region Invokes
        /// <summary>
        /// This is used to invoke when the Update command has been called on the MonoBehaviour
        /// </summary>
        internal void InvokeTicked()
        {
            // Every Invoke method only adds a closure to m_cachedEvents; nothing reaches
            // subscribers until that list is run. The arguments are captured now, so subscribers
            // see the values passed at queue time.
            m_cachedEvents.Add(delegate
            {
                // The null check runs when the queued closure runs, not at queue time. Handlers
                // added after queuing still receive the event, and handlers removed before then do
                // not.
                if (m_ticked != null)
                {
                    m_ticked();
                }
            });
        }

        /// <summary>
        /// Invoked when a new state has been selected
        /// </summary>
        /// <param name="state">The new state</param>
        internal void InvokeGlobalGameStateChanged(GameState state)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_globalGameStateChanged != null)
                {
                    m_globalGameStateChanged(state);
                }
            });
        }

        /// <summary>
        /// Invoked when the map is instantiated.
        /// </summary>
        internal void InvokeMapLoadingStarted()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_mapLoadingStarted != null)
                {
                    m_mapLoadingStarted();
                }
            });
        }

        /// <summary>
        /// Invoked when the map has loaded all the visible assets
        /// </summary>
        internal void InvokeMapLoaded()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_mapLoaded != null)
                {
                    m_mapLoaded();
                }
            });
        }

        /// <summary>
        /// This is used to invoke when an actor has been selected and there are other listeners that need to react to that
        /// </summary>
        /// <param name="actor">The actor that was selected</param>
        /// <param name="first">If true, then this is the first actor in the selection array</param>
        public void InvokeActorSelected(PhoenixActor actor, bool first, bool unselect = false)
        {
            // unselect defaults to false, so callers that pass only actor and first raise a
            // selection, not a deselection.
            m_cachedEvents.Add(delegate
            {
                if (m_actorSelected != null)
                {
                    m_actorSelected(actor, first, unselect);
                }
            });
        }

        public void InvokeActorBuildingMoving(PhoenixActor actor)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorBuildingMoving != null)
                {
                    m_actorBuildingMoving(actor);
                }
            });
        }

        public void InvokeActorBuildingMovingEnd()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorBuildingMovingEnd != null)
                {
                    m_actorBuildingMovingEnd();
                }
            });
        }

        /// <summary>
        /// Called when buildings are moved from the editor.
        /// </summary>
        public void InvokeActorBuildingMoved()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorBuildingsMoved != null)
                {
                    m_actorBuildingsMoved();
                }
            });
        }

        /// <summary>
        /// Called when team will e ready
        /// </summary>
        public void InvokeWarmUpStopped()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_battleWarmUpStopped != null)
                {
                    m_battleWarmUpStopped();
                }
            });
        }

        /// <summary>
        /// Called when fake building is moved in the shop
        /// </summary>
        public void InvokeShopFakeBuildingMoved(Vector3 position, BuildingData buildingData)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_shopFakeBuildingMoved != null)
                {
                    m_shopFakeBuildingMoved(position, buildingData);
                }
            });
        }

        /// <summary>
        /// This is used to invoke when a building has started an action and there are other listeners that need to react to that
        /// </summary>
        /// <param name="actor">The building that the action was started for</param>
        /// <param name="action">The action that has been started</param>
        public void InvokeActorBuildingActionStart(PhoenixActor actor, PlayerMapBuilding.BuildingAction action)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorBuildingActionStart != null)
                {
                    m_actorBuildingActionStart(actor, action);
                }
            });
        }

        /// <summary>
        /// This is used to invoke when a building action has ended its execution and there are other listeners that need to react to that
        /// </summary>
        public void InvokeActorBuildingActionEnd(PhoenixActor actor, PlayerMapBuilding.BuildingAction action, long timestamp, int param)
        {
            // timestamp and param are passed through unchanged; this method gives them no meaning
            // of its own.
            m_cachedEvents.Add(delegate
            {
                if (m_actorBuildingActionEnd != null)
                {
                    m_actorBuildingActionEnd(actor, action, timestamp, param);
                }
            });
        }

        /// <summary>
        /// This is used to invoke when a shop side button has been clicked
        /// </summary>
        /// <param name="shopID">The shop id that the button is in</param>
        /// <param name="itemID">The itemID of the item that was selected</param>
        /// <param name="state">The state of the item which was selected, true if selected, false if unselected</param>
        public void InvokeShopButtonSelected(int shopID, int itemID, bool state)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_shopButtonSelected != null)
                {
                    m_shopButtonSelected(shopID, itemID, state);
                }
            });
        }

        /// <summary>
        /// This is used to invoke when a player has resource state change and there are other listeners that need to react to that
        /// </summary>
        /// <param name="currency">The currency type that changed</param>
        /// <param name="value">The currency value after the change happened</param>
        public void InvokeResourceStateChanged(CurrencyType currency, int value, TransactionType transaction = TransactionType.NotDefined)
        {
            // value is the amount after the change, not a delta. transaction defaults to
            // NotDefined when the caller does not give a cause.
            m_cachedEvents.Add(delegate
            {
                if (m_resourceStateChanged != null)
                {
                    m_resourceStateChanged(currency, value, transaction);
                }
            });
        }


        /// <summary>
        /// This is used to invoke when an unit entity was dragged to army camp unit slot 
        /// </summary>
        /// <param name="unitEntityId">The unitEntityId of the unit that was placed into the slot</param>
        public void InvokeArmyCampUnitSlotUsed(int unitEntityId)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_armyCampSlotUnitUsed != null)
                {
                    m_armyCampSlotUnitUsed(unitEntityId);
                }
            });
        }


        /// <summary>
        /// This is used to invoke when an actor is shown or hidden and there are other listeners that need to react to that
        /// </summary>
        /// <param name="actor">The actor that is shown or hidden</param>
        /// <param name="state">If true, the actor is shown</param>
        internal void InvokeActorShow(PhoenixActor actor, bool state)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorShow != null)
                {
                    m_actorShow(actor, state);
                }
            });
        }

        /// <summary>
        /// This is used to invoke when an actor animation has been triggered and there are other listeners that need to react to that
        /// </summary>
        /// <param name="actor">The actor whose animation was triggered</param>
        /// <param name="trigger">Animation trigger</param>
        internal void InvokeActorAnimtionTriggered(PhoenixActor actor, string trigger)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorAnimationTriggered != null)
                {
                    m_actorAnimationTriggered(actor, trigger);
                }
            });
        }

        /// <summary>
        /// Invoked when an actor starts attacking
        /// </summary>
        /// <param name="actor">The actor that is attacking</param>
        /// <param name="length">The length of the attack</param>
        internal void InvokeActorAttackStarted(PhoenixActor actor, float length)
        {
            // The actor's own InvokeStartedAttacking runs before global subscribers, so per-actor
            // state is updated first. A null actor is skipped, but subscribers are still told,
            // with null.
            m_cachedEvents.Add(delegate
            {
                if (actor != null)
                {
                    actor.InvokeStartedAttacking();
                }

                if (m_actorAttackStarted != null)
                {
                    m_actorAttackStarted(actor, length);
                }
            });
        }

        /// <summary>
        /// This is internally invoked when an actor is created. It calls the actor created event.
        /// </summary>
        /// <param name="actor">The actor that was created.</param>
        /// <param name="asUpgrade">If true, the actor is upgraded</param>
        internal void InvokeActorCreated(PhoenixActor actor, bool asUpgrade)
        {
            // The behavior tree event fires at once, before the queued ActorCreated notification.
            // Tree logic therefore reacts before any subscriber, and actor must be non-null
            // because it is used here right away.
            actor.InvokeBehaviorTreeEvent(BEHAVIOR_TREE_EVENT_CREATED);

            // asUpgrade is captured with the actor so subscribers can tell an upgrade replacement
            // from a new actor.
            m_cachedEvents.Add(delegate
            {
                if (m_actorCreated != null)
                {
                    m_actorCreated(actor, asUpgrade);
                }
            });
        }

        /// <summary>
        /// Invokes before the actor destroyed event
        /// </summary>
        internal void InvokePreActorDestroyed(PhoenixActor actorDestroyed, PhoenixActor actorAttacking, bool fromMapDestroy)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_preActorDestroyed != null)
                {
                    m_preActorDestroyed(actorDestroyed, actorAttacking, fromMapDestroy);
                }
            });
        }

        /// <summary>
        /// This is internally invoked when an actor is destroyed. It calls the actor destroyed event.
        /// </summary>
        /// <param name="actorDestroyed">The actor which was destroyed.</param>
        /// <param name="actorAttacking">The actor which destroyed the other actor.</param>
        internal void InvokeActorDestroyed(PhoenixActor actorDestroyed, PhoenixActor actorAttacking, bool fromMapDestroy)
        {
            // The pre-destroy notification is queued before the destroy notification, so when the
            // queue runs in order, PreActorDestroyed subscribers always run before ActorDestroyed
            // subscribers for the same actor.
            this.InvokePreActorDestroyed(actorDestroyed, actorAttacking, fromMapDestroy);

            // The actor is destroyed inside the queued closure, after subscribers have run.
            // Handlers can still read it, and it is only destroyed when the queue is processed.
            m_cachedEvents.Add(delegate
            {
                if (m_actorDestroyed != null)
                {
                    m_actorDestroyed(actorDestroyed, actorAttacking, fromMapDestroy);
                }
                // Destroy runs whether or not anyone is subscribed, so the actor is always torn
                // down once this closure runs. A null actorDestroyed throws here, when the queue
                // runs.
                actorDestroyed.Destroy();
            });
        }

        /// <summary>
        /// Invoked when any actor has been attacked
        /// </summary>
        /// <param name="actorAttacked">The actor which has been attacked</param>
        /// <param name="actorAttacking">The actor which attacked</param>
        /// <param name="damageDealt">The damage dealt by the attacker</param>
        /// <param name="healthLost">The health lost by the attacked including armor reduction</param>
        internal void InvokeActorAttacked(PhoenixActor actorAttacked, PhoenixActor actorAttacking, float damageDealt, float healthLost)
        {
            // if the actor is actually attacked, trigger behavior tree event
            actorAttacked.InvokeBehaviorTreeEvent(BEHAVIOR_TREE_EVENT_ATTACKED);

            // The attacked actor's own notification runs before the global ActorAttacked
            // subscribers within the same queued step.
            m_cachedEvents.Add(delegate
            {
                if (actorAttacked != null)
                {
                    actorAttacked.InvokeActorAttacked();
                }

                if (m_actorAttacked != null)
                {
                    m_actorAttacked(actorAttacked, actorAttacking, damageDealt, healthLost);
                }
            });
        }

        /// <summary>
        /// Invoked when any actor has been targeted
        /// </summary>
        /// <param name="actorTargeted">The actor which has been targeted</param>
        /// <param name="actorTargeting">The actor which targeted the actorTargeted</param>
        internal void InvokeActorTargeted(PhoenixActor actorTargeted, PhoenixActor actorTargeting)
        {
            // Targeting reaches the behavior tree at once, while the global ActorTargeted event is
            // deferred. Tree reactions therefore come before UI or system subscribers.
            actorTargeted.InvokeBehaviorTreeEvent(BEHAVIOR_TREE_EVENT_TARGETED);

            m_cachedEvents.Add(delegate
            {
                if (m_actorTargeted != null)
                {
                    m_actorTargeted(actorTargeted, actorTargeting);
                }
            });
        }

        /// <summary>
        /// Invoked when any actor has been untargeted
        /// </summary>
        /// <param name="actorUnTargeted">The actor which has been untargeted</param>
        /// <param name="actorUntargeting">The actor which untargeted the actorUnTargeted</param>
        internal void InvokeActorUntargeted(PhoenixActor actorUnTargeted, PhoenixActor actorUntargeting)
        {
            // As with targeting, the tree sees the untarget immediately and the global event
            // later. actorUnTargeted must be non-null when this is called.
            actorUnTargeted.InvokeBehaviorTreeEvent(BEHAVIOR_TREE_EVENT_UNTARGETED);

            m_cachedEvents.Add(delegate
            {
                if (m_actorUntargeted != null)
                {
                    m_actorUntargeted(actorUnTargeted, actorUntargeting);
                }
            });
        }

        /// <summary>
        /// Invoked when any actor dealt critical damage
        /// </summary>
        /// <param name="actorDealingCritical">The actor which attacked</param>
        /// <param name="criticalVal">Critical multiplication value</param>
        internal void InvokeActorCriticalHit(PhoenixActor actorDealingCritical, float criticalVal)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorCriticalHit != null)
                {
                    m_actorCriticalHit(actorDealingCritical, criticalVal);
                }
            });
        }

        /// <summary>
        /// Invoked when any actor is evading
        /// </summary>
        /// <param name="actorEvading">The actor which is evading</param>
        /// <param name="factor">Damage short boost</param>
        internal void InvokeActorEvade(PhoenixActor actorEvading, float factor)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorEvade != null)
                {
                    m_actorEvade(actorEvading, factor);
                }
            });
        }

        /// <summary>
        /// This is internally invoked when the unit slot data has been initialized.
        /// It calls the Unit Slot Initialized session event.
        /// </summary>
        internal void InvokeUnitSlotInitialized()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_unitSlotInitialized != null)
                {
                    m_unitSlotInitialized();
                }
            });
        }

        /// <summary>
        /// Invoked when using a unit slot
        /// </summary>
        /// <param name="slot">The slot that was used</param>
        /// <param name="slotID">The ID of the slot that was used</param>
        /// <param name="x">x coord</param>
        /// <param name="y">y coord</param>
        internal void InvokeUnitSlotUsed(ActionSlot slot, int slotID, int x, int y)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_unitSlotUsed != null)
                {
                    m_unitSlotUsed(slot, slotID, x, y);
                }
            });
        }

        /// <summary>
        /// This is internally invoked when an error has occured in the sending of a used action slot (non-enough life, not-enough stones).
        /// It calls the Unit Slot Error session event.
        /// </summary>
        internal void InvokeUnitSlotError()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_unitSlotError != null)
                {
                    m_unitSlotError();
                }
            });
        }

        /// <summary>
        /// This is called when the spell slot here in the phoenix game is initialized
        /// </summary>
        internal void InvokeSpellSlotInitialized()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_spellSlotInitialized != null)
                {
                    m_spellSlotInitialized();
                }
            });
        }

        /// <summary>
        /// This is called when a spell has been used here in the phoenix game
        /// </summary>
        internal void InvokeSpellSlotUsed(ActionSlot slot)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_spellSlotUsed != null)
                {
                    m_spellSlotUsed(slot);
                }
            });
        }

        /// <summary>
        /// The player and map coordinates are captured as passed; this method checks neither.
        /// </summary>
        internal void InvokeCallToArmsUsed(Player player, int mx, int my)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_callToArmsUsed != null)
                {
                    m_callToArmsUsed(player, mx, my);
                }
            });
        }

        internal void InvokeGetCallToArms()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_getCallToArms != null)
                {
                    m_getCallToArms();
                }
            });
        }

        /// <summary>
        /// This is used to invoke when an error has occured in the Sending of a Used Action Slot (non-enough life, not-enough stones)
        /// </summary>
        internal void InvokeSpellSlotError()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_spellSlotError != null)
                {
                    m_spellSlotError();
                }
            });
        }

        /// <summary>
        /// Invoked when a spell slot or unit slot count has reached the maximum that it can be used
        /// </summary>
        /// <param name="slot">The slot that was used</param>
        internal void InvokeActionSlotReady(ActionSlot slot)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actionSlotReady != null)
                {
                    m_actionSlotReady(slot);
                }
            });
        }

        /// <summary>
        /// Invoked when building is upgraded
        /// </summary>
        /// <param name="actor">the building which is upgrading</param>
        internal void InvokeActorBuildingUpgraded(PhoenixActor actor)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_actorBuildingUpgraded != null)
                {
                    m_actorBuildingUpgraded(actor);
                }
            });
        }

        /// <summary>
        /// Invoked whenever the BattleScore is changed
        /// </summary>
        internal void InvokeBattleScoreChanged(int attackerScore, int defenderScore)
        {
            // Both scores are captured together, so subscribers always get a matching attacker and
            // defender pair from the same change.
            m_cachedEvents.Add(delegate
            {
                if (m_battleScoreChanged != null)
                {
                    m_battleScoreChanged(attackerScore, defenderScore);
                }
            });
        }

        /// <summary>
        /// Invoked whenever a battle ends
        /// </summary>
        /// <param name="player">Winning player</param>
        internal void InvokeBattleEnd(BattleManager.BattleWonPlayer player)
        {
            // player is the winner value from BattleManager, captured when the battle end is
            // queued.
            m_cachedEvents.Add(delegate
            {
                if (m_battleEnd != null)
                {
                    m_battleEnd(player);
                }
            });
        }

        internal void InvokeBattleStart()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_battleStart != null)
                {
                    m_battleStart();
                }
            });
        }

        internal void InvokeBattleWarmUpStart()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_battleWarmUpStart != null)
                {
                    m_battleWarmUpStart();
                }
            });
        }

        internal void InvokeBattleWarmUpTimeIsUp()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_battleWarmUpTimeIsUp != null)
                {
                    m_battleWarmUpTimeIsUp();
                }
            });
        }

        /// <summary>
        /// Invoked when the player leaves the active mode.
        /// </summary>
        internal void InvokeEditModeStart()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_editModeStart != null)
                {
                    m_editModeStart();
                }
            });
        }

        internal void InvokeScreenshakeApplied(float size)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_screenshakeApplied != null)
                {
                    m_screenshakeApplied(size);
                }
            });
        }

        /// <summary>
        /// state and tab are forwarded together, so a subscriber can open a given tab and show the
        /// shop in one step.
        /// </summary>
        internal void InvokeShowShopUI(bool state, int tab)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_showShopUI != null)
                {
                    m_showShopUI(state, tab);
                }
            });
        }

        internal void InvokePlayerLoaded()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_playerLoaded != null)
                {
                    m_playerLoaded();
                }
            });
        }

        internal void InvokePlayerBuildingsCreated(Player player)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_playerBuildingsCreated != null)
                {
                    m_playerBuildingsCreated(player);
                }
            });
        }

        /// <summary>
        /// This raises the field m_unitEntityRuneSwitched; subscribers to that event receive the
        /// unit entity ID.
        /// </summary>
        internal void InvokeUnitEntityRuneEquipped(int unitEntityID)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_unitEntityRuneSwitched != null)
                {
                    m_unitEntityRuneSwitched(unitEntityID);
                }
            });
        }

        /// <summary>
        /// This raises m_spellEntityRuneSwitched with the spell entity ID, the spell counterpart of
        /// the unit rune notification.
        /// </summary>
        internal void InvokeSpellEntityRuneEquipped(int spellEntityID)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_spellEntityRuneSwitched != null)
                {
                    m_spellEntityRuneSwitched(spellEntityID);
                }
            });
        }

        internal void InvokeBunkerUnitSwitched(int uniqueId, int unitEntityId, int waveId)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_bunkerUnitSwitched != null)
                {
                    m_bunkerUnitSwitched(uniqueId, unitEntityId, waveId);
                }
            });
        }

        /// <summary>
        /// timeLeft is the value at the moment of queuing. Subscribers run later, so the real
        /// remaining time may already be lower.
        /// </summary>
        internal void InvokeBunkerAboutToSpawn(PhoenixActor actor, float timeLeft)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_bunkerAboutToSpawn != null)
                {
                    m_bunkerAboutToSpawn(actor, timeLeft);
                }
            });
        }

        internal void InvokeUnitUpgraded(int unitEntityID)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_unitUpgraded != null)
                {
                    m_unitUpgraded(unitEntityID);
                }
            });
        }

        internal void InvokeSpellUpgraded(int spellEntityID)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_spellUpgraded != null)
                {
                    m_spellUpgraded(spellEntityID);
                }
            });
        }

        internal void InvokeUnitUnlocked(int unitEntityID)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_unitUnlocked != null)
                {
                    m_unitUnlocked(unitEntityID);
                }
            });
        }

        internal void InvokeSpellUnlocked(int spellEntityID)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_spellUnlocked != null)
                {
                    m_spellUnlocked(spellEntityID);
                }
            });
        }

        /// <summary>
        /// The pop-up name is captured at queue time. Pushes and pops are delivered in the order
        /// raised, so a matching push and pop reach subscribers in sequence.
        /// </summary>
        public void InvokePopUpPushed(string name)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_popUpPushed != null)
                {
                    m_popUpPushed(name);
                }
            });
        }

        public void InvokePopUpPopped()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_popUpPopped != null)
                {
                    m_popUpPopped();
                }
            });
        }

        public void InvokeSetMoveMode(bool val)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_setMoveMode != null)
                {
                    m_setMoveMode(val);
                }
            });
        }

        /// <summary>
        /// The failed action and its three values are forwarded unchanged to subscribers; nothing
        /// is checked here.
        /// </summary>
        public void InvokeBuildingActionTransactionFailed(int buildingUniqueId, string action, int h1Val, int s1Val, int s2Val)
        {
            m_cachedEvents.Add(delegate
            {
                if (m_buildingActionTransactionFailed != null)
                {
                    m_buildingActionTransactionFailed(buildingUniqueId, action, h1Val, s1Val, s2Val);
                }
            });
        }

        public void InvokeGotGuildMembers()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_gotGuildMembers != null)
                {
                    m_gotGuildMembers();
                }
            });
        }

        public void InvokeGuildListUpdated()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_guildListUpdated != null)
                {
                    m_guildListUpdated();
                }
            });
        }

        public void InvokeGuildPlayerPreviewReceived()
        {
            m_cachedEvents.Add(delegate {
                if (m_guildPlayerPreviewReceived != null)
                {
                    m_guildPlayerPreviewReceived();
                }
            });
        }

        public void InvokeGuildPlayerPreviewStart()
        {
            m_cachedEvents.Add(delegate {
                if (m_guildPlayerPreviewStart != null)
                {
                    m_guildPlayerPreviewStart();
                }
            });
        }

        /// <summary>
        /// IDs and fame are unsigned here, unlike the int entity IDs used elsewhere, so they cannot
        /// be negative.
        /// </summary>
        public void InvokeGuildPlayerFameReceived(uint playerID, uint fame)
        {
            m_cachedEvents.Add(delegate {
                if (m_guildPlayerFameReceived != null)
                {
                    m_guildPlayerFameReceived(playerID, fame);
                }
            });
        }

        public void InvokeGuildFameReceived(uint guildID, uint fame)
        {
            m_cachedEvents.Add(delegate {
                if (m_guildFameReceived != null)
                {
                    m_guildFameReceived(guildID, fame);
                }
            });
        }

        public void InvokeGuildChestStateReceived(GuildChestData chestData)
        {
            m_cachedEvents.Add(delegate {
                if (m_guildChestStateReceived != null)
                {
                    m_guildChestStateReceived(chestData);
                }
            });
        }

        public void InvokeGuildChestOpened(int runeEntityID)
        {
            m_cachedEvents.Add(delegate {
                if (m_guildChestOpened != null)
                {
                    m_guildChestOpened(runeEntityID);
                }
            });
        }

        public void InvokeOpenGuildChest()
        {
            m_cachedEvents.Add(delegate {
                if (m_openGuildChest != null)
                {
                    m_openGuildChest();
                }
            });
        }

        public void InvokeGuildRequestsReceived()
        {
            m_cachedEvents.Add(delegate {
                if (m_guildRequestsReceived != null)
                {
                    m_guildRequestsReceived();
                }
            });
        }

        public void InvokeGotCallToArmsDetails()
        {
            m_cachedEvents.Add(delegate
            {
                if (m_gotCallToArmsDetails != null)
                {
                    m_gotCallToArmsDetails();
                }
            });
        }
        #endregion
    }
}
