/*
 * Holds the data for one solo map or solo task entry: plot text ids, a map asset, rewards,
 * chapter, tutorial script, and a story scene with three character slots. protobuf-net writes the
 * values by the tag numbers on ProtoMember, and the four story lists are also written to JSON. The
 * inspector edits the story through numbered per-slot properties that read and write those lists.
 * Each slot property first calls its list's EnsureSizeForIndex helper, so a list that was loaded
 * shorter than three entries is padded before it is indexed. SoloMissionDataProvider hands the
 * SoloMaps database path to its base provider.
 */
using System;
using System.Collections.Generic;
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    /// <summary>
    /// UseProtoMembersOnly restricts protobuf serialization to members that carry ProtoMember.
    /// Per-slot properties such as Character01 or CharacterText02 are therefore never written, and
    /// their data travels only through the list properties with tags 18 to 21.
    /// </summary>
    [ProtoContract(UseProtoMembersOnly = true)]
    public class SoloMapData : ObjectData
    {
        /// <summary>
        /// Serialized by its integer value, using the implicit numbering SoloMap 0 and SoloTask 1,
        /// here and in SoloTaskData. Reordering or inserting members would change what stored data
        /// decodes to.
        /// </summary>
        public enum MissionType
        {
            SoloMap,
            SoloTask
        }

        /// <summary>
        /// Backing store for StoryCharacters and the Character01 to Character03 slots. It starts
        /// with three zero entries so all three slots can be indexed before any data is loaded.
        /// </summary>
        private List<int> m_characters = new List<int>( new[] { 0, 0, 0 });
        
        /// <summary>
        /// Backing store for StoryCharacterPositions, holding one asset path per character slot.
        /// All three are null until they are set or loaded.
        /// </summary>
        private List<AssetPath<GameObject>> m_characterPrefabPaths = new List<AssetPath<GameObject>>(new[] { (AssetPath<GameObject>)null, (AssetPath<GameObject>)null, (AssetPath<GameObject>)null });

        /// <summary>
        /// Backing store for StoryTexts, with three empty strings by default.
        /// </summary>
        private List<string> m_storyTexts = new List<string>(new[] {"", "", ""});

        /// <summary>
        /// Backing store for StoryCharactersAnims, with three zeros by default.
        /// </summary>
        private List<int> m_charactersAnims = new List<int>(new[] {0, 0, 0});

        /// <summary>
        /// Tag numbers identify fields in stored data, so changing a tag would make existing data
        /// load into a different property.
        /// </summary>
        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public MissionType Type { get; set; }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(2, DataFormat = DataFormat.Default)]
        public AssetPath<TextAsset> MapPath { get; set; }

        /// <summary>
        /// The id is held in a SecureInt and cast to and from int on every get and set. Each int
        /// property below with a ___secured_ field follows the same pattern.
        /// </summary>
        private SecureInt ___secured_ParentMission  = new SecureInt(0);
        /// <summary>
        /// DataProviderType names SoloMissionDataProvider, whose base is given the SoloMaps.db
        /// path.
        /// </summary>
        [ShowPropertyInInspector(Category = "Plot", DataProviderType = typeof(SoloMissionDataProvider))]
        [ProtoMember(3, DataFormat = DataFormat.TwosComplement)]
        public int ParentMission 
        {
            get { return (int)___secured_ParentMission; }
            set { ___secured_ParentMission = value; }
        }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(4, DataFormat = DataFormat.Default)]
        public string DisplayNameId { get; set; }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(5, DataFormat = DataFormat.Default)]
        public string DescriptionDisplayId { get; set; }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(6, DataFormat = DataFormat.Default)]
        public string ObjectiveDisplayId { get; set; }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(7, DataFormat = DataFormat.Default)]
        public bool Boss { get; set; }

        private SecureInt ___secured_GatchaMachine  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Reward",  DataProviderType = typeof(RunesGatchaMachineDataProvider))]
        [ProtoMember(8, DataFormat = DataFormat.TwosComplement)]
        public int GatchaMachine 
        {
            get { return (int)___secured_GatchaMachine; }
            set { ___secured_GatchaMachine = value; }
        }

        private SecureInt ___secured_SoftReward1  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Reward")]
        [ProtoMember(9, DataFormat = DataFormat.TwosComplement)]
        public int SoftReward1 
        {
            get { return (int)___secured_SoftReward1; }
            set { ___secured_SoftReward1 = value; }
        }

        private SecureInt ___secured_SoftReward2  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Reward")]
        [ProtoMember(10, DataFormat = DataFormat.TwosComplement)]
        public int SoftReward2 
        {
            get { return (int)___secured_SoftReward2; }
            set { ___secured_SoftReward2 = value; }
        }

        private SecureInt ___secured_SoftReward3  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Reward")]
        [ProtoMember(11, DataFormat = DataFormat.TwosComplement)]
        public int SoftReward3 
        {
            get { return (int)___secured_SoftReward3; }
            set { ___secured_SoftReward3 = value; }
        }

        private SecureInt ___secured_HardReward1  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Reward")]
        [ProtoMember(12, DataFormat = DataFormat.TwosComplement)]
        public int HardReward1 
        {
            get { return (int)___secured_HardReward1; }
            set { ___secured_HardReward1 = value; }
        }

        private SecureInt ___secured_ItemReward  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Reward", DataProviderType = typeof(ItemDataProvider))]
        [ProtoMember(13, DataFormat = DataFormat.TwosComplement)]
        public int ItemReward 
        {
            get { return (int)___secured_ItemReward; }
            set { ___secured_ItemReward = value; }
        }

        private SecureInt ___secured_FreeSquadCapacity  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Reward")]
        [ProtoMember(14, DataFormat = DataFormat.TwosComplement)]
        public int FreeSquadCapacity 
        {
            get { return (int)___secured_FreeSquadCapacity; }
            set { ___secured_FreeSquadCapacity = value; }
        }

        private SecureInt ___secured_Chapter  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Plot Map", DataProviderType = typeof(SoloChapterDataProvider))]
        [ProtoMember(15, DataFormat = DataFormat.TwosComplement)]
        public int Chapter 
        {
            get { return (int)___secured_Chapter; }
            set { ___secured_Chapter = value; }
        }

        private SecureInt ___secured_TutorialScript  = new SecureInt(0);
        [ShowPropertyInInspector(Category = "Tutorial", DataProviderType = typeof(TutorialScriptDataProvider))]
        [ProtoMember(16, DataFormat = DataFormat.TwosComplement)]
        public int TutorialScript 
        {
            get { return (int)___secured_TutorialScript; }
            set { ___secured_TutorialScript = value; }
        }

        [ShowPropertyInInspector(Category = "Story")]
        [ProtoMember(17, DataFormat = DataFormat.Default)]
        public AssetPath<GameObject> BackgroundObject { get; set; }

        /// <summary>
        /// Slot properties are JsonIgnore and have no ProtoMember, so they exist only for editing.
        /// Because EnsureSizeForIndex runs before the index, even reading a slot can grow
        /// m_characters.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story", DataProviderType = typeof(CharactersDataProvider))]
        public int Character01 { get { ___StoryCharacters_EnsureSizeForIndex(0);  return m_characters[0]; } set { ___StoryCharacters_EnsureSizeForIndex(0);  m_characters[0] = value; } }
        
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story", DataProviderType = typeof(CharactersDataProvider))]
        public int Character02 { get { ___StoryCharacters_EnsureSizeForIndex(1);  return m_characters[1]; } set { ___StoryCharacters_EnsureSizeForIndex(1);  m_characters[1] = value; } }
        
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story", DataProviderType = typeof(CharactersDataProvider))]
        public int Character03 { get { ___StoryCharacters_EnsureSizeForIndex(2);  return m_characters[2]; } set { ___StoryCharacters_EnsureSizeForIndex(2);  m_characters[2] = value; } }

        /// <summary>
        /// Makes index valid: an empty list is first seeded with 0, then the last element is
        /// repeated until Count exceeds index. Example: a loaded list [7] with index 2 becomes [7,
        /// 7, 7], so Character03 reads 7 instead of throwing. A list already long enough is left as
        /// is, and entries past the third are kept.
        /// </summary>
        private void ___StoryCharacters_EnsureSizeForIndex( int   index )
        {
            if( m_characters.Count == 0 ) { m_characters.Add( 0 ); }
            while( m_characters.Count <= index ) { m_characters.Add( m_characters[ m_characters.Count - 1 ] ); }
        }

        /// <summary>
        /// OverwriteList makes protobuf-net replace the list rather than append to it. Without it,
        /// loaded entries would follow the three defaults from the field initializer, giving six or
        /// more. IsPacked writes all the ints in one length-delimited field.
        /// </summary>
        [ProtoMember(18, DataFormat = DataFormat.TwosComplement, IsPacked = true , OverwriteList = true)]
        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        public List<int> StoryCharacters
        {
            // Returns the live list, so changes a caller makes to it show up in the Character slot
            // properties.
            get { return m_characters; }
            set { m_characters = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public AssetPath<GameObject> CharacterPosition01 { get { ___StoryCharacterPositions_EnsureSizeForIndex(0);  return m_characterPrefabPaths[0]; } set { ___StoryCharacterPositions_EnsureSizeForIndex(0);  m_characterPrefabPaths[0] = value; } }
        
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public AssetPath<GameObject> CharacterPosition02 { get { ___StoryCharacterPositions_EnsureSizeForIndex(1);  return m_characterPrefabPaths[1]; } set { ___StoryCharacterPositions_EnsureSizeForIndex(1);  m_characterPrefabPaths[1] = value; } }
        
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public AssetPath<GameObject> CharacterPosition03 { get { ___StoryCharacterPositions_EnsureSizeForIndex(2);  return m_characterPrefabPaths[2]; } set { ___StoryCharacterPositions_EnsureSizeForIndex(2);  m_characterPrefabPaths[2] = value; } }

        /// <summary>
        /// Same padding rule as for characters, but an empty list is seeded with a null path.
        /// Example: [p] at index 2 becomes [p, p, p].
        /// </summary>
        private void ___StoryCharacterPositions_EnsureSizeForIndex( int   index )
        {
            if( m_characterPrefabPaths.Count == 0 ) { m_characterPrefabPaths.Add( null ); }
            while( m_characterPrefabPaths.Count <= index ) { m_characterPrefabPaths.Add( m_characterPrefabPaths[ m_characterPrefabPaths.Count - 1 ] ); }
        }

        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        [ProtoMember(19, DataFormat = DataFormat.Default, IsPacked = false, OverwriteList = true)]
        public List<AssetPath<GameObject>> StoryCharacterPositions
        {
            get { return m_characterPrefabPaths; }
            set { m_characterPrefabPaths = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public string CharacterText01 { get { ___StoryTexts_EnsureSizeForIndex(0);  return m_storyTexts[0]; } set { ___StoryTexts_EnsureSizeForIndex(0);  m_storyTexts[0] = value; } }
        
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public string CharacterText02 { get { ___StoryTexts_EnsureSizeForIndex(1);  return m_storyTexts[1]; } set { ___StoryTexts_EnsureSizeForIndex(1);  m_storyTexts[1] = value; } }
        
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public string CharacterText03 { get { ___StoryTexts_EnsureSizeForIndex(2);  return m_storyTexts[2]; } set { ___StoryTexts_EnsureSizeForIndex(2);  m_storyTexts[2] = value; } }

        /// <summary>
        /// An empty list is seeded with an empty string, then the last text is repeated. Example:
        /// ["a", "b"] at index 2 becomes ["a", "b", "b"], so CharacterText03 reads "b".
        /// </summary>
        private void ___StoryTexts_EnsureSizeForIndex( int   index )
        {
            if( m_storyTexts.Count == 0 ) { m_storyTexts.Add( "" ); }
            while( m_storyTexts.Count <= index ) { m_storyTexts.Add( m_storyTexts[ m_storyTexts.Count - 1 ] ); }
        }

        /// <summary>
        /// Strings are written unpacked, one field occurrence per entry. OverwriteList replaces the
        /// three default empty strings on load.
        /// </summary>
        [ProtoMember(20, DataFormat = DataFormat.Default, IsPacked = false, OverwriteList = true)]
        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        public List<string> StoryTexts
        {
            get { return m_storyTexts; }
            set { m_storyTexts = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public int CharacterAnim01 { get { ___StoryCharactersAnims_EnsureSizeForIndex(0);  return m_charactersAnims[0]; } set { ___StoryCharactersAnims_EnsureSizeForIndex(0);  m_charactersAnims[0] = value; } }
        
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public int CharacterAnim02 { get { ___StoryCharactersAnims_EnsureSizeForIndex(1);  return m_charactersAnims[1]; } set { ___StoryCharactersAnims_EnsureSizeForIndex(1);  m_charactersAnims[1] = value; } }
        
        [Newtonsoft.Json.JsonIgnore]
        [ShowPropertyInInspector(Category = "Story")]
        public int CharacterAnim03 { get { ___StoryCharactersAnims_EnsureSizeForIndex(2);  return m_charactersAnims[2]; } set { ___StoryCharactersAnims_EnsureSizeForIndex(2);  m_charactersAnims[2] = value; } }

        /// <summary>
        /// Same padding rule for animation values: seed 0 when the list is empty, then copy the
        /// last value forward.
        /// </summary>
        private void ___StoryCharactersAnims_EnsureSizeForIndex( int   index )
        {
            if( m_charactersAnims.Count == 0 ) { m_charactersAnims.Add( 0 ); }
            while( m_charactersAnims.Count <= index ) { m_charactersAnims.Add( m_charactersAnims[ m_charactersAnims.Count - 1 ] ); }
        }

        /// <summary>
        /// Packed ints with OverwriteList, as in StoryCharacters, so loaded values replace the
        /// three zero defaults instead of following them.
        /// </summary>
        [ProtoMember(21, DataFormat = DataFormat.TwosComplement, IsPacked = true , OverwriteList = true)]
        [Newtonsoft.Json.JsonProperty(ObjectCreationHandling = Newtonsoft.Json.ObjectCreationHandling.Replace)]
        public List<int> StoryCharactersAnims
        {
            get { return m_charactersAnims; }
            set { m_charactersAnims = value; }
        }
    }

    /// <summary>
    /// Passes the game instance and the SoloMaps database path to ObjectDataProvider and adds
    /// nothing else.
    /// </summary>
    class SoloMissionDataProvider : ObjectDataProvider
    {
        public SoloMissionDataProvider(DalviVan.GameFramework.GameBase baseGame) : base(baseGame, "Bundles/ObjectsData/SoloMaps.db")
        {
        }
    }
}
