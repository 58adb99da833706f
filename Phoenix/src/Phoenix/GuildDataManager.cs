/*
 * Keeps the client's guild state: a cache of guild records found by ID, the player's own guild,
 * guild limits stored per level, and a list of guild tasks. AddGuild inserts or refreshes a cached
 * record. When the record's ID is the player's guild and the game is in edit mode, it also becomes
 * the current guild and the player is added to its members. The update methods change cached
 * records in place and do nothing when the guild or member is not cached. Clear empties the cache
 * but puts the current guild back into it. GetMaxMembers and GetMaxOfficers fall back to
 * configured or fixed values when no properties exist for a level.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Phoenix
{
	/// <summary>
	/// One guild member or applicant; the same type fills both the Members and PendingMembers lists
	/// of GuildData.
	/// </summary>
	public class GuildMemberData
	{
		public long PlayerID { get; set; }

		public string Name { get; set; }

		public GuildRank RankInGuild { get; set; }
		
		public uint ChestState { get; set; }

		public uint FameContrib { get; set; }

		public uint FameContribTotal { get; set; }

		public uint PvPBadges { get; set; }

		public uint XpContribution { get; set; }

		public uint XpTotalContribution { get; set; }

		public string RequestMessge { get; set; }

		public uint CastleLevel { get; set; }
	}

	public class GuildChestData
	{
		public int[] GuildFameLevels { get; set; }

		public long EndTimestamp { get; set; }
	}

	/// <summary>
	/// Limits for one guild level. The initializers are defaults that stay in place until
	/// UpdateGuildProperties overwrites them.
	/// </summary>
	public class GuildProperties
	{
		public uint MaxMembers { get; set; } = 20;

		public uint MaxOfficers { get; set; } = 3;

		public uint MaxXP { get; set; } = 1000;

		public uint GuildRank { get; set; } = 2;

		public uint ChestLevel { get; set; } = 1;

		public uint MaxCTA { get; set; } = 3;
	}
	
	public class GuildTask
	{
		public int Level { get; set; }

		public GuildTaskType TaskType { get; set; }

		public int XP { get; set; }

		public int MaxValue { get; set; }

		public int CurrentValue { get; set; }
	}

	public class GuildData
	{
		public string Name { get; set; }

		public uint MinCastle { get; set; }

		public uint MinPvpRank { get; set; }

		public uint ID { get; set; }

		public string Message { get; set; }

		public bool IsOpen { get; set; } = true;

		public int Level { get; set; }

		public ulong Banner { get; set; }

		public uint PlayerNum { get; set; }

		public uint MembersCount { get; set; }

		public bool IsPrivate { get; set; }

		public uint Fame { get; set; }

		public uint ChestState { get; set; }

		public long ChestOpenTime { get; set; }

		/// <summary>
		/// Both lists start empty and never null; the lookups below scan them front to back and
		/// return the first entry whose PlayerID matches.
		/// </summary>
		public List<GuildMemberData> Members = new List<GuildMemberData>();
		public List<GuildMemberData> PendingMembers = new List<GuildMemberData>();

		public uint XP { get; set; }

		/// <summary>
		/// The uint id is widened and compared to the long PlayerID; returns null when no applicant
		/// matches.
		/// </summary>
		public GuildMemberData FindPendingPlayerByID(uint id)
		{
			for (var i = 0; i < PendingMembers.Count; i++)
			{
				if (PendingMembers[i].PlayerID == id)
				{
					return PendingMembers[i];
				}
			}

			return null;
		}

		public GuildMemberData FindGuildPlayerByID(uint id)
		{
			for (var i = 0; i < Members.Count; i++)
			{
				if (Members[i].PlayerID == id)
				{
					return Members[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Drops the pending request of the player with that id.
		/// </summary>
		public void RemoveRequest(uint id)
		{
			for (var i = 0; i < PendingMembers.Count; i++)
			{
				if (PendingMembers[i].PlayerID == id)
				{
					// Returning right after RemoveAt keeps the loop index valid and removes only
					// the first match, so a duplicated ID would leave one entry behind.
					PendingMembers.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Removes the first member with that id; unknown ids are ignored.
		/// </summary>
		public void RemoveMember(uint id)
		{
			for (var i = 0; i < Members.Count; i++)
			{
				if (Members[i].PlayerID == id)
				{
					Members.RemoveAt(i);
					return;
				}
			}
		}
	}

	public class GuildDataManager
	{
		public uint CachedGuildPlayerApplyedTo { get; set; }

		public uint MaxGuildLevels { get; set; }

		public bool GuildChestReseted { get; set; }

		public CallToArmsManager CallToArms { get; set; }

		/// <summary>
		/// Clear swaps in a new list rather than emptying this one, so a reference taken earlier
		/// from GuildList keeps pointing at the old list.
		/// </summary>
		List<GuildData> m_cachedGuildList = new List<GuildData>();
		GuildData m_playersCurrentGuildData;
		PhoenixGame m_game;
		GuildChestData m_playersChestData;
		Dictionary<int, GuildProperties> m_guildProperties;

		List<GuildTask> m_guildTasks = new List<GuildTask>();

		public List<GuildTask> GuildTasks
		{
			get
			{
				return m_guildTasks;
			}
			private set
			{
				m_guildTasks = value;
			}
		}

		public GuildDataManager(PhoenixGame game)
		{
			m_game = game;
			m_guildProperties = new Dictionary<int, GuildProperties>();
			GuildChestReseted = false;
			CallToArms = new CallToArmsManager();
		}

		public GuildChestData CurrentChestData
		{
			get { return m_playersChestData; }
			set { m_playersChestData = value; }
		}

		public Dictionary<int, GuildProperties> GuildProperties
		{
			get { return m_guildProperties; }
			set { m_guildProperties = value; }
		}

		public GuildData CurrentGuildData
		{
			get { return m_playersCurrentGuildData; }
			set { m_playersCurrentGuildData = value; }
		}

		public List<GuildData> GuildList
		{
			get
			{
				return m_cachedGuildList;
			}
		}

		public GuildData FindCachedGuildByID(uint id)
		{
			for (var i = 0; i < m_cachedGuildList.Count; i++)
			{
				if (m_cachedGuildList[i].ID == id)
				{
					return m_cachedGuildList[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Returns GuildRank.Member both for real members and when there is no current guild or the
		/// id is not found.
		/// </summary>
		public GuildRank GetMemberRank(long id)
		{
			if (m_playersCurrentGuildData != null && m_playersCurrentGuildData.Members != null)
			{
				for (var i = 0; i < m_playersCurrentGuildData.Members.Count; i++)
				{
					if (m_playersCurrentGuildData.Members[i].PlayerID == id)
					{
						return m_playersCurrentGuildData.Members[i].RankInGuild;
					}
				}
			}

			return GuildRank.Member;
		}

		/// <summary>
		/// Checks only the Members of each cached guild, not the applicants, and returns the first
		/// guild that lists the player.
		/// </summary>
		public GuildData GetGuildDataFromPlayer(uint playerId)
		{
			for (var i = 0; i < m_cachedGuildList.Count; i++)
			{
				if (m_cachedGuildList[i].FindGuildPlayerByID(playerId) != null)
				{
					return m_cachedGuildList[i];
				}
			}

			return null;
		}

		/// <summary>
		/// CurrentGuildData must be set before this is called, since its pending list is read
		/// directly.
		/// </summary>
		public GuildMemberData GetPendingGuildMember(int playerID)
		{
			for (var i = 0; i < m_playersCurrentGuildData.PendingMembers.Count; i++)
			{
				if (m_playersCurrentGuildData.PendingMembers[i].PlayerID == playerID)
				{
					return m_playersCurrentGuildData.PendingMembers[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the first task of that type in insertion order, or null when no tasks are
		/// stored.
		/// </summary>
		public GuildTask GetTaskByType(GuildTaskType taskType)
		{
			if (m_guildTasks == null || m_guildTasks.Count == 0)
			{
				return null;
			}

			for (var i = 0; i < m_guildTasks.Count; i++)
			{
				if (m_guildTasks[i].TaskType == taskType)
				{
					return m_guildTasks[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Always appends a new task and never replaces one of the same type, so GetTaskByType
		/// keeps returning the task that was added first.
		/// </summary>
		public void UpdateGuildTask(int level, int type, int currentValue, int targetValue, int xp)
		{
			var gt = new GuildTask();
			gt.Level = level;
			gt.TaskType = (GuildTaskType)type;
			gt.CurrentValue = currentValue;
			gt.MaxValue = targetValue;
			gt.XP = xp;

			m_guildTasks.Add(gt);
		}

		/// <summary>
		/// Works as an upsert by ID: an existing cached record is updated in place, otherwise a new
		/// one is appended before its fields are set.
		/// </summary>
		public GuildData AddGuild(uint id, string name, uint castleLvl, uint pvpRank, string message, ulong banner, bool isPrivate, uint members, uint fame, uint chestState, long chestTime, bool isOpen, int level, uint xp = 0)
		{
			GuildData gd = FindCachedGuildByID(id);
			if (gd == null)
			{
				gd = new GuildData();
				m_cachedGuildList.Add(gd);
			}

			gd.Name = name;
			gd.MinCastle = castleLvl;
			gd.MinPvpRank = pvpRank;
			gd.ID = id;
			gd.Message = message;
			gd.MembersCount = members;
			gd.IsPrivate = isPrivate;
			gd.Banner = banner;
			gd.Fame = fame;
			gd.ChestState = chestState;
			gd.ChestOpenTime = chestTime;
			gd.IsOpen = isOpen;
			gd.Level = level;
			gd.XP = xp;
            
			// The player is checked against the member list only in edit mode. The entry that gets
			// added sets no RankInGuild, so it holds the enum's default value.
			if (m_game.Player.GuildID == id && m_game.GlobalGameState == PhoenixGame.GameState.EditMode)
			{
				m_playersCurrentGuildData = gd;

				// When the player's ServerID is already listed, nothing is added, so repeated
				// AddGuild calls for the player's guild do not duplicate them.
				if (gd.Members.Count == 0 || gd.FindGuildPlayerByID(m_game.Player.ServerID) == null)
				{
					gd.Members.Add(new GuildMemberData { Name = m_game.Player.Name, CastleLevel = (uint)m_game.Player.GetTownHallLevel(), PlayerID = m_game.Player.ServerID});
				}
			}

			for (var i = 0; i < m_cachedGuildList.Count; i++)
			{
				if (m_cachedGuildList[i].ID == id)
				{
					m_cachedGuildList[i] = gd;
					return gd;
				}
			}

			return gd;
		}

		/// <summary>
		/// Unknown guild IDs are ignored silently.
		/// </summary>
		public void UpdateGuildFame(uint guildID, uint fame)
		{
			GuildData gd = FindCachedGuildByID(guildID);
			if (gd == null)
			{
				return;
			}

			gd.Fame = fame;
		}

		/// <summary>
		/// Writes FameContrib, not FameContribTotal; nothing happens when either the guild or the
		/// member is not cached.
		/// </summary>
		public void UpdateGuildPlayerFame(uint guildID, uint player, uint fame)
		{
			GuildData gd = FindCachedGuildByID(guildID);
			if (gd == null)
			{
				return;
			}

			GuildMemberData gmd = gd.FindGuildPlayerByID(player);
			if (gmd == null)
			{
				return;
			}

			gmd.FameContrib = fame;
		}

		/// <summary>
		/// Creates the entry the first time a level is seen. Members, officers and CTA are always
		/// overwritten, but MaxXP and ChestLevel change only when positive. For example, a new
		/// level sent with maxXP 0 keeps MaxXP at the 1000 default.
		/// </summary>
		public void UpdateGuildProperties(int level, uint maxMembers, uint maxOfficers, uint maxXP, uint chestLevel, uint maxCTA)
		{
			GuildProperties gp = null;
			if (m_guildProperties.ContainsKey(level) == false)
			{
				m_guildProperties.Add(level, new GuildProperties());
			}

			gp = m_guildProperties[level];
			gp.MaxMembers = maxMembers;
			gp.MaxOfficers = maxOfficers;
			gp.MaxCTA = maxCTA;

			if (maxXP > 0)
			{
				gp.MaxXP = maxXP;
			}

			if (chestLevel > 0)
			{
				gp.ChestLevel = chestLevel;
			}
		}

		public void Clear()
		{
			// The current guild is dropped only once the player has left it; the player's own guild
			// stays in the emptied list.
			if (m_game.Player.GuildID == 0)
			{
				CurrentGuildData = null;
			}
			m_cachedGuildList = new List<GuildData>();
			CachedGuildPlayerApplyedTo = 0;

			if (m_playersCurrentGuildData != null)
			{
				// Putting the current guild back keeps FindCachedGuildByID and
				// GetGuildDataFromPlayer able to find it after a clear.
				m_cachedGuildList.Add(m_playersCurrentGuildData);
			}
		}

		/// <summary>
		/// Returns null for levels that UpdateGuildProperties has never supplied.
		/// </summary>
		public GuildProperties GetGuildProperties(int level)
		{
			if (m_guildProperties.ContainsKey(level))
			{
				return m_guildProperties[level];
			}

			return null;
		}

		public uint GetMaxMembers(int level)
		{
			if (m_guildProperties.ContainsKey(level))
			{
				return m_guildProperties[level].MaxMembers;
			}

			// The fallback index is level minus one, clamped into the configured list. For
			// example, level 1 reads index 0, level 0 or below also reads index 0, and a level
			// past the end reads the last entry.
			level = Mathf.Clamp(level - 1, 0, PhoenixGame.CurrentGameData.GuildMembersMax.Count - 1);
			return (uint)PhoenixGame.CurrentGameData.GuildMembersMax[level];
		}

		public uint GetMaxOfficers(int level)
		{
			if (m_guildProperties.ContainsKey(level))
			{
				return m_guildProperties[level].MaxOfficers;
			}

			// This fixed fallback equals the MaxOfficers default in GuildProperties.
			return 3;
		}
	}
}
