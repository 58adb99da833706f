/*
 * Holds the data for one solo task entry. It stores parent, chapter, show-me script and
 * achievement ids, text ids for name, description and objective, a priority, four currency rewards
 * and a mission type. Each int is kept in a SecureInt field and cast on every access, and
 * protobuf-net writes the members under tags 1 to 13. SoloTaskDataProvider gives its base the
 * SoloTasks database path.
 */
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;

namespace Phoenix
{
    /// <summary>
    /// Only members with ProtoMember are serialized. Tags here are numbered independently of
    /// SoloMapData, so ParentMission is tag 1 here but tag 3 there.
    /// </summary>
    [ProtoContract(UseProtoMembersOnly = true)]
    public class SoloTaskData : ObjectData
    {
        private SecureInt ___secured_ParentMission  = new SecureInt(0);
        /// <summary>
        /// This ParentMission names SoloTaskDataProvider, which points at SoloTasks.db.
        /// SoloMapData's ParentMission names SoloMissionDataProvider instead.
        /// </summary>
        [ShowPropertyInInspector(Category = "Plot", DataProviderType = typeof(SoloTaskDataProvider))]
        [ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
        public int ParentMission 
        {
            get { return (int)___secured_ParentMission; }
            set { ___secured_ParentMission = value; }
        }

        private SecureInt ___secured_Chapter  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Plot", DataProviderType = typeof(SoloChapterDataProvider))]
        [ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
        public int Chapter 
        {
            get { return (int)___secured_Chapter; }
            set { ___secured_Chapter = value; }
        }

        private SecureInt ___secured_ShowMeScript  = new SecureInt(0);
        /// <summary>
        /// Uses TutorialScriptDataProvider, the same provider named by SoloMapData.TutorialScript.
        /// </summary>
        [ShowPropertyInInspector(Category = "Plot", DataProviderType = typeof(TutorialScriptDataProvider))]
        [ProtoMember(3, DataFormat = DataFormat.TwosComplement)]
        public int ShowMeScript 
        {
            get { return (int)___secured_ShowMeScript; }
            set { ___secured_ShowMeScript = value; }
        }

        private SecureInt ___secured_AchievementId  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Plot", DataProviderType = typeof(AchievementDataProvider))]
        [ProtoMember(4, DataFormat = DataFormat.TwosComplement)]
        public int AchievementId 
        {
            get { return (int)___secured_AchievementId; }
            set { ___secured_AchievementId = value; }
        }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(5, DataFormat = DataFormat.Default)]
        public string DisplayNameId { get; set; }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(6, DataFormat = DataFormat.Default)]
        public string DescriptionDisplayId { get; set; }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(7, DataFormat = DataFormat.Default)]
        public string ObjectiveDisplayId { get; set; }

        private SecureInt ___secured_Priority  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(8, DataFormat = DataFormat.TwosComplement)]
        public int Priority 
        {
            get { return (int)___secured_Priority; }
            set { ___secured_Priority = value; }
        }

        private SecureInt ___secured_SoftReward1  = new SecureInt(0);
        /// <summary>
        /// The category string here is "Rewards", while SoloMapData groups the same reward fields
        /// under "Reward".
        /// </summary>
        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(9, DataFormat = DataFormat.TwosComplement)]
        public int SoftReward1 
        {
            get { return (int)___secured_SoftReward1; }
            set { ___secured_SoftReward1 = value; }
        }

        private SecureInt ___secured_SoftReward2  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(10, DataFormat = DataFormat.TwosComplement)]
        public int SoftReward2 
        {
            get { return (int)___secured_SoftReward2; }
            set { ___secured_SoftReward2 = value; }
        }

        private SecureInt ___secured_SoftReward3  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(11, DataFormat = DataFormat.TwosComplement)]
        public int SoftReward3 
        {
            get { return (int)___secured_SoftReward3; }
            set { ___secured_SoftReward3 = value; }
        }

        private SecureInt ___secured_HardReward1  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(12, DataFormat = DataFormat.TwosComplement)]
        public int HardReward1 
        {
            get { return (int)___secured_HardReward1; }
            set { ___secured_HardReward1 = value; }
        }

        /// <summary>
        /// Reuses SoloMapData.MissionType, so both kinds of entry share the values SoloMap 0 and
        /// SoloTask 1. Tag 13 stores that integer value.
        /// </summary>
        [ShowPropertyInInspector(Category = "Type")]
        [ProtoMember(13, DataFormat = DataFormat.Default)]
        public SoloMapData.MissionType MissionType { get; set; }
    }

    /// <summary>
    /// Passes the game instance and the SoloTasks database path to ObjectDataProvider and adds
    /// nothing else.
    /// </summary>
    class SoloTaskDataProvider : ObjectDataProvider
    {
        public SoloTaskDataProvider(DalviVan.GameFramework.GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/SoloTasks.db")
        {
        }
    }
}
