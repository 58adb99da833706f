using UnityEngine;

namespace DalviVan.MultiplatformSDK
{
	/// <summary>
	/// A game leaderboard's ids on the platforms.
	/// </summary>
	public class MulitPlatformLeaderboard
	{
		public string GoogleId { get; set; }

		/// <summary>
		/// Only Android has a mapped id; every other platform gets null, like achievements.
		/// </summary>
		public string GetPlatformId()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return GoogleId;
				default:
					return null;
			}
		}
	}
}
