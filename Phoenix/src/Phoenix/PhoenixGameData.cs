using DalviVan;
using DalviVan.Json;
using DalviVan.Proto;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    /// <summary>
    /// This class contains the properties that are mapped with Phoenix Data xml.
    /// </summary>
	public partial class PhoenixGameData : ObjectData
	{
        #region Server

        /// <summary>
        /// Server URL for game services.
        /// </summary>
        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "Server")]
        public string ServerUrl { get; set; }

        /// <summary>
        /// Server port for game services.
        /// </summary>
		[ProtoMember(2)]
        [ShowPropertyInInspector(Category = "Server")]
        public int ServerPort { get { return ___secured_ServerPort; } set { ___secured_ServerPort = value; } }

        #endregion

        #region Map

        /// <summary>
        /// Unlike most values here, this is a plain auto-property with no secured backing field.
        /// Proto tag 3 is its identity in stored data, so it must not be renumbered or reused.
        /// </summary>
        [ShowPropertyInInspector( Category = "Map" )]
        [ProtoMember(3)] public bool MultiselectWalls { get; set; }

		/// <summary>
		/// Map horizontal size
		/// </summary>
		[ProtoMember(4)]
        [ShowPropertyInInspector(Category = "Map")]
        public int MapSizeX { get { return ___secured_MapSizeX; } set { ___secured_MapSizeX = value; } }
		
		/// <summary>
		/// Map vertical size
		/// </summary>
		[ProtoMember(5)]
        [ShowPropertyInInspector(Category = "Map")]
        public int MapSizeY { get { return ___secured_MapSizeY; } set { ___secured_MapSizeY = value; } }
		
		/// <summary>
		/// Map tile size
		/// </summary>
		[ProtoMember(6)]
        [ShowPropertyInInspector(Category = "Map")]
        public float CellSize { get { return ___secured_CellSize; } set { ___secured_CellSize = value; } }

        #endregion

        #region PVP

        /// <summary>
        /// PvP Gatchamachine identifier.
        /// </summary>
        [ProtoMember(7)]
		[ShowPropertyInInspector(Category = "PvP", DataProviderType = typeof( RunesGatchaMachineDataProvider ))]
        public int PvpGatchaMachine { get { return ___secured_PvpGatchaMachine; } set { ___secured_PvpGatchaMachine = value; } }

		/// <summary>
		/// If player lost his castle his loot as sheilded.
		/// </summary>
		[ProtoMember(8)]
		[ShowPropertyInInspector(Category = "PvP", IsTime = true)]
		public int PvPDefenderLostProtectionTime { get { return ___secured_PvPDefenderLostProtectionTime; } set { ___secured_PvPDefenderLostProtectionTime = value; } }

		#endregion

		#region Regaining Calvaries

		/// <summary>
		/// Troop regain is split into two sets of four: float Elixir values and int counts, one of
		/// each for a lost battle and for wins with 1, 2 and 3 stars. Tags 9 to 17 identify them on
		/// the wire, so keep them fixed when reordering.
		/// </summary>
		[ProtoMember( 9 )]
        [ShowPropertyInInspector( Category = "PvP" )]
        public float TroopsRegainingElixirPvPLost { get { return ___secured_TroopsRegainingElixirPvPLost; } set { ___secured_TroopsRegainingElixirPvPLost = value; } }

        /// <summary>
        /// This is the Elixir value for a 1-star win, paired with TroopsRegainingPvPWon1Star under
        /// tag 14.
        /// </summary>
        [ShowPropertyInInspector( Category = "PvP" )]
        [ProtoMember( 10 )]
        public float TroopsRegainingElixirPvPWon1Star { get { return ___secured_TroopsRegainingElixirPvPWon1Star; } set { ___secured_TroopsRegainingElixirPvPWon1Star = value; } }

		/// <summary>
		/// This is the Elixir value for a 2-star win, paired with TroopsRegainingPvPWon2Star under
		/// tag 15.
		/// </summary>
		[ProtoMember( 11 )]
        [ShowPropertyInInspector( Category = "PvP" )]
        public float TroopsRegainingElixirPvPWon2Star { get { return ___secured_TroopsRegainingElixirPvPWon2Star; } set { ___secured_TroopsRegainingElixirPvPWon2Star = value; } }

		/// <summary>
		/// This is the Elixir value for a 3-star win, paired with TroopsRegainingPvPWon3Star under
		/// tag 16.
		/// </summary>
		[ProtoMember( 12 )]
        [ShowPropertyInInspector( Category = "PvP" )]
        public float TroopsRegainingElixirPvPWon3Star { get { return ___secured_TroopsRegainingElixirPvPWon3Star; } set { ___secured_TroopsRegainingElixirPvPWon3Star = value; } }

		/// <summary>
		/// This is the integer counterpart of TroopsRegainingElixirPvPLost for a lost battle.
		/// </summary>
		[ProtoMember( 13 )]
        [ShowPropertyInInspector( Category = "PvP" )]
        public int TroopsRegainingPvPLost { get { return ___secured_TroopsRegainingPvPLost; } set { ___secured_TroopsRegainingPvPLost = value; } }

		/// <summary>
		/// This is the integer counterpart of the 1-star Elixir value.
		/// </summary>
		[ProtoMember( 14 )]
        [ShowPropertyInInspector( Category = "PvP" )]
        public int TroopsRegainingPvPWon1Star { get { return ___secured_TroopsRegainingPvPWon1Star; } set { ___secured_TroopsRegainingPvPWon1Star = value; } }

		/// <summary>
		/// This is the integer counterpart of the 2-star Elixir value.
		/// </summary>
		[ProtoMember( 15 )]
        [ShowPropertyInInspector( Category = "PvP" )]
        public int TroopsRegainingPvPWon2Star { get { return ___secured_TroopsRegainingPvPWon2Star; } set { ___secured_TroopsRegainingPvPWon2Star = value; } }

		/// <summary>
		/// This is the integer counterpart of the 3-star Elixir value.
		/// </summary>
		[ProtoMember( 16 )]
        [ShowPropertyInInspector( Category = "PvP" )]
        public int TroopsRegainingPvPWon3Star { get { return ___secured_TroopsRegainingPvPWon3Star; } set { ___secured_TroopsRegainingPvPWon3Star = value; } }

		/// <summary>
		/// This is a float, unlike the integer regain counts above it. Tag 17 closes the regain
		/// block, and tag 18 follows with the attacker bonus.
		/// </summary>
		[ProtoMember( 17 )]
        [ShowPropertyInInspector( Category = "PvP" )]
        public float TroopsRegainingPvPMaxToRegain { get { return ___secured_TroopsRegainingPvPMaxToRegain; } set { ___secured_TroopsRegainingPvPMaxToRegain = value; } }

		#endregion

        #region Attacker multiplier when stealing

        /// <summary>
        /// Attacker multiplying resources he gain when stealing.
        /// </summary>
        [ProtoMember(18)]
        [ShowPropertyInInspector(Category = "PvP")]
        public float PvPAttackerMultiplierBonus { get { return ___secured_PvPAttackerMultiplierBonus; } set { ___secured_PvPAttackerMultiplierBonus = value; } }

        #endregion

        #region Leagues 

        /// <summary>
        /// Required PvpProgress stage to gain access to leagues.
        /// </summary>
        [ProtoMember(19)]
        [ShowPropertyInInspector(Category = "Leagues", DataProviderType = typeof( PvPProgressStageDataProvider ))]
        public int StageToUnlockLeagues { get { return ___secured_StageToUnlockLeagues; } set { ___secured_StageToUnlockLeagues = value; } }

        /// <summary>
        /// Minimum time in seconds between two battles.
        /// </summary>
        [ProtoMember(20)]
        [ShowPropertyInInspector(Category = "Leagues")]
        public float LeagueMinRefreshTime { get { return ___secured_LeagueMinRefreshTime; } set { ___secured_LeagueMinRefreshTime = value; } }

        /// <summary>
        /// Base points for attacker calculation.
        /// </summary>
        [ProtoMember(21)]
        [ShowPropertyInInspector(Category = "Leagues")]
        public int BaseLeaguePoints { get { return ___secured_BaseLeaguePoints; } set { ___secured_BaseLeaguePoints = value; } }

        /// <summary>
        /// Points given to player that is in higher bucket.
        /// </summary>
        [ProtoMember(22)]
        [ShowPropertyInInspector(Category = "Leagues")]
        public int BucketDifferencePoints { get { return ___secured_BucketDifferencePoints; } set { ___secured_BucketDifferencePoints = value; } }

        /// <summary>
        /// Points given for castle level difference on attacker and defender.
        /// </summary>
        [ProtoMember(23)]
        [ShowPropertyInInspector(Category = "Leagues")]
        public int CastleLevelDifferencePoints { get { return ___secured_CastleLevelDifferencePoints; } set { ___secured_CastleLevelDifferencePoints = value; } }

        /// <summary>
        /// Minimum points a defender can have to gain some.
        /// </summary>
        [ProtoMember(24)]
        [ShowPropertyInInspector(Category = "Leagues")]
        public int MinDefenderLeaguePointsToGain { get { return ___secured_MinDefenderLeaguePointsToGain; } set { ___secured_MinDefenderLeaguePointsToGain = value; } }

        /// <summary>
        /// Days of one season.
        /// </summary>
        [ProtoMember(25)]
        [ShowPropertyInInspector(Category = "Leagues", IsTime = true)]
        public int LeaguesSeasonLength { get { return ___secured_LeaguesSeasonLength; } set { ___secured_LeaguesSeasonLength = value; } }

        /// <summary>
        /// After season ends should last 24 h to start new one.
        /// </summary>
        [ProtoMember(26)]
        [ShowPropertyInInspector(Category = "Leagues", IsTime = true)]
        public int LeaguesSeasonCooldown { get { return ___secured_LeaguesSeasonCooldown; } set { ___secured_LeaguesSeasonCooldown = value; } }

        /// <summary>
        /// Days of mining before season ends.
        /// </summary>
        [ProtoMember(27)]
        [ShowPropertyInInspector(Category = "Leagues")]
        public int LeaguesMinActivityInDays { get { return ___secured_LeaguesMinActivityInDays; } set { ___secured_LeaguesMinActivityInDays = value; } }

        /// <summary>
        /// Amaun of runes for chest reward per league.
        /// </summary>
        [ProtoMember(28)]
        [ShowPropertyInInspector(Category = "Leagues")]
        public int AmountOfRunesFromChestPrize { get { return ___secured_AmountOfRunesFromChestPrize; } set { ___secured_AmountOfRunesFromChestPrize = value; } }

        #endregion

        #region Unlock

        /// <summary>
        /// Task required to unlock PvP.
        /// </summary>
        [ProtoMember(29)]
		[ShowPropertyInInspector( Category = "Unlock", DataProviderType = typeof( SoloTaskDataProvider ) )]
		public int TaskToUnlockPVP { get { return ___secured_TaskToUnlockPVP; } set { ___secured_TaskToUnlockPVP = value; } }

		/// <summary>
		/// Mission required to unlock Adventure.
		/// </summary>
		[ProtoMember(30)]
		[ShowPropertyInInspector( Category = "Unlock", DataProviderType = typeof( SoloMissionDataProvider ) )]
		public int MissionToUnlockAdventure { get { return ___secured_MissionToUnlockAdventure; } set { ___secured_MissionToUnlockAdventure = value; } }

		/// <summary>
		/// Mission required to unlock RuneLab.
		/// </summary>
		[ProtoMember(31)]
		[ShowPropertyInInspector( Category = "Unlock", DataProviderType = typeof( SoloMissionDataProvider ) )]
		public int MissionToUnlockRuneLab { get { return ___secured_MissionToUnlockRuneLab; } set { ___secured_MissionToUnlockRuneLab = value; } }

        /// <summary>
        /// This mission will be the last mission on Chapter 1 in Adventure. Chapter 1 will be readonly.
        /// </summary>
        [ProtoMember( 32 )]
        [ShowPropertyInInspector( Category = "Unlock", DataProviderType = typeof( SoloMissionDataProvider ) )]
        public int LastMissionFromChapter1 { get { return ___secured_LastMissionFromChapter1; } set { ___secured_LastMissionFromChapter1 = value; } }

        #endregion

        #region Player Edit

        /// <summary>
        /// Which power to apply for player progress
        /// </summary>
        [ProtoMember(33)]
        [ShowPropertyInInspector(Category = "Edit Mode")]
        public float PlayerProgressPowerMultiplier { get { return ___secured_PlayerProgressPowerMultiplier; } set { ___secured_PlayerProgressPowerMultiplier = value; } }

		#endregion

		#region Battle Grid

		/// <summary>
		/// Neutral color 
		/// </summary>
		[JsonConverter( typeof( JsonColorConverter ) )]
        [ShowPropertyInInspector(Category = "Edit Mode Grid")]
        public Color GridNeutralColor { get; set; }
        /// <summary>
        /// Unity's Color is not written by protobuf-net directly, so this wrapper carries proto
        /// field 34 in its place. JsonIgnore keeps it out of JSON, where GridNeutralColor already
        /// goes through JsonColorConverter; without it the colour would appear twice.
        /// </summary>
        [JsonIgnore]
        [ProtoMember(34)]
        public ColorWrapper ___GridNeutralColorProtoWrapper
        {
            // A new wrapper is built on every read, so changing the returned object never reaches
            // GridNeutralColor; assign through the setter instead.
            get { return new ColorWrapper(GridNeutralColor); }
            // This assignment relies on ColorWrapper converting to Color. Deserialization sets the
            // colour only through this path.
            set { GridNeutralColor = value; }
        }

        /// <summary>
        /// Available color 
        /// </summary>
        [JsonConverter(typeof(JsonColorConverter))]
        [ShowPropertyInInspector(Category = "Edit Mode Grid")]
        public Color GridValidColor { get; set; }
        /// <summary>
        /// This is the protobuf carrier for GridValidColor under field 35. It stays out of JSON
        /// because the Color property is serialized there with its own converter.
        /// </summary>
        [ProtoMember(35)]
        [JsonIgnore]
        public ColorWrapper ___GridValidColorProtoWrapper
        {
            // This returns a fresh copy each call, so edits to the wrapper are not stored.
            get { return new ColorWrapper(GridValidColor); }
            // ColorWrapper converts back to Color here, and that is how field 35 reaches
            // GridValidColor on load.
            set { GridValidColor = value; }
        }
		/// <summary>
		/// The barrier color is also the primary invalid color.
		/// </summary>
		[JsonConverter( typeof( JsonColorConverter ) )]
		[ShowPropertyInInspector( Category = "Edit Mode Grid" )]
		public Color GridInvalidColor { get; set; }
        /// <summary>
        /// This is the protobuf carrier for GridInvalidColor under field 36. JsonIgnore stops a
        /// second copy of the colour appearing beside the converted Color.
        /// </summary>
        [ProtoMember(36)]
        [JsonIgnore]
        public ColorWrapper ___GridInvalidColorProtoWrapper
        {
            // The copy is rebuilt from GridInvalidColor on each read.
            get { return new ColorWrapper(GridInvalidColor); }
            // This is the only route by which a deserialized field 36 updates GridInvalidColor.
            set { GridInvalidColor = value; }
        }
        /// <summary>
        /// Secondary invalid color - Occupied color
        /// </summary>
        [JsonConverter(typeof(JsonColorConverter))]
        [ShowPropertyInInspector(Category = "Edit Mode Grid")]
        public Color GridSecondaryInvalidColor { get; set; }
        /// <summary>
        /// This is the protobuf carrier for GridSecondaryInvalidColor under field 37. It is
        /// excluded from JSON for the same reason as the other wrappers.
        /// </summary>
        [JsonIgnore]
        [ProtoMember(37)]
        public ColorWrapper ___GridSecondaryInvalidColorProtoWrapper
        {
            // The copy is rebuilt on each read, so mutating it has no effect.
            get { return new ColorWrapper(GridSecondaryInvalidColor); }
            // The loaded wrapper is converted back to Color here.
            set { GridSecondaryInvalidColor = value; }
        }

        #endregion

        #region Battle Properties

        /// <summary>
        ///  Percentage for winning one star battle
        /// </summary>
        [ProtoMember(38)]
		[ShowPropertyInInspector( Category = "Battle" )]
		public int Star1Percents { get { return ___secured_Star1Percents; } set { ___secured_Star1Percents = value; } }

		/// <summary>
		/// Percentage for winning two stars battle
		/// </summary>
		[ProtoMember(39)]
        [ShowPropertyInInspector(Category = "Battle")]
        public int Star2Percents { get { return ___secured_Star2Percents; } set { ___secured_Star2Percents = value; } }

        /// <summary>
        /// Percentage for winning three stars battle
        /// </summary>
        [ProtoMember(40)]
        [ShowPropertyInInspector(Category = "Battle")]
        public int Star3Percents { get { return ___secured_Star3Percents; } set { ___secured_Star3Percents = value; } }

        /// <summary>
        /// Battle length in seconds
        /// </summary>
        [ProtoMember(41)]
        [ShowPropertyInInspector(Category = "Battle")]
        public int BattleLength { get { return ___secured_BattleLength; } set { ___secured_BattleLength = value; } }

		/// <summary>
		/// Max battle scores which can be gained.
		/// </summary>
		[ProtoMember( 42 )]
		[ShowPropertyInInspector( Category = "Battle" )]
		public int MaxScores { get { return ___secured_MaxScores; } set { ___secured_MaxScores = value; } }

		/// <summary>
		/// The attacker color 
		/// </summary>
		[JsonConverter( typeof( JsonColorConverter ) )]
        [ShowPropertyInInspector(Category = "Battle")]
        public Color AttackerColor { get; set; }
        /// <summary>
        /// This is the protobuf carrier for AttackerColor under field 43. JSON uses the Color
        /// property and its converter instead.
        /// </summary>
        [JsonIgnore]
        [ProtoMember(43)]
        public ColorWrapper ___AttackerColorProtoWrapper
        {
            // A fresh wrapper is built per read, so the colour cannot be changed through the
            // returned object.
            get { return new ColorWrapper(AttackerColor); }
            // Deserialized field 43 is turned back into AttackerColor here.
            set { AttackerColor = value; }
        }

		/// <summary>
		/// The defender color
		/// </summary>
		[JsonConverter( typeof( JsonColorConverter ) )]
		[ShowPropertyInInspector( Category = "Battle" )]
		public Color DefenderColor { get; set; }
        /// <summary>
        /// This is the protobuf carrier for DefenderColor under field 44. It is hidden from JSON so
        /// the colour is written only once.
        /// </summary>
        [ProtoMember(44)]
        [JsonIgnore]
        public ColorWrapper ___DefenderColorProtoWrapper
        {
            // A fresh wrapper is built per read, so the colour cannot be changed through the
            // returned object.
            get { return new ColorWrapper(DefenderColor); }
            // Deserialized field 44 is turned back into DefenderColor here.
            set { DefenderColor = value; }
        }

		/// <summary>
		/// For how log to show red and blue markers in the attacker area of the battle map after a defender was attacked.
		/// </summary>
		[ProtoMember(45)]
		[ShowPropertyInInspector( Category = "Battle" )]
		public float IsAttackedClearDelay { get { return ___secured_IsAttackedClearDelay; } set { ___secured_IsAttackedClearDelay = value; } }

		/// <summary>
		/// Time that player has to wait after ending battle before new one starts.
		/// </summary>
		[ProtoMember( 46 )]
		[ShowPropertyInInspector( Category = "Battle" )]
		public int DelayAfterBattle { get { return ___secured_DelayAfterBattle; } set { ___secured_DelayAfterBattle = value; } }
		#endregion

		/// <summary>
		/// Units count.
		/// </summary>
		[ProtoMember(47)]
		[ShowPropertyInInspector( Category = "Battle" )]
		public int MaximumUnitsSlots { get { return ___secured_MaximumUnitsSlots; } set { ___secured_MaximumUnitsSlots = value; } }

		/// <summary>
		/// Spell count.
		/// </summary>
		[ProtoMember(48)]
		[ShowPropertyInInspector( Category = "Battle" )]
		public int MaximumSpellSlots { get { return ___secured_MaximumSpellSlots; } set { ___secured_MaximumSpellSlots = value; } }

		/// <summary>
		/// Ratio for free loosing squads.
		/// </summary>
		[ProtoMember(49)]
		[ShowPropertyInInspector( Category = "Battle" )]
		public float FreeSquadsLoosingRatio { get { return ___secured_FreeSquadsLoosingRatio; } set { ___secured_FreeSquadsLoosingRatio = value; } }

		#region Territory Border

		/// <summary>
		/// Tiles from the border to the castle required to start showing the border.
		/// </summary>
		[ProtoMember(50)]
		[ShowPropertyInInspector( Category = "Territory Border" )]
		public int TerritoryMapMinBorder { get { return ___secured_TerritoryMapMinBorder; } set { ___secured_TerritoryMapMinBorder = value; } }

        /// <summary>
        /// Default velocity of border movement.
        /// </summary>
        [ProtoMember( 51 )]
        [ShowPropertyInInspector( Category = "Territory Border" )]
        public float TerritoryBorderVelocity { get { return ___secured_TerritoryBorderVelocity; } set { ___secured_TerritoryBorderVelocity = value; } }
        #endregion
        #region Mana

        /// <summary>
        /// Mana regeneration rate in Battle Mode
        /// </summary>
        [ProtoMember(53)]
		[ShowPropertyInInspector( Category = "Mana" )]
		public float ManaRegenerationRate { get { return ___secured_ManaRegenerationRate; } set { ___secured_ManaRegenerationRate = value; } }

		/// <summary>
		/// Mana have a minimum value in Battle Mode
		/// </summary>
		[ProtoMember(54)]
		[ShowPropertyInInspector( Category = "Mana" )]
		public float ManaMinValue { get { return ___secured_ManaMinValue; } set { ___secured_ManaMinValue = value; } }

		/// <summary>
		/// Mana can have a maximum value in Battle Mode
		/// </summary>
		[ProtoMember(55)]
		[ShowPropertyInInspector( Category = "Mana" )]
		public float ManaMaxValue { get { return ___secured_ManaMaxValue; } set { ___secured_ManaMaxValue = value; } }

		/// <summary>
		/// Mana have a start value in Battle Mode
		/// </summary>
		[ProtoMember(56)]
		[ShowPropertyInInspector( Category = "Mana" )]
		public float ManaStartValue { get { return ___secured_ManaStartValue; } set { ___secured_ManaStartValue = value; } }
		#endregion
		#region Win Condition

		/// <summary>
		/// Amount of points needed to win a battle if you are the attacker
		/// </summary>
		[ProtoMember(57)]
		[ShowPropertyInInspector( Category = "Win Condition" )]
		public float AttackerWinScoreMultiplier { get { return ___secured_AttackerWinScoreMultiplier; } set { ___secured_AttackerWinScoreMultiplier = value; } }

		/// <summary>
		/// Amount of points needed to win a battle if you are the defender
		/// </summary>
		[ProtoMember(58)]
		[ShowPropertyInInspector( Category = "Win Condition" )]
		public float DefenderWinScoreMultiplier { get { return ___secured_DefenderWinScoreMultiplier; } set { ___secured_DefenderWinScoreMultiplier = value; } }
		#endregion

		#region Restricted Enemy Area
		/// <summary>
		/// Battle Restricted Enemy Area Width
		/// </summary>
		[ProtoMember( 59 )]
        [ShowPropertyInInspector( Category = "Restricted Enemy Area" )]
		public int RestrictedEnemyAreaWidth { get { return ___secured_RestrictedEnemyAreaWidth; } set { ___secured_RestrictedEnemyAreaWidth = value; } }

		/// <summary>
		/// Battle Restricted Enemy Area Height
		/// </summary>
		[ProtoMember( 60 )]
        [ShowPropertyInInspector( Category = "Restricted Enemy Area" )]
		public int RestrictedEnemyAreaHeight { get { return ___secured_RestrictedEnemyAreaHeight; } set { ___secured_RestrictedEnemyAreaHeight = value; } }
		#endregion

		/// <summary>
		/// If true, use 3D icons in movie maker and in army school
		/// </summary>
		[ProtoMember(62)]
		[ShowPropertyInInspector( Category = "Settings" )]
		public bool ArmySchool3DIcons { get; set; }

        /// <summary>
        /// Maximum mission display on mission indicator.
        /// </summary>
        [ProtoMember(63)]
        [ShowPropertyInInspector( Category = "Settings" )]
		public int MaxMissionsForMissionIndicator { get { return ___secured_MaxMissionsForMissionIndicator; } set { ___secured_MaxMissionsForMissionIndicator = value; } }

        /// <summary>
        /// Maximum number of workers at same time.
        /// </summary>
        [ProtoMember(64)]
        [ShowPropertyInInspector( Category = "Settings" )]
		public int MaxWorkerCount { get { return ___secured_MaxWorkerCount; } set { ___secured_MaxWorkerCount = value; } }

		/// <summary>
		/// Price for the new worker in 100 based numbers:
		///	100 = 1 
		///	500 = 5 
		///	1000 = 10 
		///	2000 = 20
		///	etc.
		/// </summary>
		[ProtoMember(65)]
        [ShowPropertyInInspector( Category = "Settings" )]
		public int WorkerPrice { get { return ___secured_WorkerPrice; } set { ___secured_WorkerPrice = value; } }

        /// <summary>
        /// Percent of NPC max required to refill the loot container. With a value of 0.25 we need to decrease the container loot with 75% to refill it again.
        /// </summary>
        [ProtoMember(66)]
        [ShowPropertyInInspector( Category = "Settings" )]
        public float RefillLootContainerPercentage { get { return ___secured_RefillLootContainerPercentage; } set { ___secured_RefillLootContainerPercentage = value; } }

		/// <summary>
		/// Amount of time you have to wait until pressing the skip button
		/// </summary>
		[ProtoMember(67)]
        [ShowPropertyInInspector( Category = "Settings" )]
		public float MaxWaitTimeForTutorialSkip { get { return ___secured_MaxWaitTimeForTutorialSkip; } set { ___secured_MaxWaitTimeForTutorialSkip = value; } }
        
        /// <summary>
        /// Amount of items that we get from server when we requesting the mail.
        /// </summary>
        [ProtoMember(68)]
        [ShowPropertyInInspector( Category = "Settings" )]
		public int MaxMailItemsToFetch { get { return ___secured_MaxMailItemsToFetch; } set { ___secured_MaxMailItemsToFetch = value; } }

		/// <summary>
		/// Amount of times player can refresh loot
		/// </summary>
		[ProtoMember(69)]
		[ShowPropertyInInspector( Category = "Settings" )]
		public int LootRefreshCount { get { return ___secured_LootRefreshCount; } set { ___secured_LootRefreshCount = value; } }

		/// <summary>
		/// The value is an identifier picked from UnitsDataProvider in the inspector, not a count.
		/// Changing the referenced data can leave it pointing at nothing.
		/// </summary>
		[ProtoMember(70)]
		[ShowPropertyInInspector( Category = "Settings", DataProviderType = typeof( UnitsDataProvider ) )]
		public int WorkerUnit { get { return ___secured_WorkerUnit; } set { ___secured_WorkerUnit = value; } }

		/// <summary>
		/// This holds an identifier chosen through UnitEntityDataProvider, which is a different
		/// provider from WorkerUnit, so the two ids are not interchangeable.
		/// </summary>
		[ProtoMember(71)]
		[ShowPropertyInInspector( Category = "Settings", DataProviderType = typeof( UnitEntityDataProvider ) )]
		public int ShockShaman { get { return ___secured_ShockShaman; } set { ___secured_ShockShaman = value; } }

		/// <summary>
		/// This is also an identifier from UnitEntityDataProvider and is stored under proto tag 72.
		/// </summary>
		[ProtoMember(72)]
		[ShowPropertyInInspector( Category = "Settings", DataProviderType = typeof( UnitEntityDataProvider ) )]
		public int Healer { get { return ___secured_Healer; } set { ___secured_Healer = value; } }

		/// <summary>
		/// Min amount of time between buying gems from summoner's camp shop
		/// </summary>
		[ProtoMember(73)]
		[ShowPropertyInInspector( Category = "Settings", IsTime = true )]
		public int SummonersCampPriceCooldown { get { return ___secured_SummonersCampPriceCooldown; } set { ___secured_SummonersCampPriceCooldown = value; } }
	}
}
