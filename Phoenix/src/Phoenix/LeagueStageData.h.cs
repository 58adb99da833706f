/*
 * League stage asset record holding the points a stage adds to its league's total, plus reward key
 * counts and two reward icon asset paths, all shown in the inspector.
 */
using UnityEngine;

using DalviVan;

namespace Phoenix
{
	/// <summary>
	/// Class represents league stage asset data.
	/// </summary>
	public class LeagueStageData : ObjectDataBase
	{
		/// <summary>
		/// Zero means no stage, the same value LeagueData treats as an empty stage slot.
		/// </summary>
		public const int NullStageID = 0;

		[ShowPropertyInInspector (Category = "Points")]
		public int StagePoints { get; set; }

		[ShowPropertyInInspector(Category = "Rewards")]
		public int SilverKey { get; set; }

		[ShowPropertyInInspector(Category = "Rewards")]
		public int GoldKey { get; set; }

		[ShowPropertyInInspector(Category = "Rewards")]
		public AssetPath<GameObject> RewardIconPath { get; set; }

		[ShowPropertyInInspector(Category = "Rewards")]
		public AssetPath<GameObject> SecondRewardIconPath { get; set; }
	}
}
