/*
 * Holds building-related tuning values for the game data object, and gives each value both a
 * protobuf field and a JSON form. Single numbers are kept in secured backing fields and are
 * converted on every get and set. Values held in lists appear in the inspector as fixed-index
 * accessors, and each accessor first calls a matching _EnsureSizeForIndex helper that pads its
 * list. Colours and rectangles reach protobuf through wrapper properties. JSON ignores the
 * accessors and wrappers, so each value is written once, through its list or its plain property.
 */
using System;
using System.Collections.Generic;
using DalviVan;
using DalviVan.Json;
using DalviVan.Proto;
using DalviVan.SecureTypes;
using ProtoBuf;
using Newtonsoft.Json;
using UnityEngine;

namespace Phoenix
{
    #region Serializable Model

    public partial class PhoenixGameData : ObjectData
    {
        #region Database Serialization And Formating Propreties 

        #region Summoner Camp
        
        /// <summary>
        /// Proto field 74 with TwosComplement, which writes a plain varint, so a negative value
        /// costs the full ten bytes. The value is stored only in the SecureInt backing field: reads
        /// cast it back to int, and writes wrap the incoming int.
        /// </summary>
        [ShowPropertyInInspector(Category = "Settings")]
        [ProtoMember(74, DataFormat = DataFormat.TwosComplement)]
        public int SummonersCampMaxUnits
        {
            get { return (int)___secured_SummonersCampMaxUnits; }
            set { ___secured_SummonersCampMaxUnits = (SecureInt)value; }
        }

        /// <summary>
        /// The five SummonersCampPrice_0N accessors map positions 0 to 4 of the SummonersCampPrice
        /// list. They carry JsonIgnore so the list alone is serialized. Both get and set pad the
        /// list first, so merely opening a value in the inspector can lengthen the list that is
        /// later saved.
        /// </summary>
        [ShowPropertyInInspector(Category = "Settings")]
        [JsonIgnore]
        public int SummonersCampPrice_01 { get { SummonersCampPrice_EnsureSizeForIndex(0); return SummonersCampPrice[0]; } set { SummonersCampPrice_EnsureSizeForIndex(0); SummonersCampPrice[0] = value; } }

        [ShowPropertyInInspector(Category = "Settings")]
        [JsonIgnore]
        public int SummonersCampPrice_02 { get { SummonersCampPrice_EnsureSizeForIndex(1); return SummonersCampPrice[1]; } set { SummonersCampPrice_EnsureSizeForIndex(1); SummonersCampPrice[1] = value; } }

        [ShowPropertyInInspector(Category = "Settings")]
        [JsonIgnore]
        public int SummonersCampPrice_03 { get { SummonersCampPrice_EnsureSizeForIndex(2); return SummonersCampPrice[2]; } set { SummonersCampPrice_EnsureSizeForIndex(2); SummonersCampPrice[2] = value; } }

        [ShowPropertyInInspector(Category = "Settings")]
        [JsonIgnore]
        public int SummonersCampPrice_04 { get { SummonersCampPrice_EnsureSizeForIndex(3); return SummonersCampPrice[3]; } set { SummonersCampPrice_EnsureSizeForIndex(3); SummonersCampPrice[3] = value; } }

        /// <summary>
        /// This accessor uses index 4. Reading it from a list of [100, 250] pads the list to [100,
        /// 250, 250, 250, 250] and returns 250.
        /// </summary>
        [ShowPropertyInInspector(Category = "Settings")]
        [JsonIgnore]
        public int SummonersCampPrice_05 { get { SummonersCampPrice_EnsureSizeForIndex(4); return SummonersCampPrice[4]; } set { SummonersCampPrice_EnsureSizeForIndex(4); SummonersCampPrice[4] = value; } }

        #endregion

        #region Visual Settings

        /// <summary>
        /// In JSON the colour is written through JsonColorConverter. In protobuf it has no field of
        /// its own and travels only through the wrapper property below.
        /// </summary>
        [JsonConverter(typeof(JsonColorConverter))]
        [ShowPropertyInInspector(Category = "Visual Settings")]
        public Color RarityCommon { get; set; }

        /// <summary>
        /// This is the protobuf form of RarityCommon, as field 76. It carries JsonIgnore so the
        /// colour is not written a second time in JSON.
        /// </summary>
        [JsonIgnore]
        [ProtoMember(76, DataFormat = DataFormat.Default)]
        public ColorWrapper ___RarityCommonProtoWrapper
        {
            get
            {
                // Each read builds a new wrapper from the current colour, so changing the returned
                // object does not change RarityCommon.
                return new ColorWrapper(RarityCommon);
            }
            // Deserialization assigns through this setter, and the explicit cast turns the wrapper
            // back into a Color.
            set { RarityCommon = (Color)value; }
        }

        [JsonConverter(typeof(JsonColorConverter))]
        [ShowPropertyInInspector(Category = "Visual Settings")]
        public Color RarityLegendary { get; set; }

        /// <summary>
        /// This wrapper follows the same pattern for RarityLegendary on field 77: a fresh wrapper
        /// on each read and a cast back on each write.
        /// </summary>
        [JsonIgnore]
        [ProtoMember(77, DataFormat = DataFormat.Default)]
        public ColorWrapper ___RarityLegendaryProtoWrapper
        {
            get
            {
                return new ColorWrapper(RarityLegendary);
            }
            set { RarityLegendary = (Color)value; }
        }

        [JsonConverter(typeof(JsonColorConverter))]
        [ShowPropertyInInspector(Category = "Visual Settings")]
        public Color RarityRare { get; set; }

        /// <summary>
        /// This wrapper does the same for RarityRare on field 78.
        /// </summary>
        [JsonIgnore]
        [ProtoMember(78, DataFormat = DataFormat.Default)]
        public ColorWrapper ___RarityRareProtoWrapper
        {
            get
            {
                return new ColorWrapper(RarityRare);
            }
            set { RarityRare = (Color)value; }
        }


        /// <summary>
        /// Floats use DataFormat.Default, a fixed 32-bit field, and are kept in a SecureFloat
        /// backing field. The Visual Settings region holds this property, but its inspector
        /// category is Warm Up.
        /// </summary>
        [ProtoMember(79, DataFormat = DataFormat.Default)]
        [ShowPropertyInInspector(Category = "Warm Up")]
        public float WarmUpDuration
        {
            get { return (float)___secured_WarmUpDuration; }
            set { ___secured_WarmUpDuration = (SecureFloat)value; }
        }

        #endregion

        #region Predefined IDs

        /// <summary>
        /// This is an int read from a SecureInt backing field. The inspector attribute names
        /// BuildingsEntityDataProvider as this field's data provider. The fields from 80 to 90
        /// share this shape, and each keeps its own proto number.
        /// </summary>
        [ProtoMember(80, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int TownHallBuilding
        {
            get { return (int)___secured_TownHallBuilding; }
            set { ___secured_TownHallBuilding = (SecureInt)value; }
        }

        /// <summary>
        /// Proto numbers 80 to 90 are assigned in declaration order, and saved data depends on
        /// them. Reordering these properties is harmless, but renumbering one is not.
        /// </summary>
        [ProtoMember(81, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int InfanteryCampBuilding
        {
            get { return (int)___secured_InfanteryCampBuilding; }
            set { ___secured_InfanteryCampBuilding = (SecureInt)value; }
        }

        [ProtoMember(82, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int MagicSchoolBuilding
        {
            get { return (int)___secured_MagicSchoolBuilding; }
            set { ___secured_MagicSchoolBuilding = (SecureInt)value; }
        }

        [ProtoMember(83, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int MachineCampBuilding
        {
            get { return (int)___secured_MachineCampBuilding; }
            set { ___secured_MachineCampBuilding = (SecureInt)value; }
        }

        [ProtoMember(84, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int MountedCampBuilding
        {
            get { return (int)___secured_MountedCampBuilding; }
            set { ___secured_MountedCampBuilding = (SecureInt)value; }
        }

        [ProtoMember(85, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int SummonerCampBuilding
        {
            get { return (int)___secured_SummonerCampBuilding; }
            set { ___secured_SummonerCampBuilding = (SecureInt)value; }
        }

        [ProtoMember(86, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int RuneLabBuilding
        {
            get { return (int)___secured_RuneLabBuilding; }
            set { ___secured_RuneLabBuilding = (SecureInt)value; }
        }

        [ProtoMember(87, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int GuildHouseBuilding
        {
            get { return (int)___secured_GuildHouseBuilding; }
            set { ___secured_GuildHouseBuilding = (SecureInt)value; }
        }

        [ProtoMember(88, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int GoldFactoryBuilding
        {
            get { return (int)___secured_GoldFactoryBuilding; }
            set { ___secured_GoldFactoryBuilding = (SecureInt)value; }
        }

        [ProtoMember(89, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int ElixirFactoryBuilding
        {
            get { return (int)___secured_ElixirFactoryBuilding; }
            set { ___secured_ElixirFactoryBuilding = (SecureInt)value; }
        }

        [ProtoMember(90, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Buildings References", DataProviderType = typeof(BuildingsEntityDataProvider))]
        public int ArmyCampBuilding
        {
            get { return (int)___secured_ArmyCampBuilding; }
            set { ___secured_ArmyCampBuilding = (SecureInt)value; }
        }

        #endregion

        #region Army School

        /// <summary>
        /// This is a plain column count with no padding or range check. Any int, including zero or
        /// a negative number, is stored as given.
        /// </summary>
        [ProtoMember(91, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Army School")]
        public int ArmySchoolNumberOfColumns
        {
            get { return (int)___secured_ArmySchoolNumberOfColumns; }
            set { ___secured_ArmySchoolNumberOfColumns = (SecureInt)value; }
        }

        #endregion

        #region Magic School

        /// <summary>
        /// This property uses the same secured-int pattern on field 92.
        /// </summary>
        [ProtoMember(92, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Magic School")]
        public int MagicSchoolNumberOfColumns
        {
            get { return (int)___secured_MagicSchoolNumberOfColumns; }
            set { ___secured_MagicSchoolNumberOfColumns = (SecureInt)value; }
        }

        #endregion

        #region Rune Lab

        /// <summary>
        /// The Rune Lab region holds this property, but the inspector shows it under the Rune
        /// Master category.
        /// </summary>
        [ProtoMember(93, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Rune Master")]
        public int MaxInventorySize
        {
            get { return (int)___secured_MaxInventorySize; }
            set { ___secured_MaxInventorySize = (SecureInt)value; }
        }

        /// <summary>
        /// The three chest fields (94 to 96) name ChestDataProvider as their inspector data
        /// provider. Each stores only an int.
        /// </summary>
        [ProtoMember(94, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Rune Master", DataProviderType = typeof(ChestDataProvider))]
        public int GoldChest
        {
            get { return (int)___secured_GoldChest; }
            set { ___secured_GoldChest = (SecureInt)value; }
        }

        [ProtoMember(95, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Rune Master", DataProviderType = typeof(ChestDataProvider))]
        public int BronzeChest
        {
            get { return (int)___secured_BronzeChest; }
            set { ___secured_BronzeChest = (SecureInt)value; }
        }

        [ProtoMember(96, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Rune Master", DataProviderType = typeof(ChestDataProvider))]
        public int TimeChest
        {
            get { return (int)___secured_TimeChest; }
            set { ___secured_TimeChest = (SecureInt)value; }
        }

        /// <summary>
        /// This is a plain secured int on field 97, and it has no bounds check.
        /// </summary>
        [ProtoMember(97, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Rune Master")]
        public int MultiRunesAmount
        {
            get { return (int)___secured_MultiRunesAmount; }
            set { ___secured_MultiRunesAmount = (SecureInt)value; }
        }

        /// <summary>
        /// This multiplier is stored as a SecureFloat and written to proto field 98 as a fixed
        /// 32-bit float.
        /// </summary>
        [ProtoMember(98, DataFormat = DataFormat.Default)]
        [ShowPropertyInInspector(Category = "Rune Master")]
        public float RuneDustXpExchangeMul
        {
            get { return (float)___secured_RuneDustXpExchangeMul; }
            set { ___secured_RuneDustXpExchangeMul = (SecureFloat)value; }
        }

        [ShowPropertyInInspector(Category = "Rune Master")]
        [ProtoMember(99, DataFormat = DataFormat.Default)]
        public float RuneDustXpEnhanceMul
        {
            get { return (float)___secured_RuneDustXpEnhanceMul; }
            set { ___secured_RuneDustXpEnhanceMul = (SecureFloat)value; }
        }

        /// <summary>
        /// Fields 100 and 101 are separate secured floats, one for each tier. Nothing here links
        /// them to each other or checks their values.
        /// </summary>
        [ShowPropertyInInspector(Category = "Rune Master")]
        [ProtoMember(100, DataFormat = DataFormat.Default)]
        public float XpBonusForScrificedRuneTier2
        {
            get { return (float)___secured_XpBonusForScrificedRuneTier2; }
            set { ___secured_XpBonusForScrificedRuneTier2 = (SecureFloat)value; }
        }

        [ShowPropertyInInspector(Category = "Rune Master")]
        [ProtoMember(101, DataFormat = DataFormat.Default)]
        public float XpBonusForScrificedRuneTier3
        {
            get { return (float)___secured_XpBonusForScrificedRuneTier3; }
            set { ___secured_XpBonusForScrificedRuneTier3 = (SecureFloat)value; }
        }


        #endregion

        #region Bunker

        /// <summary>
        /// Fields 102 and 103 are independent secured ints, and neither is checked against the
        /// other.
        /// </summary>
        [ProtoMember(102, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Bunkers")]
        public int MinLevelStartCooldown
        {
            get { return (int)___secured_MinLevelStartCooldown; }
            set { ___secured_MinLevelStartCooldown = (SecureInt)value; }
        }

        [ShowPropertyInInspector(Category = "Bunkers")]
        [ProtoMember(103, DataFormat = DataFormat.TwosComplement)]
        public int MinLevelWavesCooldown
        {
            get { return (int)___secured_MinLevelWavesCooldown; }
            set { ___secured_MinLevelWavesCooldown = (SecureInt)value; }
        }

        #endregion

        #region Speed Up

        /// <summary>
        /// The four GemsCostRange0N accessors map positions 0 to 3 of m_gemsCostRanges, and each
        /// pads the list before it is used.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        public int GemsCostRange01 { get { GemsCostRanges_EnsureSizeForIndex(0); return m_gemsCostRanges[0]; } set { GemsCostRanges_EnsureSizeForIndex(0); m_gemsCostRanges[0] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        public int GemsCostRange02 { get { GemsCostRanges_EnsureSizeForIndex(1); return m_gemsCostRanges[1]; } set { GemsCostRanges_EnsureSizeForIndex(1); m_gemsCostRanges[1] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        public int GemsCostRange03 { get { GemsCostRanges_EnsureSizeForIndex(2); return m_gemsCostRanges[2]; } set { GemsCostRanges_EnsureSizeForIndex(2); m_gemsCostRanges[2] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        public int GemsCostRange04 { get { GemsCostRanges_EnsureSizeForIndex(3); return m_gemsCostRanges[3]; } set { GemsCostRanges_EnsureSizeForIndex(3); m_gemsCostRanges[3] = value; } }

        /// <summary>
        /// The list is packed into a single length-delimited field. OverwriteList makes protobuf
        /// replace the list instead of appending to it, and ObjectCreationHandling.Replace does the
        /// same for JSON, so loading never mixes old and new entries.
        /// </summary>
        [ProtoMember(104, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> GemsCostRanges {
            // The getter hands out the live backing list, so changes a caller makes to it are
            // saved.
            get { return m_gemsCostRanges; }
            set { m_gemsCostRanges = value; }
        }

        /// <summary>
        /// These accessors cover m_gemsCostPerRange, which is padded separately. Its length is
        /// never checked against GemsCostRanges, so the two lists can differ in size.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        public int GemsCostPerRange01 { get { GemsCostPerRange_EnsureSizeForIndex(0); return m_gemsCostPerRange[0]; } set { GemsCostPerRange_EnsureSizeForIndex(0); m_gemsCostPerRange[0] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        public int GemsCostPerRange02 { get { GemsCostPerRange_EnsureSizeForIndex(1); return m_gemsCostPerRange[1]; } set { GemsCostPerRange_EnsureSizeForIndex(1); m_gemsCostPerRange[1] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        public int GemsCostPerRange03 { get { GemsCostPerRange_EnsureSizeForIndex(2); return m_gemsCostPerRange[2]; } set { GemsCostPerRange_EnsureSizeForIndex(2); m_gemsCostPerRange[2] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        public int GemsCostPerRange04 { get { GemsCostPerRange_EnsureSizeForIndex(3); return m_gemsCostPerRange[3]; } set { GemsCostPerRange_EnsureSizeForIndex(3); m_gemsCostPerRange[3] = value; } }

        /// <summary>
        /// This uses the same packed, replace-on-load settings as GemsCostRanges, on field 105.
        /// </summary>
        [ProtoMember(105, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> GemsCostPerRange {
            get { return m_gemsCostPerRange; }
            set { m_gemsCostPerRange = value; }
        }

        /// <summary>
        /// This is a plain secured int on field 106, and it is not tied to the range lists.
        /// </summary>
        [ShowPropertyInInspector(Category = "Time Acceleration Gems Cost")]
        [ProtoMember(106, DataFormat = DataFormat.TwosComplement)]
        public int FreeAccelerationTime
        {
            get { return (int)___secured_FreeAccelerationTime; }
            set { ___secured_FreeAccelerationTime = (SecureInt)value; }
        }

        #endregion

        #region TownHall

        /// <summary>
        /// The nine TownHallPlatformSize_0N accessors map positions 0 to 8 of
        /// m_platformSizesInternal. Rect is a struct, so a get returns a copy, and only a set
        /// changes the stored entry.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_01 { get { PlatformSizes_EnsureSizeForIndex(0); return m_platformSizesInternal[0]; } set { PlatformSizes_EnsureSizeForIndex(0); m_platformSizesInternal[0] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_02 { get { PlatformSizes_EnsureSizeForIndex(1); return m_platformSizesInternal[1]; } set { PlatformSizes_EnsureSizeForIndex(1); m_platformSizesInternal[1] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_03 { get { PlatformSizes_EnsureSizeForIndex(2); return m_platformSizesInternal[2]; } set { PlatformSizes_EnsureSizeForIndex(2); m_platformSizesInternal[2] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_04 { get { PlatformSizes_EnsureSizeForIndex(3); return m_platformSizesInternal[3]; } set { PlatformSizes_EnsureSizeForIndex(3); m_platformSizesInternal[3] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_05 { get { PlatformSizes_EnsureSizeForIndex(4); return m_platformSizesInternal[4]; } set { PlatformSizes_EnsureSizeForIndex(4); m_platformSizesInternal[4] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_06 { get { PlatformSizes_EnsureSizeForIndex(5); return m_platformSizesInternal[5]; } set { PlatformSizes_EnsureSizeForIndex(5); m_platformSizesInternal[5] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_07 { get { PlatformSizes_EnsureSizeForIndex(6); return m_platformSizesInternal[6]; } set { PlatformSizes_EnsureSizeForIndex(6); m_platformSizesInternal[6] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_08 { get { PlatformSizes_EnsureSizeForIndex(7); return m_platformSizesInternal[7]; } set { PlatformSizes_EnsureSizeForIndex(7); m_platformSizesInternal[7] = value; } }

        /// <summary>
        /// This accessor uses index 8. On an empty list, a read first adds a zero Rect and then
        /// copies it eight times, leaving nine all-zero entries.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Town Hall")]
        public Rect TownHallPlatformSize_09 { get { PlatformSizes_EnsureSizeForIndex(8); return m_platformSizesInternal[8]; } set { PlatformSizes_EnsureSizeForIndex(8); m_platformSizesInternal[8] = value; } }

        /// <summary>
        /// PlatformSizes has no ProtoMember attribute. JSON writes it through
        /// JsonRectArrayConverter, and protobuf reaches it only through
        /// ___PlatformSizesProtoWrapper.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        [JsonConverter(typeof(JsonRectArrayConverter))]
        public List<Rect> PlatformSizes
        {
            get { return m_platformSizesInternal; }
            set { m_platformSizesInternal = value; }
        }

        /// <summary>
        /// The elements are messages rather than scalars, so IsPacked is false. OverwriteList keeps
        /// a load from appending to whatever the wrapper already holds.
        /// </summary>
        [JsonIgnore]
        [ProtoMember(107, DataFormat = DataFormat.Default, IsPacked = false, OverwriteList = true)]
        public List<RectWrapper> ___PlatformSizesProtoWrapper
        {
            get
            {
                // The wrapper is built from PlatformSizes on the first read only. Later reads
                // return that same cached instance.
                if (___m_PlatformSizesProtoWrapperInt == null)
                    ___m_PlatformSizesProtoWrapperInt = new RectListProtoWrapper(PlatformSizes);
                
                return ___m_PlatformSizesProtoWrapperInt;
            }
            // On write, a new wrapper is built from the current PlatformSizes list and the
            // incoming value. It then replaces any cached wrapper.
            set { ___m_PlatformSizesProtoWrapperInt = new RectListProtoWrapper(PlatformSizes, value); }
        }


        #endregion

        #region TownHall Level Limit
        /// <summary>
        /// The six UnitSlotOnThLevel_0N accessors map positions 0 to 5 of m_unitSlotOnThLevel. Both
        /// get and set grow the list through UnitSlotOnThLevels_EnsureSizeForIndex before indexing.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int UnitSlotOnThLevel_01 { get { UnitSlotOnThLevels_EnsureSizeForIndex(0); return m_unitSlotOnThLevel[0]; } set { UnitSlotOnThLevels_EnsureSizeForIndex(0); m_unitSlotOnThLevel[0] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int UnitSlotOnThLevel_02 { get { UnitSlotOnThLevels_EnsureSizeForIndex(1); return m_unitSlotOnThLevel[1]; } set { UnitSlotOnThLevels_EnsureSizeForIndex(1); m_unitSlotOnThLevel[1] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int UnitSlotOnThLevel_03 { get { UnitSlotOnThLevels_EnsureSizeForIndex(2); return m_unitSlotOnThLevel[2]; } set { UnitSlotOnThLevels_EnsureSizeForIndex(2); m_unitSlotOnThLevel[2] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int UnitSlotOnThLevel_04 { get { UnitSlotOnThLevels_EnsureSizeForIndex(3); return m_unitSlotOnThLevel[3]; } set { UnitSlotOnThLevels_EnsureSizeForIndex(3); m_unitSlotOnThLevel[3] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int UnitSlotOnThLevel_05 { get { UnitSlotOnThLevels_EnsureSizeForIndex(4); return m_unitSlotOnThLevel[4]; } set { UnitSlotOnThLevels_EnsureSizeForIndex(4); m_unitSlotOnThLevel[4] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int UnitSlotOnThLevel_06 { get { UnitSlotOnThLevels_EnsureSizeForIndex(5); return m_unitSlotOnThLevel[5]; } set { UnitSlotOnThLevels_EnsureSizeForIndex(5); m_unitSlotOnThLevel[5] = value; } }
        #endregion



        /// <summary>
        /// This makes SummonersCampPrice long enough to index at `index`. New slots repeat the last
        /// existing value, so a list of [100] needing index 2 becomes [100, 100, 100]. The list
        /// must not be null, because the Count check would throw.
        /// </summary>
        private void SummonersCampPrice_EnsureSizeForIndex(int index)
        {
            // Seeding an empty list with 0 gives the loop below a last element to copy. An empty
            // list needing index 1 becomes [0, 0].
            if(SummonersCampPrice.Count == 0)
                SummonersCampPrice.Add(0);

            // The loop stops as soon as Count is greater than index, so a list that is already
            // long enough is left unchanged.
            while (SummonersCampPrice.Count <= index)
                SummonersCampPrice.Add(SummonersCampPrice[SummonersCampPrice.Count - 1]);
        }

        /// <summary>
        /// This follows the same padding rule for the platform rectangles, with new Rect() as the
        /// seed: a zero position and a zero size. Each appended Rect is a value copy of the last
        /// entry.
        /// </summary>
        private void PlatformSizes_EnsureSizeForIndex(int index)
        {
            if (m_platformSizesInternal.Count == 0)
                m_platformSizesInternal.Add(new Rect());

            while (m_platformSizesInternal.Count <= index)
                m_platformSizesInternal.Add(m_platformSizesInternal[m_platformSizesInternal.Count - 1]);
        }

        /// <summary>
        /// This pads m_gemsCostRanges with a seed of 0 and then repeats the last value. For
        /// example, [10, 60] with index 3 becomes [10, 60, 60, 60].
        /// </summary>
        private void GemsCostRanges_EnsureSizeForIndex(int index)
        {
            if (m_gemsCostRanges.Count == 0)
                m_gemsCostRanges.Add(0);

            while (m_gemsCostRanges.Count <= index)
                m_gemsCostRanges.Add(m_gemsCostRanges[m_gemsCostRanges.Count - 1]);
        }

        /// <summary>
        /// This pads m_gemsCostPerRange with the same seed-then-repeat rule. It runs on its own, so
        /// it never reads or changes the ranges list.
        /// </summary>
        private void GemsCostPerRange_EnsureSizeForIndex(int index)
        {
            if (m_gemsCostPerRange.Count == 0)
                m_gemsCostPerRange.Add(0);

            while (m_gemsCostPerRange.Count <= index)
                m_gemsCostPerRange.Add(m_gemsCostPerRange[m_gemsCostPerRange.Count - 1]);
        }

        /// <summary>
        /// This pads m_unitSlotOnThLevel with a seed of 0 and repeats the last value. For example,
        /// [3] with index 5 becomes six entries, all 3.
        /// </summary>
        private void UnitSlotOnThLevels_EnsureSizeForIndex(int index)
        {
            if (m_unitSlotOnThLevel.Count == 0)
                m_unitSlotOnThLevel.Add(0);

            while (m_unitSlotOnThLevel.Count <= index)
                m_unitSlotOnThLevel.Add(m_unitSlotOnThLevel[m_unitSlotOnThLevel.Count - 1]);
        }

        #endregion
    }

    #endregion
}
