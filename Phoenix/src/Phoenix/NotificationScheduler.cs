/*
 * Schedules and cancels local device notifications in response to game events. The nested
 * Notification builds a localized message from a key and parameters, a delay in seconds, and an
 * optional context dictionary used to find it again for cancellation. The scheduler subscribes to
 * five game events in its constructor and schedules a get-back reminder right away; Unsubscribe
 * detaches the handlers once. Building start and end events rebuild the same notification, so the
 * cancel on completion targets the one scheduled at the start.
 */
using LocalizationKit;
using Phoenix;
using DalviVan;
using DalviVan.MultiplatformSDK;
using System;
using System.Collections.Generic;

namespace Phoenix
{
    public class NotificationScheduler
    {
        public class Notification
        {
            private const string CONSTRUCTION_KEY = "Notif_Building";
            private const string SPELL_TROOP_UPGRADE_KEY = "Notif_SpellTroop";
            private const string TIME_CHEST_KEY = "Notif_TimeChest";
            private const string ARMY_READY_KEY = "Notif_ArmyReady";
            private const string INITIAL_BATTLE_KEY = "Notif_InitialBattle";
            private const string GET_BACK_KEY = "Notif_GetBack";

            private string m_localizationKey;
            private int m_seconds;
            /// <summary>
            /// Empty by default, so GetMessage can format keys that take no parameters.
            /// </summary>
            private object[] m_params = new object[0];
            /// <summary>
            /// Only building notifications set a context; all others are cancelled by their message
            /// text.
            /// </summary>
            private SortedDictionary<string, object> m_context;
            /// <summary>
            /// Cleared only for an army with no production time left; Schedule then does nothing
            /// and returns false.
            /// </summary>
            private bool m_schedulable = true;
            /// <summary>
            /// Passed to the proxy on cancel; set only for army-ready notifications.
            /// </summary>
            private bool m_skipConsequentCancels;

            public bool Schedule(LocalNotificationsProxy proxy, string locale)
            {
                if (!m_schedulable)
                    return false;
                // m_seconds is the delay from now. The context travels with it, so a later Cancel
                // can match this notification.
                proxy.ScheduleNotifcation(GetMessage(locale), m_context, m_seconds);
                return true;
            }

            public void Cancel(LocalNotificationsProxy proxy, string locale)
            {
                // Without a context, the notification is matched by its localized text, so
                // cancelling needs the same locale and parameters that were used to schedule it.
                if (null == m_context)
                    proxy.CancelNotification(GetMessage(locale), m_skipConsequentCancels);
                else
                    proxy.CancelNotification(m_context, m_skipConsequentCancels);
            }

            public string GetMessage(string locale)
            {
                return Loc.Get(locale, m_localizationKey, m_params);
            }

            public static Notification CreateBuildingNotification(PhoenixActor actor, PlayerMapBuilding.BuildingAction action, int actionParam)
            {
                Notification notf = new Notification();
                notf.m_seconds = actor.GetTimeLeftToCompleteCurrentActionInSecond();
                // The building's ID is the key that the end handler's cancel relies on.
                notf.m_context = new SortedDictionary<string, object> { 
                { "building", actor.PlayerMapBuilding.ID } 
            };
                switch (action)
                {
                    case PlayerMapBuilding.BuildingAction.UPGRADE:
                    case PlayerMapBuilding.BuildingAction.BUILDING:
                        BuildingEntityData buildingEntityData = actor.GetBuildingEntityData();
                        // Looks up the data for the level after the building's current one.
                        BuildingData buildData = PhoenixGame.BuildingsDataManager.FindDataByID(buildingEntityData.GetLevel(actor.PlayerMapBuilding.BuildingLevel + 1));
                        // A next level with build time 0 gets no notification; a missing data
                        // record does not prevent one.
                        if (buildData != null && buildData.BuildTime == 0)
                            return null;
                        notf.m_localizationKey = CONSTRUCTION_KEY;
                        // The shown level is BuildingLevel + 1 for BUILDING and + 2 for UPGRADE;
                        // for example, level 3 gives 4 or 5.
                        notf.m_params = new object[] {
                            Loc._(buildingEntityData.DisplayNameId),
                            actor.PlayerMapBuilding.BuildingLevel + (action == PlayerMapBuilding.BuildingAction.BUILDING ? 1 : 2) 
                        };
				    break;
                    case PlayerMapBuilding.BuildingAction.UPGRADE_TROOP:
                        // actionParam is the unit's database id; the shown level is the unit's
                        // Level + 2, so Level 1 shows 3. The spell case below works the same way.
                        UnlockEntity unlockableEntity = actor.PhoenixGame.Player.GetUnitEntityByDatabaseID(actionParam);
                        UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(actionParam);
                        notf.m_localizationKey = SPELL_TROOP_UPGRADE_KEY;
                        notf.m_params = new object[] {
                            Loc._(unitEntityData.DisplayNameId),
                            unlockableEntity.Level + 2
                        };
                        break;
                    case PlayerMapBuilding.BuildingAction.UPGRADE_SPELL:
                        UnlockEntity unlockableSpellEntity = actor.PhoenixGame.Player.GetSpellEntityByDatabaseID(actionParam);
                        SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID(actionParam);
                        notf.m_localizationKey = SPELL_TROOP_UPGRADE_KEY;
                        notf.m_params = new object[] {
                            Loc._(spellEntityData.DisplayNameId),
                            unlockableSpellEntity.Level + 2
                        };
                        break;
                    // Any other action yields null, which both building handlers skip.
                    default:
                        return null;
                }
                return notf;
            }

            public static Notification CreateTimeChestNotification(Chest chest)
            {
                // The chest's database id leads to its gatcha machine, whose Cooldown becomes the
                // delay; a cooldown of 0 or less gives null. No context is set, so cancelling
                // would match by message.
                ChestData chestData = PhoenixGame.ChestDataManager.FindDataByID(chest.DatabaseID);
                RunesGatchaMachineData runesGatchaMachine = PhoenixGame.RunesGatchaMachinesManager.FindDataByID(chestData.GatchaID);
                Notification notf = new Notification();
                notf.m_localizationKey = TIME_CHEST_KEY;
                notf.m_seconds = runesGatchaMachine.Cooldown;
                if (notf.m_seconds <= 0) return null;
                return notf;
            }

            public static Notification CreateArmyReadyNotification(PhoenixGame game)
            {
                Notification notf = new Notification
                {
                    m_localizationKey = ARMY_READY_KEY,
                    m_seconds = (int)game.Player.Army.GetTotalProductionTimeLeft()
                };
                // With nothing in production there is nothing to schedule; the handler then
                // cancels by message instead.
                notf.m_schedulable = (notf.m_seconds > 0);
                notf.m_skipConsequentCancels = true;
                return notf;
            }

            public static Notification CreateInitialBattleNotification(int seconds)
            {
                Notification notf = new Notification
                {
                    m_localizationKey = INITIAL_BATTLE_KEY,
                    m_seconds = seconds
                };
                return notf;
            }

            public static Notification CreateGetBackNotification(int time)
            {
                Notification notf = new Notification
                {
                    m_localizationKey = GET_BACK_KEY,
                    m_seconds = time
                };
                return notf;
            }
        };

        private bool m_subscribed;
        private PhoenixGame m_game;
        private LocalNotificationsProxy m_proxy;

        /// <summary>
        /// Schedules a get-back reminder each time a scheduler is built, using the default delay
        /// from game data.
        /// </summary>
        public NotificationScheduler(PhoenixGame game, LocalNotificationsProxy notifProxy)
        {
            m_game = game;
            m_proxy = notifProxy;

            game.ActorBuildingActionStart += OnActorBuildingActionStart;
            game.ActorBuildingActionEnd += OnActorBuildingActionEnd;
            game.RuneShopChestOpened += OnRuneShopChestOpened;
            game.ArmyCampSlotUnitUsed += OnArmyCampSlotUnitUsed;
            game.TutorialProgressChanged += OnTutorialProgressChanged;
            m_subscribed = true;

            Notification getBackNotf = Notification.CreateGetBackNotification(PhoenixGame.CurrentGameData.DefaultNotificationTime);
            if (null != getBackNotf)
            {
                getBackNotf.Schedule(m_proxy, m_game.Language);
            }
        }

        /// <summary>
        /// The m_subscribed guard stops a second call from detaching again; only the constructor
        /// attaches the handlers.
        /// </summary>
        public void Unsubscribe()
        {
            if (!m_subscribed) return;

            m_game.ActorBuildingActionStart -= OnActorBuildingActionStart;
            m_game.ActorBuildingActionEnd -= OnActorBuildingActionEnd;
            m_game.RuneShopChestOpened -= OnRuneShopChestOpened;
            m_game.ArmyCampSlotUnitUsed -= OnArmyCampSlotUnitUsed;
            m_game.TutorialProgressChanged -= OnTutorialProgressChanged;
            m_subscribed = false;
        }

        private void OnActorBuildingActionStart(
            PhoenixActor actor,
            PlayerMapBuilding.BuildingAction action)
        {
            // Reads the action parameter from the building while the action is still in progress.
            Notification notf = Notification.CreateBuildingNotification(actor, action, actor.PlayerMapBuilding.ActionParam);
            if (null != notf)
            {
                notf.Schedule(m_proxy, m_game.Language);
            }
        }

        /// <summary>
        /// Rebuilds the same notification as the start handler so its context matches. A zero build
        /// time gives null and nothing is cancelled. The event runs after the building's action was
        /// cleared, so the action's parameter comes from the event.
        /// </summary>
        private void OnActorBuildingActionEnd(
            PhoenixActor actor,
            PlayerMapBuilding.BuildingAction action,
            long timestamp,
            int param)
        {
            Notification notf = Notification.CreateBuildingNotification(actor, action, param);
            if (null != notf)
            {
                notf.Cancel(m_proxy, m_game.Language);
            }
        }

        private void OnRuneShopChestOpened(Chest chest)
        {
            Notification notif = Notification.CreateTimeChestNotification(chest);
            if (null != notif)
            {
                notif.Schedule(m_proxy, m_game.Language);
            }
        }

        private void OnArmyCampSlotUnitUsed(int unitEntityId)
        {
            Notification armyReadyNotif = Notification.CreateArmyReadyNotification(m_game);
            // Schedule returns false only when nothing is in production, and the army-ready
            // notification is then cancelled. When scheduling succeeds, no cancel is done first.
            if (!armyReadyNotif.Schedule(m_proxy, m_game.Language))
            {
                armyReadyNotif.Cancel(m_proxy, m_game.Language);
            }
        }

        private void OnTutorialProgressChanged(string progress)
        {
            // Only the exact progress value "BattleTutorial" triggers this. It schedules the
            // initial battle notice after CustomReplayTime and a get-back reminder at twice the
            // default delay, so a default of 3600 s gives 7200 s.
            if (string.IsNullOrEmpty(progress)) return;
            if (!progress.Equals("BattleTutorial")) return;

            Notification battleNotif = Notification.CreateInitialBattleNotification(PhoenixGame.CurrentGameData.CustomReplayTime);
            if (null != battleNotif)
            {
                battleNotif.Schedule(m_proxy, m_game.Language);
            }

            Notification getBackNotf = Notification.CreateGetBackNotification(PhoenixGame.CurrentGameData.DefaultNotificationTime * 2);
            if (null != getBackNotf)
            {
                getBackNotf.Schedule(m_proxy, m_game.Language);
            }
        }
    }
}
