/*
 * League asset record that holds stage IDs and totals their points. Stage1 to Stage3 are inspector
 * views onto the first three slots of the Stages list, and only that list is written to JSON.
 * Point totals look up each nonzero stage ID in PhoenixGame.LeagueStageDataManager.
 */
namespace Phoenix
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Class represents league asset data.
	/// </summary>
	public class LeagueData : DalviVan.ObjectDataBase
	{
		/// <summary>
		/// Zero marks an empty stage slot, and GetPoints also returns it as the zero-point result.
		/// </summary>
		public const int NullLeagueID = 0;
		[DalviVan.ShowPropertyInInspector(Category = "League")]
		public string TitleId { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "League")]
		public int Order { get; set; }

		[Newtonsoft.Json.JsonIgnore]
		[DalviVan.ShowPropertyInInspector(Category = "Stages", DataProviderType = typeof(LeagueStageDataProvider))]
		public int Stage1
		{
			get { return m_stages [0]; }
			set { m_stages [0] = value; }
		}

		[Newtonsoft.Json.JsonIgnore]
		[DalviVan.ShowPropertyInInspector(Category = "Stages", DataProviderType = typeof(LeagueStageDataProvider))]
		public int Stage2
		{
			get { return m_stages [1]; }
			set { m_stages [1] = value; }
		}

		[Newtonsoft.Json.JsonIgnore]
		[DalviVan.ShowPropertyInInspector(Category = "Stages", DataProviderType = typeof(LeagueStageDataProvider))]
		public int Stage3
		{
			get { return m_stages [2]; }
			set { m_stages [2] = value; }
		}

		/// <summary>
		/// Replace makes Json.NET assign a new list instead of adding to the default three zeros,
		/// which would otherwise leave six entries.
		/// </summary>
		[Newtonsoft.Json.JsonProperty (ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
		public List<int> Stages
		{
			get { return m_stages; }
			set { m_stages = value; }
		}

		List<int> m_stages = new List<int>(new int[3]);

	
		#region public interface
		public LeagueData()
		{
		}

		/// <summary>
		/// Gets total points for completing leagues stages.
		/// </summary>
		public int GetTotalPoints()
		{
			// Example: stages [4, 0, 7], where stage 4 gives 10 points and stage 7 gives 25,
			// yields 35; an ID with no stage record adds 0.
			int points = 0;
			for (int i = 0; i < m_stages.Count; ++i)
			{
				if (m_stages[i] != NullLeagueID)
				{
					points += GetPoints(m_stages[i]);
				}
			}
			return points;
		}

		/// <summary>
		/// Gets count of valid stage Ids.
		/// </summary>
		public int GetStageCount()
		{
			int validStagesCount = 0;
			for (int i = 0; i < m_stages.Count; ++i)
			{
				// Counts nonzero IDs even when no stage record exists for them.
				if (m_stages[i] != NullLeagueID)
				{
					++validStagesCount;
				}
			}
			return validStagesCount;
		}
		#endregion

		#region private
		int GetPoints(int stageId)
		{
			if (stageId == NullLeagueID)
			{
				return NullLeagueID;
			}

			LeagueStageData stageData = PhoenixGame.LeagueStageDataManager.FindDataByID(stageId);
			if (stageData == null)
			{
				return NullLeagueID;
			}

			return stageData.StagePoints;
		}
		#endregion
	}
}
