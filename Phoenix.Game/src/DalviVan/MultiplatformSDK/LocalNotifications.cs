/*
 * Holds one LocalNotificationsProxy, created by the first Initialize with the Android communicator
 * and the logger; later Initialize calls are logged and ignored, and Proxy logs a message and
 * returns null before Initialize.
 */
using UnityEngine;

namespace DalviVan.MultiplatformSDK {
	public static class LocalNotifications {
		static LocalNotificationsProxy m_proxy = null;
		public static LocalNotificationsProxy Proxy {
			get {
				if (m_proxy == null) {
					DalviVanLog.Log("Attempting to call uninitialized module LocalNotifications");
				}
				return m_proxy;
			}
		}

		public static void Initialize(LocalNotificationsProxy.ILocalNotificationsConfig config) {
			if (m_proxy != null) {
				DalviVanLog.Log("Notifications module already initialized");
				return;
			}
			m_proxy = new LocalNotificationsProxy(AndroidSDKCommunicator.Instance, DalviVanLog.Log);
			m_proxy.Initialize(config);
		}
	}
}
