/*
 * Routes game leaderboard calls to a platform backend bound in the static constructor.
 * InitializeLeaderboard must first supply a map from game IDs to platform entries. Each call then
 * translates its game ID through that map before forwarding it; calls made while unavailable or
 * uninitialized are logged and dropped, and unmapped IDs are dropped silently.
 */
using System.Collections.Generic;

namespace DalviVan.MultiplatformSDK
{
	public static class PlatformLeaderboard
	{
		internal interface IPlatformLeaderboard
		{
			void SetLeaderboardValue(string id, long value);
			void ShowLeaderboard(string id);
		}

		private static IPlatformLeaderboard m_platformLeaderboard;
		private static Dictionary<string, MulitPlatformLeaderboard> m_leaderboardDictionary;

		static PlatformLeaderboard()
		{
			m_platformLeaderboard = AndroidSDKCommunicator.Instance;
		}

		public static void InitializeLeaderboard(Dictionary<string, MulitPlatformLeaderboard> leaderboardDictionary)
		{
			// Keeps the caller's dictionary by reference, so later edits to it change which IDs
			// resolve.
			m_leaderboardDictionary = leaderboardDictionary;
		}

		public static void SetLeaderboardValue(string gameLeaderboardID, long incrementValue)
		{
			if (!IsAvailable())
				return;

			if (!m_leaderboardDictionary.ContainsKey(gameLeaderboardID))
				return;

			m_platformLeaderboard.SetLeaderboardValue(
				m_leaderboardDictionary[gameLeaderboardID].GetPlatformId(),
				incrementValue);
		}

		public static void ShowLeaderboard(string gameLeaderboardID)
		{
			if (!IsAvailable())
				return;

			if (!m_leaderboardDictionary.ContainsKey(gameLeaderboardID))
				return;

			m_platformLeaderboard.ShowLeaderboard(m_leaderboardDictionary[gameLeaderboardID].GetPlatformId());
		}

		private static bool IsAvailable()
		{
			// The services check runs first, so an uninitialized module with unavailable services
			// logs only the unavailable message.
			if (!PlatformConnector.GameServicesAvailable)
				DalviVanLog.Log(string.Concat("Called unavailable module ", typeof(PlatformLeaderboard).Name));
			else if (m_leaderboardDictionary == null)
				DalviVanLog.Log(string.Concat("Called uninitialzed module ", typeof(PlatformLeaderboard).Name));
			else return true;

			return false;
		}
	}
}
