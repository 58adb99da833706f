/*
 * Forwards push-notification setup to a platform backend chosen once by the static constructor;
 * Initialize passes the config through unchanged.
 */
using System;
using UnityEngine;

namespace DalviVan.MultiplatformSDK
{
	/// <summary>
	/// Push notifications; the platform registers the device with the sender given in the config.
	/// </summary>
	public static class RemoteNotifications
	{
		public interface IRemoteNotificationsConfig
		{
			string GCMSender { get; }
			MonoBehaviour OwnerBehaviour { get; }
		}

		internal interface IPlatformRemoteNotifications
		{
			void Initialize(IRemoteNotificationsConfig config);
			/// <summary>
			/// The token is handed to the callback instead of returned, so it can arrive after the
			/// call has returned.
			/// </summary>
			void GetNotificationToken(Action<NotificationToken> tokenReceived);
			string GetStoredRawToken();
		}

		private static IPlatformRemoteNotifications m_platformRemoteNotifications;

		static RemoteNotifications()
		{
			// The runtime runs this once, before the class is first used, so the backend is set
			// before Initialize forwards to it.
			m_platformRemoteNotifications = AndroidSDKCommunicator.Instance;
		}

		public static void Initialize(IRemoteNotificationsConfig config)
		{
			m_platformRemoteNotifications.Initialize(config);
		}
	}
}
