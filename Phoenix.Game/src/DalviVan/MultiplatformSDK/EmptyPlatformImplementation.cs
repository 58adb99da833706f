/*
 * Implements every platform service interface with a single object whose platform is None. Most
 * calls do nothing, and the ones that take callbacks invoke them at once with a fixed outcome.
 * Alerts report button 0 as pressed, sign-in and auth-token requests report failure with null
 * strings, and the notification token arrives as null. Payments report that billing and product
 * data are ready but refuse every purchase. The constructor is private, so the shared lazily
 * created instance is the only way to obtain one.
 */
namespace DalviVan.MultiplatformSDK
{
    using System;
    using static NativeAlert;
    using UnityEngine;
    using static RemoteNotifications;
    using static LocalNotificationsProxy;
    using static PlatformConnector;
    using static PlatformAchievements;
    using static PlatformLeaderboard;

    public class EmptyPlatformImplementation : IPlatformNativeAlert, IPlatformLocalNotifications, IPlatformRemoteNotifications, IPlatformConnector, IPlatformAchievements, IPlatformLeaderboard, Payments.IPlatformPayments
    {
        private static EmptyPlatformImplementation m_instance;
        /// <summary>
        /// Created on first access; the class has no instance fields, so it carries no state
        /// between calls.
        /// </summary>
        internal static EmptyPlatformImplementation Instance
        {
            get
            {
                if (null == m_instance)
                    m_instance = new EmptyPlatformImplementation();
                return m_instance;
            }
        }
        public ServicePlatform Platform { get { return ServicePlatform.None; } }

        private EmptyPlatformImplementation()
        {

        }

        #region IPlatformNativeAlert implementation
        public bool ShowAlert(string title, string message, string[] buttonTitles, Action<int> buttonPressedAction)
        {
            // Invokes the callback during the call, as if the first button (index 0) were pressed,
            // even when buttonTitles is empty; a null callback throws.
            buttonPressedAction(0);
            return true;
        }

        public bool CanShowAlert()
        {
            return true;
        }
        #endregion

        #region IPlatformLocalNotifications implementation
        /// <summary>
        /// Reachable only through an IPlatformLocalNotifications reference; the public Initialize
        /// further down serves payments.
        /// </summary>
        void IPlatformLocalNotifications.Initialize(ILocalNotificationsConfig config)
        {
        }

        public void ScheduleNotification(string message, string id, long secondsInterval)
        {
        }

        public void CancelNotification(string id)
        {
        }
        #endregion

        #region IPlatformRemoteNotifications implementation
        void IPlatformRemoteNotifications.Initialize(IRemoteNotificationsConfig config)
        {
        }

        public void GetNotificationToken(Action<NotificationToken> tokenReceived)
        {
			// The callback receives a null token during the call, so callers must handle null here
			// rather than wait for a later token.
			tokenReceived.Invoke(null);
        }

        public string GetStoredRawToken()
        {
            return null;
        }
        #endregion

        #region IPlatformConnector implementation
        public void ConnectToPlatform(PlatformConnectorConfig config, Action<bool, string, string> statusAction)
        {
			// Reports failure at once with both strings null, so connecting never succeeds on this
			// platform.
			statusAction.Invoke(false, null, null);
        }

        public void DisconnectFromPlatform()
        {
        }

        public void GetAuthToken(Action<bool, string> statusAction)
        {
            statusAction.Invoke(false, null);
        }
        #endregion

        #region IPlatformAchievements implementation
        public void UnlockAchievement(string achiv)
        {
        }

        public void IncrementAchievement(string achiv, int incrementValue)
        {
        }

        public void SetAchievement(string achiv, int incrementValue)
        {
        }

        public void ShowAchievements()
        {
        }
        #endregion

        #region IPlatformLeaderboard implementation
        public void SetLeaderboardValue(string id, long value)
        {
        }

        public void ShowLeaderboard(string id)
        {
        }
        #endregion

        #region IPlatformPayments implemenatation
        public void Initialize(Payments.IPaymentsConfig config)
        {
            // Reports billing as initialized through Payments' static handler during this call,
            // rather than later.
            Payments.OnBillingInitialized(true);
        }

        public void RequestProductsData()
        {
            Payments.OnProductsDataReceived(true);
        }

        public bool BuyItem(GameProduct product)
        {
            // Returns false for every product and raises no Payments callback.
            return false;
        }
        public void ConsumeTransaction(Transaction transaction)
        {
        }
        #endregion
    }
}
