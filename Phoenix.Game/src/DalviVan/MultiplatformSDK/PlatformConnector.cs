using System;

namespace DalviVan.MultiplatformSDK
{
	/// <summary>
	/// Sign-in to the platform's game services. The state kept here (Connected, Id, ...) is what the
	/// last ConnectToPlatform reported, until DisconnectFromPlatform.
	/// </summary>
	public static class PlatformConnector
	{
		// unknown counts as 0, google as 1, apple as 2 (the settings icons rely on it)
		public enum ServicePlatform
		{
			None = 0,
			Google = 1,
			Apple = 2,
			Facebook
		}

		public class PlatformConnectorConfig
		{
			public bool GameServices { get; set; }
			public string FacebookAppId { get; set; }
		}

		internal interface IPlatformConnector
		{
			ServicePlatform Platform { get; }
			void ConnectToPlatform(PlatformConnectorConfig config, Action<bool, string, string> statusAction);
			void DisconnectFromPlatform();
			void GetAuthToken(Action<bool, string> statusAction);
		}

		private static IPlatformConnector m_platformConnector;

		public static bool Connected { get; private set; }
		public static bool GameServicesAvailable { get; private set; }
		public static string Id { get; private set; }
		public static string Locale { get; set; }
		public static string FullName { get; set; }
		public static string Email { get; set; }

		public static ServicePlatform Platform
		{
			get { return m_platformConnector.Platform; }
		}

		static PlatformConnector()
		{
			m_platformConnector = AndroidSDKCommunicator.Instance;
		}

		/// <summary>
		/// statusAction gets (success, platform id, error message) once the platform has answered.
		/// </summary>
		public static void ConnectToPlatform(PlatformConnectorConfig config, Action<bool, string, string> statusAction)
		{
			m_platformConnector.ConnectToPlatform(config, (success, platformId, errorMessage) =>
			{
				Connected = success;
				GameServicesAvailable = success && config.GameServices;
				Id = success ? platformId : null;
				statusAction(success, platformId, errorMessage);
			});
		}

		public static void DisconnectFromPlatform()
		{
			m_platformConnector.DisconnectFromPlatform();
			Connected = false;
			GameServicesAvailable = false;
			Id = null;
		}
	}
}
