/*
 * Holds one asset path per UI prefab, each shown under an inspector category and serialized with
 * protobuf-net. Every property is an auto-property of type
 * DalviVan.AssetPath<UnityEngine.GameObject>, and the ProtoMember tags run from 1 to 113 without
 * gaps or repeats. The class adds no logic of its own: other code reads a property to find a
 * prefab, and the serializer saves and loads each value by its tag number. The rule that matters
 * is the tag map, because saved data is matched to properties by number and not by name.
 */
namespace Phoenix
{
	using ProtoBuf;

	/// <summary>
	/// UseProtoMembersOnly = true makes protobuf-net serialize only members that carry ProtoMember.
	/// A property added without that attribute is left out of saving and loading; it is not picked
	/// up by any implicit naming rule. Tag numbers must stay unique within the type, because
	/// protobuf-net refuses to build a model in which two members claim the same field number.
	/// </summary>
	[ProtoContract(UseProtoMembersOnly = true)]
	public class UIData : DalviVan.ObjectDataBase
	{
		/// <summary>
		/// Tags 1 through 9 make up the Panels category, and every later property falls into
		/// another category. The ShowPropertyInInspector and ProtoMember attributes appear in
		/// either order from one property to the next. That changes nothing, since the order of
		/// attributes on a member has no meaning in C#. DataFormat.Default lets protobuf-net choose
		/// the encoding from the member's type, and here that type is the same for every property.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		[ProtoMember(1, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> BattleUIPrefab { get; set; }

		/// <summary>
		/// No property has an initializer or validation. When loaded data has no value for a tag,
		/// protobuf-net does not touch that member, so it keeps whatever default the AssetPath type
		/// gives it. Code that reads these paths therefore has to handle a prefab that was never
		/// assigned in the data.
		/// </summary>
		[ProtoMember(2, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		public DalviVan.AssetPath<UnityEngine.GameObject> BattleUIDesktopPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		[ProtoMember(3, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> WarmUpUIPrefab { get; set; }

		[ProtoMember(4, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		public DalviVan.AssetPath<UnityEngine.GameObject> ShopUIPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		[ProtoMember(5, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> EditUIPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		[ProtoMember(6, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> StartupUIPrefab { get; set; }

		[ProtoMember(7, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		public DalviVan.AssetPath<UnityEngine.GameObject> AdventureUIPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		[ProtoMember(8, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> BattleReplayUIPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Panels")]
		[ProtoMember(9, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PlayerPreviewUIPrefab { get; set; }

		/// <summary>
		/// Tags 10 through 85 form one unbroken run in the Popups category. Tag 110, further down,
		/// also uses Popups, so category grouping does not follow tag order. A property's category
		/// string can be changed without touching its tag, because the serializer looks only at the
		/// number.
		/// </summary>
		[ProtoMember(10, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> UpgradeUIPrefab { get; set; }

		[ProtoMember(11, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpUpgradePrefab { get; set; }

		[ProtoMember(12, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpWindowPrefab { get; set; }

		[ProtoMember(13, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpArmyCampPrefab { get; set; }

		[ProtoMember(14, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpUnitUpgradePrefab { get; set; }

		[ProtoMember(15, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpUnitDescriptionPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(16, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSwitchTroopsPrefab { get; set; }

		[ProtoMember(17, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRuneLabPrefab { get; set; }

		[ProtoMember(18, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRuneInfoPrefab { get; set; }

		[ProtoMember(19, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRuneBoostPrefab { get; set; }

		[ProtoMember(20, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRuneEvolvePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(21, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRuneEquipPrefab { get; set; }

		[ProtoMember(22, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRuneGetPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(23, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSpellGridPrefab { get; set; }

		/// <summary>
		/// The GameObject type argument fixes, at compile time, which asset type each path is
		/// declared for. This class checks nothing about what a path actually names.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(24, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpUpgradeSpellPrefab { get; set; }

		[ProtoMember(25, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpManageDeckPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(26, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSelectSpellPrefab { get; set; }

		[ProtoMember(27, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpOutOfWorkersAllPrefab { get; set; }

		[ProtoMember(28, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpBunkerSwitchAllPrefab { get; set; }

		[ProtoMember(29, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSoloModePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(30, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpMissionBriefPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(31, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpMissionCompletedPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(32, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpBuildingInfoPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(33, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpVictoryScreenPrefab { get; set; }

		[ProtoMember(34, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSpellDescriptionPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(35, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRecruitmentPrefab { get; set; }

		[ProtoMember(36, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpPreparationPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(37, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpUnitToEquipPrefab { get; set; }

		[ProtoMember(38, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSpellToEquipPrefab { get; set; }

		[ProtoMember(39, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpPlayPrefab { get; set; }

		[ProtoMember(40, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRetreatPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(41, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpEnterNamePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(42, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpProtectionPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(43, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpUpgradeToBuyPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(44, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRewardsScreenPrefab { get; set; }

		[ProtoMember(45, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpMissingGemsPrefab { get; set; }

		[ProtoMember(46, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpMaxStorageReachedPrefab { get; set; }

		[ProtoMember(47, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpBuyResourcesPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(48, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpUnitUnlockedPrefab { get; set; }

		[ProtoMember(49, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSpellUnlockedPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(50, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpPvpUnlockedPrefab { get; set; }

		[ProtoMember(51, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpBuildingUnlockedPrefab { get; set; }

		[ProtoMember(52, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpFreeSquadsPrefab { get; set; }

		[ProtoMember(53, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRecruitmentUpgradePrefab { get; set; }

		[ProtoMember(54, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpCastleUpgradePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(55, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpCastleUpgradedPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(56, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSettingsPrefab { get; set; }

		[ProtoMember(57, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSettingsStreamPrefab { get; set; }

		[ProtoMember(58, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpYouDiscoveredPrefab { get; set; }

		[ProtoMember(59, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRuneEnhancedPrefab { get; set; }

		[ProtoMember(60, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRefillResourcesPrefab { get; set; }

		[ProtoMember(61, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpNetworkMessagePrefab { get; set; }

		[ProtoMember(62, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpGemsBoughtPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(63, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpInboxPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(64, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpPvPRewardsPrefab { get; set; }

		[ProtoMember(65, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpPvPOpponentNotFoundPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(66, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpDisconnectedByServerPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(67, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpPvPRewardMessagePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(68, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpMessagePrefab { get; set; }

		[ProtoMember(69, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpTasksListPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(70, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRuneShopPrefab { get; set; }

		/// <summary>
		/// Like PopUpAdventurePreview, PopUpLeaguesUnlocked and PopUpRateApp, this property has no
		/// Prefab suffix. The wire format keys on tag 71, so a rename would not change saved data.
		/// It would still change the name that other code and the inspector use to refer to the
		/// property.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(71, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpManyRunesDiscovered { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(72, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpPvPProtectionLossMessagePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(73, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpGuildCreatePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(74, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpGuildCreatedPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(75, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpChoicePrefab { get; set; }

		[ProtoMember(76, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpQuitGamePrefab { get; set; }

		[ProtoMember(77, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpMergeAccountsPrefab { get; set; }

		/// <summary>
		/// These two building entries sit in the Popups category with tags 78 and 79, between popup
		/// paths. Only the category string places them there. The entries differ from their
		/// neighbours in nothing else.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(78, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> BuildingCanvasPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(79, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> BuildingContextMenuPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(80, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRefillContainerPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(81, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLevelUpPrefab { get; set; }

		[ProtoMember(82, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpNewsPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(83, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpAdventurePreview { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(84, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpPvPMaintenancePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(85, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpDisenchanceConfirmPrefab { get; set; }

		/// <summary>
		/// Tags 86 through 90 carry the League Popups category. Three of these names use PopUp as a
		/// prefix and two do not, but that has no effect on how they are stored.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "League Popups")]
		[ProtoMember(86, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLeaguesViewPrefab { get; set; }

		[ProtoMember(87, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "League Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLeagueUpPrefab { get; set; }

		[ProtoMember(88, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "League Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLeaguesUnlocked { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "League Popups")]
		[ProtoMember(89, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLeagueEnterPopUpPrefab { get; set; }

		[ProtoMember(90, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "League Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLeagueInfoPrefab { get; set; }

		/// <summary>
		/// Tags 91 through 102 carry the Guild Popups category. That includes CallToArmsPrefab at
		/// tag 102, whose name has no Guild prefix.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(91, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildPanelPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(92, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildContribListPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(93, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildOptionsPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(94, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildApplyPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(95, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildMessagePrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(96, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildSearchPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(97, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildViewAppPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(98, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildDisbandConfirmPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(99, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildLeaveConfirmPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(100, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildNextLevelPerksPrefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		[ProtoMember(101, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> GuildTaskDonatePrefab { get; set; }

		/// <summary>
		/// The category string puts this entry with the guild entries no matter what its name
		/// suggests. Its tag, 102, is the last one in that group.
		/// </summary>
		[ProtoMember(102, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Guild Popups")]
		public DalviVan.AssetPath<UnityEngine.GameObject> CallToArmsPrefab { get; set; }

		/// <summary>
		/// This is the only property with the category string "Summoners Camp Popups". Tag 109 uses
		/// "Summoners Camp" instead, and because the two strings are not equal, any grouping that
		/// compares the exact text will keep them apart.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "Summoners Camp Popups")]
		[ProtoMember(103, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpSummonersCampPrefab { get; set; }

		/// <summary>
		/// Tags 104 through 108 hold the five chapter prefabs in name order, Chapter1 at 104 up to
		/// Chapter5 at 108. They are separate properties, not a collection, so adding a chapter
		/// means adding a property with a new tag. Choosing a chapter by number is left to the code
		/// that reads them.
		/// </summary>
		[ProtoMember(104, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Adventure Map")]
		public DalviVan.AssetPath<UnityEngine.GameObject> Chapter1Prefab { get; set; }

		[ProtoMember(105, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Adventure Map")]
		public DalviVan.AssetPath<UnityEngine.GameObject> Chapter2Prefab { get; set; }

		[ProtoMember(106, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Adventure Map")]
		public DalviVan.AssetPath<UnityEngine.GameObject> Chapter3Prefab { get; set; }

		[ProtoMember(107, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Adventure Map")]
		public DalviVan.AssetPath<UnityEngine.GameObject> Chapter4Prefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Adventure Map")]
		[ProtoMember(108, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> Chapter5Prefab { get; set; }

		/// <summary>
		/// Tag 109 is the only property in the "Summoners Camp" category. It comes right after the
		/// Adventure Map run and right before tag 110 returns to Popups.
		/// </summary>
		[ProtoMember(109, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Summoners Camp")]
		public DalviVan.AssetPath<UnityEngine.GameObject> SocialSendInvitePrefab { get; set; }

		/// <summary>
		/// This entry takes tag 110 but returns to the Popups category. Tags follow declaration
		/// order, not category, so adding a popup means taking the next free tag, not squeezing a
		/// number into the 10 to 85 range.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "Popups")]
		[ProtoMember(110, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpRateApp { get; set; }

		/// <summary>
		/// Tags 111 through 113 carry the Link Device category. The three properties differ only in
		/// the digit in their names and in their tags.
		/// </summary>
		[DalviVan.ShowPropertyInInspector(Category = "Link Device")]
		[ProtoMember(111, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLinkDevice1Prefab { get; set; }

		[DalviVan.ShowPropertyInInspector(Category = "Link Device")]
		[ProtoMember(112, DataFormat = DataFormat.Default)]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLinkDevice2Prefab { get; set; }

		/// <summary>
		/// Tag 113 is the highest in use, so a new property should take 114 or above. Renumbering
		/// an existing property, or giving a removed property's number to a new one, makes older
		/// saved data load into the wrong property. Every member has the same AssetPath type, so
		/// such a mix-up can decode without any error and would only show up as the wrong prefab.
		/// </summary>
		[ProtoMember(113, DataFormat = DataFormat.Default)]
		[DalviVan.ShowPropertyInInspector(Category = "Link Device")]
		public DalviVan.AssetPath<UnityEngine.GameObject> PopUpLinkDevice3Prefab { get; set; }
	}
}
