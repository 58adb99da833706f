/*
 * Holds league state and leaderboard lists on the client: entries for the current and previous
 * league, plus global player and guild rankings. The Add methods fill these lists in the order
 * they are called, and ClearData empties all four together. UpdateLeagueStatus works out the
 * status from the start timestamp, the season duration and the current Unix time. GetTargetTime
 * and IsLeagueInProgress only read that stored status, so UpdateLeagueStatus has to run first for
 * them to match the current time. Four fetch timers limit refreshes, using Unity's Time.time and a
 * configured minimum refresh interval.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Phoenix
{
	/// <summary>
	/// One row of a league table; Current is true for rows added through AddCurrentLeagueEntry and
	/// false for rows added through AddPreviousLeagueEntry.
	/// </summary>
	public class LeagueEntryData
	{
		public long PlayerId { get; set; }

		public string Name { get; set; }

		public uint LeaguePoints { get; set; }

		public uint Victories { get; set; }

		public uint Rank { get; set; }

		public bool Current { get; set; }
	}

	public class GlobalPlayerEntryData
	{
		public long PlayerId { get; set; }

		public string Name { get; set; }

		public uint Badges { get; set; }

		public string GuildName { get; set; }

		public uint Rank { get; set; }

		public uint LeagueTypeId { get; set; }
	}

	public class GlobalGuildEntryData
	{
		public long GuildId { get; set; }

		public string GuildName { get; set; }

		public uint GuildFame { get; set; }

		public ulong Banner { get; set; }

		public uint MembersCount { get; set; }

		public uint Rank { get; set; }
	}

	public class LeaguesManager
	{
		List<LeagueEntryData> m_currentLeagueData = new List<LeagueEntryData>();

		List<LeagueEntryData> m_previousLeagueData = new List<LeagueEntryData>();

		List<GlobalPlayerEntryData> m_globalPlayerRankingData = new List<GlobalPlayerEntryData>();

		List<GlobalGuildEntryData> m_globalGuildRankingData = new List<GlobalGuildEntryData>();

		public int CurrentLeague { get; set; }

		public uint CurrentLeagueId { get; set; }

		public int PreviousLeague { get; set; }

		public int PreviousLeagueId { get; set; }

		public long LeagueStartTimestamp { get; set; }

		public int CurrentSeason { get; set; }

		public List<LeagueEntryData> CurrentLeagueData
		{
			get { return m_currentLeagueData; }
		}

		public List<LeagueEntryData> PreviousLeagueData
		{
			get { return m_previousLeagueData; }
		}

		public List<GlobalPlayerEntryData> GlobalPlayerRankingData
		{
			get { return m_globalPlayerRankingData; }
		}

		public List<GlobalGuildEntryData> GlobalGuildRankingData
		{
			get { return m_globalGuildRankingData; }
		}

		/// <summary>
		/// SeasonDuration and SeasonCooldown are added directly to Unix timestamps, so they are
		/// counted in the same unit.
		/// </summary>
		public long SeasonDuration { get; set; }

		public long SeasonCooldown { get; set; }
		public int LeagueSize { get; set; }
		public float TopRatio { get; set; }
		public float BottomRatio { get; set; }


		public LeagueStatus LeagueStatus { get; private set; }

		/// <summary>
		/// The start timestamp is set to the current time right after being zeroed, yet the status
		/// stays NotInLeague until UpdateLeagueStatus runs.
		/// </summary>
		public LeaguesManager()
		{
			CurrentLeague = 0;
			CurrentLeagueId = 0;
			LeagueStartTimestamp = 0;
			LeagueStatus = LeagueStatus.NotInLeague;

			LeagueStartTimestamp = DalviVan.RealTime.UnixTimestamp;
			SeasonDuration = 561600;
		}

		/// <summary>
		/// A season counts as started strictly after its start and up to and including start plus
		/// duration. For example, with start 1000 and duration 500, a time of 1000 gives Cooldown,
		/// 1200 and 1500 give Started, and 1501 gives Cooldown. A start in the future also gives
		/// Cooldown.
		/// </summary>
		public void UpdateLeagueStatus()
		{
			if (LeagueStartTimestamp == 0)
			{
				LeagueStatus = LeagueStatus.NotInLeague;
			}
			else if (LeagueStartTimestamp < DalviVan.RealTime.UnixTimestamp && LeagueStartTimestamp + SeasonDuration >= DalviVan.RealTime.UnixTimestamp)
			{
				LeagueStatus = LeagueStatus.Started;
			}
			else
			{
				LeagueStatus = LeagueStatus.Cooldown;
			}
		}

		/// <summary>
		/// In cooldown with a future start, it counts down to the start. In cooldown after a
		/// season, it returns the end of the season plus the cooldown. In every other status,
		/// including NotInLeague, it returns the end of the season.
		/// </summary>
		public long GetTargetTime()
		{
			var isInCooldown = LeagueStatus == LeagueStatus.Cooldown;

			var result = 0L;
			if (isInCooldown)
			{
				if (LeagueStartTimestamp > DalviVan.RealTime.UnixTimestamp)
				{
					result = LeagueStartTimestamp;
				}
				else
				{
					result = LeagueStartTimestamp + SeasonDuration + SeasonCooldown;
				}
			}
			else
			{
				result = LeagueStartTimestamp + SeasonDuration;
			}

			return result;
		}

		public bool IsLeagueInProgress()
		{
			return LeagueStatus == LeagueStatus.Started;
		}

		/// <summary>
		/// Empties the lists in place, so references handed out by the list properties stay valid.
		/// </summary>
		public void ClearData()
		{
			m_currentLeagueData.Clear();
			m_previousLeagueData.Clear();
			m_globalGuildRankingData.Clear();
			m_globalPlayerRankingData.Clear();
		}

		/// <summary>
		/// Returns an empty string when the league type is unknown or its data has ID 0; otherwise
		/// it returns the localized title.
		/// </summary>
		public string GetLeagueName(int leagueTypeId)
		{
			var ld = PhoenixGame.LeaguesDataManager.FindDataByID(leagueTypeId);
			if (ld != null && ld.ID != 0)
			{
				return LocalizationKit.Loc._(ld.TitleId);
			}

			return "";
		}

		/// <summary>
		/// Rows are appended as given, with no sorting and no check for duplicate players.
		/// </summary>
		public void AddCurrentLeagueEntry(long id, string name, uint points, uint victories, uint rank)
		{
			var data = new LeagueEntryData
			{
				PlayerId = id,
				Name = name,
				LeaguePoints = points,
				Victories = victories,
				Rank = rank,
				Current = true
			};

			m_currentLeagueData.Add(data);
		}

		public void AddPreviousLeagueEntry(long id, string name, uint points, uint victories, uint rank)
		{
			var data = new LeagueEntryData
			{
				PlayerId = id,
				Name = name,
				LeaguePoints = points,
				Victories = victories,
				Rank = rank,
				Current = false
			};

			m_previousLeagueData.Add(data);
		}

		public void AddGlobalPlayerLeagueEntry(long id, string name, uint badges, string guildName, uint leagueType, uint rank)
		{
			var data = new GlobalPlayerEntryData
			{
				PlayerId = id,
				Name = name,
				Badges = badges,
				GuildName = guildName,
				LeagueTypeId = leagueType,
				Rank = rank
			};

			m_globalPlayerRankingData.Add(data);
		}

		public void AddGlobalGuildEntry(long id, string name, uint fame, ulong banner, uint members, uint rank)
		{
			var data = new GlobalGuildEntryData
			{
				GuildId = id,
				GuildName = name,
				GuildFame = fame,
				Banner = banner,
				MembersCount = members,
				Rank = rank
			};

			m_globalGuildRankingData.Add(data);
		}

		#region Update Fetch Timers

		/// <summary>
		/// The timers start at 0, so each Should method returns true once Time.time is above zero
		/// and before any Update call.
		/// </summary>
		float m_currentLeagueFetchTime;
		float m_previousLeagueFetchTime;
		float m_globalPlayerFetchTime;
		float m_globalGuildFetchTime;

		/// <summary>
		/// Each Update method sets the earliest time the next fetch is allowed; its matching Should
		/// method turns true only when that time has been passed.
		/// </summary>
		public void UpdateCurrentLeagueFetchTime()
		{
			m_currentLeagueFetchTime = Time.time + PhoenixGame.CurrentGameData.LeagueMinRefreshTime;
		}

		public bool ShouldFetchCurrent()
		{
			return Time.time > m_currentLeagueFetchTime;
		}

		public void UpdatePreviousLeagueFetchTime()
		{
			m_previousLeagueFetchTime = Time.time + PhoenixGame.CurrentGameData.LeagueMinRefreshTime;
		}

		public bool ShouldFetchPrevious()
		{
			return Time.time > m_previousLeagueFetchTime;
		}

		public void UpdateGlobalPlayerFetchTime()
		{
			m_globalPlayerFetchTime = Time.time + PhoenixGame.CurrentGameData.LeagueMinRefreshTime;
		}

		public bool ShouldFetchGlobalPlayer()
		{
			return Time.time > m_globalPlayerFetchTime;
		}

		public void UpdateGlobalGuildsFetchTime()
		{
			m_globalGuildFetchTime = Time.time + PhoenixGame.CurrentGameData.LeagueMinRefreshTime;
		}

		public bool ShouldFetchGlobalGuild()
		{
			return Time.time > m_globalGuildFetchTime;
		}

		#endregion
	}
}
