using System.Collections.Generic;
using DalviVan;
using DalviVan.Proto;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
	/// <summary>
	/// The backing fields of the other pieces, the list settings that the PhoenixLibSerializer reads
	/// beside them, and the lookups built on them.
	/// </summary>
	public partial class PhoenixGameData
	{
		#region Secured backing fields

		/// <summary>
		/// Every secured field starts at 0 until data is loaded; the properties in the other pieces
		/// return them as plain int or float and replace them on assignment through the types'
		/// implicit conversions.
		/// </summary>
		private SecureInt ___secured_ServerPort = new SecureInt(0);
		private SecureInt ___secured_MapSizeX = new SecureInt(0);
		private SecureInt ___secured_MapSizeY = new SecureInt(0);
		private SecureFloat ___secured_CellSize = new SecureFloat(0);
		private SecureInt ___secured_PvpGatchaMachine = new SecureInt(0);
		private SecureInt ___secured_PvPDefenderLostProtectionTime = new SecureInt(0);
		private SecureFloat ___secured_TroopsRegainingElixirPvPLost = new SecureFloat(0);
		private SecureFloat ___secured_TroopsRegainingElixirPvPWon1Star = new SecureFloat(0);
		private SecureFloat ___secured_TroopsRegainingElixirPvPWon2Star = new SecureFloat(0);
		private SecureFloat ___secured_TroopsRegainingElixirPvPWon3Star = new SecureFloat(0);
		private SecureInt ___secured_TroopsRegainingPvPLost = new SecureInt(0);
		private SecureInt ___secured_TroopsRegainingPvPWon1Star = new SecureInt(0);
		private SecureInt ___secured_TroopsRegainingPvPWon2Star = new SecureInt(0);
		private SecureInt ___secured_TroopsRegainingPvPWon3Star = new SecureInt(0);
		private SecureFloat ___secured_TroopsRegainingPvPMaxToRegain = new SecureFloat(0);
		private SecureFloat ___secured_PvPAttackerMultiplierBonus = new SecureFloat(0);
		private SecureInt ___secured_StageToUnlockLeagues = new SecureInt(0);
		private SecureFloat ___secured_LeagueMinRefreshTime = new SecureFloat(0);
		private SecureInt ___secured_BaseLeaguePoints = new SecureInt(0);
		private SecureInt ___secured_BucketDifferencePoints = new SecureInt(0);
		private SecureInt ___secured_CastleLevelDifferencePoints = new SecureInt(0);
		private SecureInt ___secured_MinDefenderLeaguePointsToGain = new SecureInt(0);
		private SecureInt ___secured_LeaguesSeasonLength = new SecureInt(0);
		private SecureInt ___secured_LeaguesSeasonCooldown = new SecureInt(0);
		private SecureInt ___secured_LeaguesMinActivityInDays = new SecureInt(0);
		private SecureInt ___secured_AmountOfRunesFromChestPrize = new SecureInt(0);
		private SecureInt ___secured_TaskToUnlockPVP = new SecureInt(0);
		private SecureInt ___secured_MissionToUnlockAdventure = new SecureInt(0);
		private SecureInt ___secured_MissionToUnlockRuneLab = new SecureInt(0);
		private SecureInt ___secured_LastMissionFromChapter1 = new SecureInt(0);
		private SecureFloat ___secured_PlayerProgressPowerMultiplier = new SecureFloat(0);
		private SecureInt ___secured_Star1Percents = new SecureInt(0);
		private SecureInt ___secured_Star2Percents = new SecureInt(0);
		private SecureInt ___secured_Star3Percents = new SecureInt(0);
		private SecureInt ___secured_BattleLength = new SecureInt(0);
		private SecureInt ___secured_MaxScores = new SecureInt(0);
		private SecureFloat ___secured_IsAttackedClearDelay = new SecureFloat(0);
		private SecureInt ___secured_DelayAfterBattle = new SecureInt(0);
		private SecureInt ___secured_MaximumUnitsSlots = new SecureInt(0);
		private SecureInt ___secured_MaximumSpellSlots = new SecureInt(0);
		private SecureFloat ___secured_FreeSquadsLoosingRatio = new SecureFloat(0);
		private SecureInt ___secured_TerritoryMapMinBorder = new SecureInt(0);
		private SecureFloat ___secured_TerritoryBorderVelocity = new SecureFloat(0);
		private SecureFloat ___secured_ManaRegenerationRate = new SecureFloat(0);
		private SecureFloat ___secured_ManaMinValue = new SecureFloat(0);
		private SecureFloat ___secured_ManaMaxValue = new SecureFloat(0);
		private SecureFloat ___secured_ManaStartValue = new SecureFloat(0);
		private SecureFloat ___secured_AttackerWinScoreMultiplier = new SecureFloat(0);
		private SecureFloat ___secured_DefenderWinScoreMultiplier = new SecureFloat(0);
		private SecureInt ___secured_RestrictedEnemyAreaWidth = new SecureInt(0);
		private SecureInt ___secured_RestrictedEnemyAreaHeight = new SecureInt(0);
		private SecureInt ___secured_MaxMissionsForMissionIndicator = new SecureInt(0);
		private SecureInt ___secured_MaxWorkerCount = new SecureInt(0);
		private SecureInt ___secured_WorkerPrice = new SecureInt(0);
		private SecureFloat ___secured_RefillLootContainerPercentage = new SecureFloat(0);
		private SecureFloat ___secured_MaxWaitTimeForTutorialSkip = new SecureFloat(0);
		private SecureInt ___secured_MaxMailItemsToFetch = new SecureInt(0);
		private SecureInt ___secured_LootRefreshCount = new SecureInt(0);
		private SecureInt ___secured_WorkerUnit = new SecureInt(0);
		private SecureInt ___secured_ShockShaman = new SecureInt(0);
		private SecureInt ___secured_Healer = new SecureInt(0);
		private SecureInt ___secured_SummonersCampPriceCooldown = new SecureInt(0);
		private SecureInt ___secured_SummonersCampMaxUnits = new SecureInt(0);
		private SecureFloat ___secured_WarmUpDuration = new SecureFloat(0);
		private SecureInt ___secured_TownHallBuilding = new SecureInt(0);
		private SecureInt ___secured_InfanteryCampBuilding = new SecureInt(0);
		private SecureInt ___secured_MagicSchoolBuilding = new SecureInt(0);
		private SecureInt ___secured_MachineCampBuilding = new SecureInt(0);
		private SecureInt ___secured_MountedCampBuilding = new SecureInt(0);
		private SecureInt ___secured_SummonerCampBuilding = new SecureInt(0);
		private SecureInt ___secured_RuneLabBuilding = new SecureInt(0);
		private SecureInt ___secured_GuildHouseBuilding = new SecureInt(0);
		private SecureInt ___secured_GoldFactoryBuilding = new SecureInt(0);
		private SecureInt ___secured_ElixirFactoryBuilding = new SecureInt(0);
		private SecureInt ___secured_ArmyCampBuilding = new SecureInt(0);
		private SecureInt ___secured_ArmySchoolNumberOfColumns = new SecureInt(0);
		private SecureInt ___secured_MagicSchoolNumberOfColumns = new SecureInt(0);
		private SecureInt ___secured_MaxInventorySize = new SecureInt(0);
		private SecureInt ___secured_GoldChest = new SecureInt(0);
		private SecureInt ___secured_BronzeChest = new SecureInt(0);
		private SecureInt ___secured_TimeChest = new SecureInt(0);
		private SecureInt ___secured_MultiRunesAmount = new SecureInt(0);
		private SecureFloat ___secured_RuneDustXpExchangeMul = new SecureFloat(0);
		private SecureFloat ___secured_RuneDustXpEnhanceMul = new SecureFloat(0);
		private SecureFloat ___secured_XpBonusForScrificedRuneTier2 = new SecureFloat(0);
		private SecureFloat ___secured_XpBonusForScrificedRuneTier3 = new SecureFloat(0);
		private SecureInt ___secured_MinLevelStartCooldown = new SecureInt(0);
		private SecureInt ___secured_MinLevelWavesCooldown = new SecureInt(0);
		private SecureInt ___secured_FreeAccelerationTime = new SecureInt(0);
		/// <summary>
		/// Unlike its neighbours this field is protected, so subclasses can reach it directly.
		/// </summary>
		protected SecureFloat ___secured_BaseRiskFactor = new SecureFloat(0);
		private SecureFloat ___secured_AdvantageRiskFactor1 = new SecureFloat(0);
		private SecureFloat ___secured_AdvantageRiskFactor2 = new SecureFloat(0);
		private SecureFloat ___secured_AdvantageRiskFactor3 = new SecureFloat(0);
		private SecureFloat ___secured_DisdvantageRiskFactor1 = new SecureFloat(0);
		private SecureFloat ___secured_DisdvantageRiskFactor2 = new SecureFloat(0);
		private SecureFloat ___secured_DisdvantageRiskFactor3 = new SecureFloat(0);
		private SecureFloat ___secured_PlayerPVERiskFactor = new SecureFloat(0);
		private SecureFloat ___secured_EnemyPVERiskFactor = new SecureFloat(0);
		private SecureFloat ___secured_CallToArmsRange = new SecureFloat(0);
		private SecureInt ___secured_CallToArmsMaxToSend = new SecureInt(0);
		private SecureInt ___secured_CallToArmsResetCooldown = new SecureInt(0);
		private SecureFloat ___secured_SpawnTime = new SecureFloat(0);
		private SecureInt ___secured_TutorialCharacterA = new SecureInt(0);
		private SecureInt ___secured_TutorialCharacterB = new SecureInt(0);
		private SecureFloat ___secured_MaxReplaySpeed = new SecureFloat(0);
		private SecureInt ___secured_ReplayProtocolVer = new SecureInt(0);
		private SecureInt ___secured_CustomReplayTime = new SecureInt(0);
		private SecureInt ___secured_DefaultNotificationTime = new SecureInt(0);
		private SecureInt ___secured_CreateGuildPrice = new SecureInt(0);
		private SecureInt ___secured_MaxChatHistory = new SecureInt(0);
		private SecureInt ___secured_ChangeBannerPrice = new SecureInt(0);
		private SecureInt ___secured_ChangeNamePrice = new SecureInt(0);
		private SecureInt ___secured_MaxGuildBanners = new SecureInt(0);
		private SecureInt ___secured_MaxGuildSymbols = new SecureInt(0);
		private SecureInt ___secured_MaxGuildFrames = new SecureInt(0);
		private SecureInt ___secured_MaxGuildPrimaryColors = new SecureInt(0);
		private SecureInt ___secured_MaxGuildSecondaryColors = new SecureInt(0);
		private SecureInt ___secured_FullChestFame = new SecureInt(0);
		private SecureInt ___secured_ChestResetTime = new SecureInt(0);
		private SecureInt ___secured_GuildChest = new SecureInt(0);
		private SecureInt ___secured_GuildNameMaxSize = new SecureInt(0);
		private SecureInt ___secured_THLevelToUnlockGuild = new SecureInt(0);
		private SecureInt ___secured_GuildMaxDaysToFetchPendingRequests = new SecureInt(0);
		private SecureFloat ___secured_FactoryEnableCollectAfterSeconds = new SecureFloat(0);
		private SecureFloat ___secured_FactoryEnableCollectFactor = new SecureFloat(0);
		private SecureInt ___secured_SummonerDustGiftForPlayingPlayers = new SecureInt(0);
		private SecureInt ___secured_SummonerDustGiftForNewPlayers = new SecureInt(0);
		private SecureInt ___secured_SocialMaxInvites = new SecureInt(0);
		private SecureInt ___secured_SocialMaxFriendsPerPage = new SecureInt(0);
		private SecureInt ___secured_SocialFriendsFetchLimit = new SecureInt(0);
		private SecureInt ___secured_SocialResetTime = new SecureInt(0);
		private SecureInt ___secured_SocialProductionObjectsData = new SecureInt(0);
		private SecureInt ___secured_SocialDevelopmentObjectsData = new SecureInt(0);
		private SecureInt ___secured_SessionsToPlayForRating = new SecureInt(0);
		private SecureInt ___secured_LevelForRating = new SecureInt(0);
		private SecureInt ___secured_MaxGuildLevels = new SecureInt(0);
		private SecureInt ___secured_MaxGuildChestStages = new SecureInt(0);
		private SecureInt ___secured_PvPLastStageStarsLimit = new SecureInt(0);

		#endregion

		#region Lists behind the indexed accessors

		// Each list starts as long as its highest accessor index reaches; the colour palettes start
		// empty and are seeded with white by their size helpers.
		private List<int> m_gemsCostRanges = new List<int>(new int[4]);
		private List<int> m_gemsCostPerRange = new List<int>(new int[4]);
		private List<Rect> m_platformSizesInternal = new List<Rect>(new Rect[9]);
		private List<int> m_unitSlotOnThLevel = new List<int>(new int[6]);
		private List<int> m_spellSlotOnThLevel = new List<int>(new int[6]);
		private List<int> m_queueSlotOnThLevel = new List<int>(new int[4]);
		/// <summary>
		/// With the fifteen default (0, 0) tiers, GetExchangeValue finds no tier covering a
		/// positive request and then returns the last tier's y, so every price is 0 until real
		/// tiers load.
		/// </summary>
		private List<Vector2int32> m_softExchangeVal = new List<Vector2int32>(new Vector2int32[15]);
		private List<int> m_pvpNextPlayerCost = new List<int>(new int[8]);
		/// <summary>
		/// The palettes start empty; their EnsureSizeForIndex helpers first add white, then pad by
		/// repeating the last entry, so reading colour 16 of an empty palette gives 16 whites.
		/// </summary>
		private List<Color> m_guildFlagBGPallete = new List<Color>();
		private List<Color> m_guildFlagBorderPallete = new List<Color>();
		private List<Color> m_guildFlagIconPallete = new List<Color>();
		/// <summary>
		/// Fame lists pad the same way, seeding 0 when empty and then repeating the last value up
		/// to the requested index.
		/// </summary>
		private List<int> m_guildFame = new List<int>(new int[3]);
		private List<int> m_guildDefenderFame = new List<int>(new int[3]);
		private List<int> m_summonersCampPrice = new List<int>(new int[5]);
		private List<int> m_callToArmsMaxOwned = new List<int>(new int[20]);
		private List<int> m_callToArmsBuffs = new List<int>(new int[20]);
		private List<int> m_guildMembersMax = new List<int>(new int[20]);

		private RectListProtoWrapper ___m_PlatformSizesProtoWrapperInt;
		private Vector2int32ListProtoWrapper ___m_SoftExchangeValProtoWrapperInt;
		private ColorListProtoWrapper ___m_GuildFlagBGPalleteProtoWrapperInt;
		/// <summary>
		/// Built on the first read of ___GuildFlagBorderPalleteProtoWrapper around the list
		/// GuildFlagBorderPallete returns at that moment. When protobuf assigns that property, a
		/// new wrapper is built over the same list with the incoming items; the icon wrapper
		/// follows the same pattern.
		/// </summary>
		private ColorListProtoWrapper ___m_GuildFlagBorderPalleteProtoWrapperInt;
		private ColorListProtoWrapper ___m_GuildFlagIconPalleteProtoWrapperInt;

		#endregion

		#region Settings read beside the other pieces

		/// <summary>
		/// ProtoMember numbers are the wire tags. They must stay unique across every piece of this
		/// partial class and must not change, or stored data is read into the wrong member.
		/// </summary>
		[ProtoMember(52)]
		[ShowPropertyInInspector(Category = "Territory")]
		public bool TerritoryBorderPrioritizeEnemy { get; set; }

		/// <summary>
		/// This is a plain string with no secure wrapper, so it stays null until data sets it.
		/// </summary>
		[ProtoMember(61)]
		[ShowPropertyInInspector(Category = "Settings")]
		public string DefaultLanguage { get; set; }

		/// <summary>
		/// OverwriteList makes protobuf replace the five default zeros instead of appending to
		/// them, and ObjectCreationHandling.Replace does the same for Json.NET; incoming [10, 20]
		/// leaves a list of two, not seven.
		/// </summary>
		[ProtoMember(75, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> SummonersCampPrice
		{
			get { return m_summonersCampPrice; }
			// The setter keeps the caller's list itself rather than a copy, so later edits to that
			// list show through this property.
			set { m_summonersCampPrice = value; }
		}

		/// <summary>
		/// Starts as twenty zeros and is replaced whole on load, the same way as
		/// SummonersCampPrice.
		/// </summary>
		[ProtoMember(124, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> CallToArmsMaxOwned
		{
			get { return m_callToArmsMaxOwned; }
			set { m_callToArmsMaxOwned = value; }
		}

		[ProtoMember(125, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> CallToArmsBuffs
		{
			get { return m_callToArmsBuffs; }
			set { m_callToArmsBuffs = value; }
		}

		/// <summary>
		/// Chat settings are plain strings and stay null until loaded.
		/// </summary>
		[ProtoMember(170)]
		[ShowPropertyInInspector(Category = "Chat")]
		public string WorldChat { get; set; }

		[ProtoMember(171)]
		[ShowPropertyInInspector(Category = "Chat")]
		public string RecruitChat { get; set; }

		/// <summary>
		/// Starts as twenty zeros, and a load replaces the whole list rather than merging into it.
		/// </summary>
		[ProtoMember(175, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
		[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<int> GuildMembersMax
		{
			get { return m_guildMembersMax; }
			set { m_guildMembersMax = value; }
		}

		#endregion

		#region Lookups

		/// <summary>
		/// Gems for a missing resource amount. SoftExchangeVal holds (amount, gems) tiers in rising
		/// order: the first tier whose amount covers the request gives the price; above the last
		/// tier its rate goes on, so 2500 against a last tier of (1000, 10) costs 25.
		/// </summary>
		public int GetExchangeValue(int resourceAmount)
		{
			// A zero or negative request is free. Returning on an empty list also keeps the Count
			// - 1 index below from going negative.
			if (resourceAmount <= 0 || m_softExchangeVal.Count == 0)
				return 0;

			// The tiers must be sorted by amount, because the first covering tier wins; with (100,
			// 2) and (1000, 10), a request of 50 costs 2 and 500 costs 10.
			for (int i = 0; i < m_softExchangeVal.Count; i++)
			{
				if (resourceAmount <= m_softExchangeVal[i].x)
					return m_softExchangeVal[i].y;
			}

			// Reached only when the request is larger than every tier amount.
			Vector2int32 last = m_softExchangeVal[m_softExchangeVal.Count - 1];
			// A last tier whose amount is zero or negative has no usable rate, so its gem value is
			// returned as a flat price and no division by zero happens.
			if (last.x <= 0)
				return last.y;
			// The rate is applied in float and rounded up, so 1001 against (1000, 10) gives 10.01,
			// which becomes 11 gems.
			return Mathf.CeilToInt((float)resourceAmount * last.y / last.x);
		}

		/// <summary>
		/// The buildable platform for a town hall level (0-based, as the building level is); a level
		/// past the list gets the last rectangle, as the TownHallPlatformSize accessors do.
		/// </summary>
		public Rect GetPlatformSize(int thLevel)
		{
			// The size helper runs before the index read, mirroring how the indexed accessors
			// guard their own lists.
			PlatformSizes_EnsureSizeForIndex(thLevel);
			return m_platformSizesInternal[thLevel];
		}

		/// <summary>
		/// Rune dust refunded for a sacrificed rune: its gathered xp plus the xp its level gives up
		/// when sacrificed, raised by the tier bonus for second and third tier runes, then turned
		/// into dust at RuneDustXpExchangeMul.
		/// </summary>
		public int GetRuneDustAmount(Rune rune, RuneEntityData runeEntity, RuneData runeData)
		{
			// The sacrifice xp is added before the tier bonus, so the bonus multiplies both parts.
			float xp = rune.Xp + runeData.SacrificeXp;

			// The tier comes from the rune's own gathered xp only, not from the sum above. Tiers
			// count from 0, so tier 1 uses the Tier2 bonus.
			int tier = runeEntity.GetTierForXp(rune.Xp, PhoenixGame.RuneManager);
			// A tier 0 rune gets no bonus. For example, 100 xp plus 50 sacrifice xp at tier 1 with
			// a bonus of 1.5 gives 225.
			if (tier == 1)
				xp *= XpBonusForScrificedRuneTier2;
			else if (tier >= 2)
				xp *= XpBonusForScrificedRuneTier3;

			// Flooring drops the fraction; 225 xp at an exchange multiplier of 0.5 gives 112.5,
			// which becomes 112 dust.
			return Mathf.FloorToInt(xp * RuneDustXpExchangeMul);
		}

		/// <summary>
		/// Rune xp bought with an amount of rune dust when boosting a rune.
		/// </summary>
		public int GetXpForDustAmount(int dust)
		{
			// Rounded down, so 7 dust at a multiplier of 1.5 buys 10 xp, not 10.5.
			return Mathf.FloorToInt(dust * RuneDustXpEnhanceMul);
		}

		/// <summary>
		/// The replay protocol version in the upper bits and the ReplayPlatform of this build in the
		/// low byte, as stamped on the replays this client sends.
		/// </summary>
		public uint ReplayProtocolVerAndPlatform
		{
			get
			{
				// Editor, desktop and every other runtime not listed below keep Unknown.
				ReplayPlatform platform = ReplayPlatform.Unknown;
				switch (Application.platform)
				{
					case RuntimePlatform.Android: platform = ReplayPlatform.Android; break;
					case RuntimePlatform.IPhonePlayer: platform = ReplayPlatform.iOS; break;
					case RuntimePlatform.WebGLPlayer: platform = ReplayPlatform.WebGL; break;
					case RuntimePlatform.OSXWebPlayer:
					case RuntimePlatform.WindowsWebPlayer: platform = ReplayPlatform.WebPlayer; break;
				}
				// The version is shifted up eight bits and the platform is ORed into the low byte;
				// version 3 becomes 0x300 before the platform value is added. The platform value
				// must fit in one byte, or it would overlap the version bits.
				return ((uint)ReplayProtocolVer << 8) | (uint)platform;
			}
		}

		/// <summary>
		/// A replay plays back only when it was recorded with the same replay protocol on the same
		/// platform.
		/// </summary>
		public bool IsReplayCompatible(uint replayVersion)
		{
			// This is an exact match, so a replay from another platform or another protocol
			// version is refused. A replay stamped Unknown matches only a build that also reports
			// Unknown.
			return replayVersion == ReplayProtocolVerAndPlatform;
		}

		#endregion
	}
}
