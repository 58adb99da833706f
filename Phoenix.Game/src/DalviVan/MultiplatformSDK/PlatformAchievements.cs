/*
 * A static front for achievement calls: every public method first checks that game services are
 * available, logging and doing nothing otherwise, then forwards to one platform implementation
 * chosen once by the static constructor.
 */
namespace DalviVan.MultiplatformSDK
{
	public static class PlatformAchievements
	{
		internal interface IPlatformAchievements
		{
			void UnlockAchievement(string id);
			void IncrementAchievement(string id, int incrementValue);
			void SetAchievement(string id, int value);
			void ShowAchievements();
		}

		private static IPlatformAchievements m_platformAchievements;

		static PlatformAchievements()
		{
			// The same Android communicator serves every platform, and it is bound before any
			// public method can run.
			m_platformAchievements = AndroidSDKCommunicator.Instance;
		}

		public static void UnlockAchievement(IAchievementData achievement)
		{
			if (!IsAvailable())
				return;

			m_platformAchievements.UnlockAchievement(achievement.GetPlatformId());
		}

		public static void ShowAchievements()
		{
			if (!IsAvailable())
				return;

			m_platformAchievements.ShowAchievements();
		}

		/// <summary>
		/// Returns false and logs when game services are down.
		/// </summary>
		private static bool IsAvailable()
		{
			if (!PlatformConnector.GameServicesAvailable)
			{
				DalviVanLog.Log(string.Concat("Called unavailable module ", typeof(PlatformAchievements).Name));
				return false;
			}

			return true;
		}
	}
}
