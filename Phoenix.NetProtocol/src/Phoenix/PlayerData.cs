/*
 * Defines the protobuf-net message types for a player's stored data: map buildings with position,
 * level and a timed action; the map itself; currencies; a spell deck; unit and spell unlocks;
 * runes and items; and solo-mode progress with tutorial flags. Private fields hold the values and
 * ProtoMember-tagged properties expose them to the serializer, and every property setter first
 * calls ServerSecurityCheck.CheckIfExecutedOnServer, which throws unless one of that class's
 * static flags is true. Collections are get-only, readonly SecurityCheckList<T> instances whose
 * declared mutators run the same check. Because protobuf-net assigns through those setters while
 * deserializing, a flag must be raised before any message is read into these objects.
 */
using System;

using ProtoBuf;
using System.ComponentModel;
namespace Phoenix
{
    /// <summary>
    /// One building on a player's map: an ID, X/Y coordinates, a level, an optional unit entity, a
    /// pending action with a timestamp and parameter, and a list of ints under BunkerWaveUnits.
    /// Wire identity comes from the ProtoMember numbers (1–5, 10, 30–32, 42), not from property or
    /// Name strings, so renumbering or reusing a tag breaks reading data already written.
    /// </summary>
    [ProtoContract(Name = "PlayerMapBuilding")]
    public class PlayerMapBuilding : IExtensible
    {
        private int _ID;
        private int _X;
        private int _Y;
        private int _UniqueID;
        private int _BuildingLevel;
        /// <summary>
        /// Starts at -1 to match DefaultValue(-1) on UnitEntityID. protobuf-net skips a value equal
        /// to the declared default when writing, and leaves the field initializer in place when the
        /// tag is absent, so -1 round-trips only because the two agree; if one changed alone, a -1
        /// would be omitted on write and read back as something else.
        /// </summary>
        private int _UnitEntityID = -1;
        private BuildingAction _Action;
        private long _ActionTimeStamp;
        private int _ActionParam;
        /// <summary>
        /// Readonly with a get-only property, so the serializer appends into this same instance and
        /// callers can only change it through the list's own methods, never replace it.
        /// </summary>
        private readonly SecurityCheckList<int> _BunkerWaveUnits = new SecurityCheckList<int>();

        public PlayerMapBuilding() {}
		
        /// <summary>
        /// IsRequired = true makes protobuf-net write this tag even when the value is 0;
        /// TwosComplement encodes it as a plain varint, so a negative ID takes ten bytes on the
        /// wire.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set
            {
                // Throws unless ServerSecurityCheck.IsExecutingOnServer or
                // IsPlayerDataInitializing is true; deserialization also goes through this setter,
                // so the same flag rule applies to loading as to editing.
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _ID = value;
            }
        }
		
        [ProtoMember(2, IsRequired = true, Name = "X", DataFormat = DataFormat.TwosComplement)]
        public int X
        {
            get { return _X; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _X = value;
            }
        }
		
        [ProtoMember(3, IsRequired = true, Name = "Y", DataFormat = DataFormat.TwosComplement)]
        public int Y
        {
            get { return _Y; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _Y = value;
            }
        }
		
        /// <summary>
        /// Optional with DefaultValue(0): a zero UniqueID is not written and a missing tag leaves
        /// the field at 0, so after a round trip 0 cannot be told apart from a value that was never
        /// set.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "UniqueID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int UniqueID
        {
            get { return _UniqueID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _UniqueID = value;
            }
        }
		
        [ProtoMember(5, IsRequired = true, Name = "BuildingLevel", DataFormat = DataFormat.TwosComplement)]
        public int BuildingLevel
        {
            get { return _BuildingLevel; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _BuildingLevel = value;
            }
        }
		
        [ProtoMember(10, IsRequired = false, Name = "UnitEntityID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(-1)]
        public int UnitEntityID
        {
            get { return _UnitEntityID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _UnitEntityID = value;
            }
        }

        /// <summary>
        /// Each member other than NONE is a distinct power of two, 1 through 128, occupying bits 0
        /// to 7. ProtoEnum Value is the number put on the wire, here equal to the C# value;
        /// renaming a member leaves stored data readable, while changing a Value does not.
        /// </summary>
        [ProtoContract(Name = "BuildingAction")]
        public enum BuildingAction
        {
			
            [ProtoEnum(Name = "NONE", Value = 0)]
            NONE = 0,
			
            [ProtoEnum(Name = "UPGRADE", Value = 1)]
            UPGRADE = 1,
			
            [ProtoEnum(Name = "PRODUCTION", Value = 2)]
            PRODUCTION = 2,
			
            [ProtoEnum(Name = "UPGRADE_TROOP", Value = 4)]
            UPGRADE_TROOP = 4,
			
            [ProtoEnum(Name = "REFUEL", Value = 8)]
            REFUEL = 8,
			
            [ProtoEnum(Name = "SWITCHING", Value = 16)]
            SWITCHING = 16,
			
            [ProtoEnum(Name = "UPGRADE_SPELL", Value = 32)]
            UPGRADE_SPELL = 32,
			
            [ProtoEnum(Name = "BUILDING", Value = 64)]
            BUILDING = 64,
			
            [ProtoEnum(Name = "REMOVING", Value = 128)]
            REMOVING = 128
        }
		
        /// <summary>
        /// Optional with default NONE, so a building with no action writes no tag 30, and reading a
        /// building without it yields NONE, which is also the field's zero value.
        /// </summary>
        [ProtoMember(30, IsRequired = false, Name = "Action", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(BuildingAction.NONE)]
        public BuildingAction Action
        {
            get { return _Action; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _Action = value;
            }
        }
		
        /// <summary>
        /// A long, so values beyond int range are kept; 0 is the default and is left off the wire.
        /// </summary>
        [ProtoMember(31, IsRequired = false, Name = "ActionTimeStamp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long ActionTimeStamp
        {
            get { return _ActionTimeStamp; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _ActionTimeStamp = value;
            }
        }
		
        /// <summary>
        /// Unlike Action and ActionTimeStamp, this is required, so every building writes tag 32,
        /// even with Action NONE and a parameter of 0.
        /// </summary>
        [ProtoMember(32, IsRequired = true, Name = "ActionParam", DataFormat = DataFormat.TwosComplement)]
        public int ActionParam
        {
            get { return _ActionParam; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _ActionParam = value;
            }
        }
		
        /// <summary>
        /// Not marked IsPacked, so protobuf-net writes each int as its own tag-42 entry rather than
        /// one packed block; tag 42 also needs a two-byte key, since only tags 1–15 fit in one
        /// byte.
        /// </summary>
        [ProtoMember(42, Name = "BunkerWaveUnits", DataFormat = DataFormat.TwosComplement)]
        public SecurityCheckList<int> BunkerWaveUnits
        {
            get { return _BunkerWaveUnits; }
        }
		
        /// <summary>
        /// Holds fields read from the wire that match no ProtoMember here, so they are written back
        /// out on reserialization instead of being lost; Extensible.GetExtensionObject creates it
        /// lazily, only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The player's map: a NextUniqueID counter, the list of buildings, a solo-map flag and a
    /// worker count. NextUniqueID and Workers both start at 1 and declare DefaultValue(1), so a
    /// fresh map writes neither tag and a reader that finds neither gets 1 back for each.
    /// </summary>
    [ProtoContract(Name = "PlayerMap")]
    public class PlayerMap : IExtensible
    {
        private int _NextUniqueID = 1;
        private readonly SecurityCheckList<PlayerMapBuilding> _Buildings = new SecurityCheckList<PlayerMapBuilding>();
        private bool _IsSoloMap;
        private int _Workers = 1;

        public PlayerMap() {}
		
        [ProtoMember(1, IsRequired = false, Name = "NextUniqueID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(1)]
        public int NextUniqueID
        {
            get { return _NextUniqueID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _NextUniqueID = value;
            }
        }
        /// <summary>
        /// DataFormat.Default writes each building as a nested length-prefixed message under tag
        /// 10, one entry per element, in list order.
        /// </summary>
        [ProtoMember(10, Name = "Buildings", DataFormat = DataFormat.Default)]
        public SecurityCheckList<PlayerMapBuilding> Buildings
        {
            get { return _Buildings; }
        }
        [ProtoMember(11, IsRequired = false, Name = "IsSoloMap", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool IsSoloMap
        {
            get { return _IsSoloMap; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _IsSoloMap = value;
            }
        }
		
        [ProtoMember(12, IsRequired = false, Name = "Workers", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(1)]
        public int Workers
        {
            get { return _Workers; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _Workers = value;
            }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries a single required spell ID, written even when it is 0, plus the usual extension
    /// store for unknown fields.
    /// </summary>
    [ProtoContract(Name = "PlayerSpell")]
    public class PlayerSpell : IExtensible
    {
        private int _ID;

        public PlayerSpell() {}
		
        [ProtoMember(1, IsRequired = true, Name = "ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _ID = value;
            }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Four soft currencies on tags 1–4 and a hard currency on tag 50, all optional ints defaulting
    /// to 0, so a bank with every balance at zero writes none of these tags. Being int, each
    /// balance tops out at 2,147,483,647.
    /// </summary>
    [ProtoContract(Name = "ResourcesBank")]
    public class ResourcesBank : IExtensible
    {
        private int _SoftCurrency1;
        private int _SoftCurrency2;
        private int _SoftCurrency3;
        private int _SoftCurrency4;
        private int _HardCurrency;

        public ResourcesBank() {}
		
        [ProtoMember(1, IsRequired = false, Name = "SoftCurrency1", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int SoftCurrency1
        {
            get { return _SoftCurrency1; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _SoftCurrency1 = value;
            }
        }
		
        [ProtoMember(2, IsRequired = false, Name = "SoftCurrency2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int SoftCurrency2
        {
            get { return _SoftCurrency2; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _SoftCurrency2 = value;
            }
        }
		
        [ProtoMember(3, IsRequired = false, Name = "SoftCurrency3", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int SoftCurrency3
        {
            get { return _SoftCurrency3; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _SoftCurrency3 = value;
            }
        }
		
        [ProtoMember(4, IsRequired = false, Name = "SoftCurrency4", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int SoftCurrency4
        {
            get { return _SoftCurrency4; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _SoftCurrency4 = value;
            }
        }
		
        [ProtoMember(50, IsRequired = false, Name = "HardCurrency", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int HardCurrency
        {
            get { return _HardCurrency; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _HardCurrency = value;
            }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Only the SpellsIndexes list is serialized; it has no setter and is filled in place, and
    /// repeated protobuf entries keep their order, so index order survives a round trip.
    /// </summary>
    [ProtoContract(Name = "PlayerDeck")]
    public class PlayerDeck : IExtensible
    {
        private readonly SecurityCheckList<int> _SpellsIndexes = new SecurityCheckList<int>();
		
        [ProtoMember(1, Name = "SpellsIndexes", DataFormat = DataFormat.TwosComplement)]
        public SecurityCheckList<int> SpellsIndexes
        {
            get { return _SpellsIndexes; }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// All three fields are required, so each entry writes DatabaseID, Level and Rune even when
    /// they are 0. Rune here is an int property, distinct from the Rune class further down.
    /// </summary>
    [ProtoContract(Name = "UnlockEntity")]
    public class UnlockEntity : IExtensible
    {
        private int _DatabaseID;
        private int _Level;
        private int _Rune;

        public UnlockEntity() {}
		
        [ProtoMember(1, IsRequired = true, Name = "DatabaseID", DataFormat = DataFormat.TwosComplement)]
        public int DatabaseID
        {
            get { return _DatabaseID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _DatabaseID = value;
            }
        }
		
        [ProtoMember(2, IsRequired = true, Name = "Level", DataFormat = DataFormat.TwosComplement)]
        public int Level
        {
            get { return _Level; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _Level = value;
            }
        }
		
        [ProtoMember(3, IsRequired = true, Name = "Rune", DataFormat = DataFormat.TwosComplement)]
        public int Rune
        {
            get { return _Rune; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _Rune = value;
            }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// The same UnlockEntity type is used for both lists, so which list, tag 10 or tag 11, an entry
    /// sits in is the only thing that separates units from spells.
    /// </summary>
    [ProtoContract(Name = "Unlocks")]
    public class Unlocks : IExtensible
    {
        private readonly SecurityCheckList<UnlockEntity> _Units = new SecurityCheckList<UnlockEntity>();
        private readonly SecurityCheckList<UnlockEntity> _Spells = new SecurityCheckList<UnlockEntity>();
		
        [ProtoMember(10, Name = "Units", DataFormat = DataFormat.Default)]
        public SecurityCheckList<UnlockEntity> Units
        {
            get { return _Units; }
        }
        [ProtoMember(11, Name = "Spells", DataFormat = DataFormat.Default)]
        public SecurityCheckList<UnlockEntity> Spells
        {
            get { return _Spells; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Tags 1, 2, 4 and 10 are assigned and 3 is not, so a tag-3 value in incoming data lands in
    /// the extension object rather than in any property.
    /// </summary>
    [ProtoContract(Name = "Rune")]
    public class Rune : IExtensible
    {
        private int _InventoryID;
        private int _DatabaseID;
        private int _Xp;
        /// <summary>
        /// Starts true to match DefaultValue(true): a rune with New still true writes no tag 10,
        /// and only New = false reaches the wire.
        /// </summary>
        private bool _New = true;

        public Rune() {}
		
        [ProtoMember(1, IsRequired = true, Name = "InventoryID", DataFormat = DataFormat.TwosComplement)]
        public int InventoryID
        {
            get { return _InventoryID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _InventoryID = value;
            }
        }
		
        [ProtoMember(2, IsRequired = true, Name = "DatabaseID", DataFormat = DataFormat.TwosComplement)]
        public int DatabaseID
        {
            get { return _DatabaseID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _DatabaseID = value;
            }
        }
		
        [ProtoMember(4, IsRequired = true, Name = "Xp", DataFormat = DataFormat.TwosComplement)]
        public int Xp
        {
            get { return _Xp; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _Xp = value;
            }
        }
		
        [ProtoMember(10, IsRequired = false, Name = "New", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool New
        {
            get { return _New; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _New = value;
            }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Same layout as Rune without Xp: InventoryID and DatabaseID are required, and New is optional
    /// and true by default, written only when false.
    /// </summary>
    [ProtoContract(Name = "Item")]
    public class Item : IExtensible
    {
        private int _InventoryID;
        private int _DatabaseID;
        private bool _New = true;

        public Item() {}
		
        [ProtoMember(1, IsRequired = true, Name = "InventoryID", DataFormat = DataFormat.TwosComplement)]
        public int InventoryID
        {
            get { return _InventoryID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _InventoryID = value;
            }
        }
		
        [ProtoMember(2, IsRequired = true, Name = "DatabaseID", DataFormat = DataFormat.TwosComplement)]
        public int DatabaseID
        {
            get { return _DatabaseID; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _DatabaseID = value;
            }
        }
		
        [ProtoMember(10, IsRequired = false, Name = "New", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool New
        {
            get { return _New; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _New = value;
            }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Runes on tag 1 and Items on tag 2, each a list of nested messages that the serializer fills
    /// in place.
    /// </summary>
    [ProtoContract(Name = "Inventory")]
    public class Inventory : IExtensible
    {
        private readonly SecurityCheckList<Rune> _Runes = new SecurityCheckList<Rune>();
        private readonly SecurityCheckList<Item> _Items = new SecurityCheckList<Item>();
		
        [ProtoMember(1, Name = "Runes", DataFormat = DataFormat.Default)]
        public SecurityCheckList<Rune> Runes
        {
            get { return _Runes; }
        }
		
        [ProtoMember(2, Name = "Items", DataFormat = DataFormat.Default)]
        public SecurityCheckList<Item> Items
        {
            get { return _Items; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// SoloMissionId is always written; Resource1 and Resource2 default to 0 and are omitted when
    /// zero.
    /// </summary>
    [ProtoContract(Name = "MissionLoot")]
    public class MissionLoot : IExtensible
    {
        private int _SoloMissionId;
        private int _Resource1;
        private int _Resource2;

        public MissionLoot() {}
		
        [ProtoMember(1, IsRequired = true, Name = "SoloMissionId", DataFormat = DataFormat.TwosComplement)]
        public int SoloMissionId
        {
            get { return _SoloMissionId; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _SoloMissionId = value;
            }
        }
		
        [ProtoMember(2, IsRequired = false, Name = "Resource1", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Resource1
        {
            get { return _Resource1; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _Resource1 = value;
            }
        }
		
        [ProtoMember(3, IsRequired = false, Name = "Resource2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Resource2
        {
            get { return _Resource2; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _Resource2 = value;
            }
        }
		
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Solo-mode state: lists of ulong, int and bool values, a list of MissionLoot entries, a ulong
    /// tutorial progress value, a tutorial sequence string and a nested TutorialSequences object.
    /// Tags run from 2 to 12, with tag 1 unassigned.
    /// </summary>
    [ProtoContract(Name = "SoloMode")]
    public class SoloMode : IExtensible
    {
        /// <summary>
        /// For an unsigned type, TwosComplement is a plain varint; none of these lists is packed,
        /// so every element carries its own tag.
        /// </summary>
        private readonly SecurityCheckList<ulong> _MissionProgress = new SecurityCheckList<ulong>();
        private readonly SecurityCheckList<ulong> _RewardsCollected = new SecurityCheckList<ulong>();
        private readonly SecurityCheckList<int> _CurrentTask = new SecurityCheckList<int>();
        private readonly SecurityCheckList<int> _TaskRewardsQueue = new SecurityCheckList<int>();
        private readonly SecurityCheckList<ulong> _TaskProgress = new SecurityCheckList<ulong>();
        private readonly SecurityCheckList<ulong> _StarsCollected = new SecurityCheckList<ulong>();
        private readonly SecurityCheckList<bool> _ChestsCollected = new SecurityCheckList<bool>();
        private readonly SecurityCheckList<MissionLoot> _MissionLootData = new SecurityCheckList<MissionLoot>();
        private ulong _TutorialProgress;
        private string _TutorialSequence = "";
        /// <summary>
        /// Left null; since its DefaultValue is also null, a message without tag 12 leaves it null,
        /// so code reading StartedSequences must check for null before touching its flags.
        /// </summary>
        private TutorialSequences _StartedSequences;

        public SoloMode() {}

        [ProtoMember(2, Name = "MissionProgress", DataFormat = DataFormat.TwosComplement)]
        public SecurityCheckList<ulong> MissionProgress
        {
            get { return _MissionProgress; }
        }

        [ProtoMember(3, Name = "RewardsCollected", DataFormat = DataFormat.TwosComplement)]
        public SecurityCheckList<ulong> RewardsCollected
        {
            get { return _RewardsCollected; }
        }

        [ProtoMember(4, Name = "CurrentTask", DataFormat = DataFormat.TwosComplement)]
        public SecurityCheckList<int> CurrentTask
        {
            get { return _CurrentTask; }
        }

        [ProtoMember(5, Name = "TaskRewardsQueue", DataFormat = DataFormat.TwosComplement)]
        public SecurityCheckList<int> TaskRewardsQueue
        {
            get { return _TaskRewardsQueue; }
        }
		
        [ProtoMember(6, Name = "TaskProgress", DataFormat = DataFormat.TwosComplement)]
        public SecurityCheckList<ulong> TaskProgress
        {
            get { return _TaskProgress; }
        }
		
        [ProtoMember(7, Name = "StarsCollected", DataFormat = DataFormat.TwosComplement)]
        public SecurityCheckList<ulong> StarsCollected
        {
            get { return _StarsCollected; }
        }
		
        [ProtoMember(8, Name = "ChestsCollected", DataFormat = DataFormat.Default)]
        public SecurityCheckList<bool> ChestsCollected
        {
            get { return _ChestsCollected; }
        }
		
        [ProtoMember(9, Name = "MissionLootData", DataFormat = DataFormat.Default)]
        public SecurityCheckList<MissionLoot> MissionLootData
        {
            get { return _MissionLootData; }
        }
		
        [ProtoMember(10, IsRequired = false, Name = "TutorialProgress", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0f)]
        public ulong TutorialProgress
        {
            get { return _TutorialProgress; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _TutorialProgress = value;
            }
        }
		
        [ProtoMember(11, IsRequired = false, Name = "TutorialSequence", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string TutorialSequence
        {
            get { return _TutorialSequence; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _TutorialSequence = value;
            }
        }
		
        [ProtoMember(12, IsRequired = false, Name = "StartedSequences", DataFormat = DataFormat.Default)]
        [DefaultValue(default(TutorialSequences))]
        public TutorialSequences StartedSequences
        {
            get { return _StartedSequences; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _StartedSequences = value;
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
	
    /// <summary>
    /// Four independent optional flags on tags 1–4, each false by default and written only when
    /// true, so an instance with every flag false has an empty body.
    /// </summary>
    [ProtoContract(Name = "TutorialSequences")]
    public class TutorialSequences : IExtensible
    {
        private bool _BattleTutorial;
        private bool _RuneLab;
        private bool _RuneEnhance;
        private bool _BunkerTutorial;
		
        public TutorialSequences() {}
		
        [ProtoMember(1, IsRequired = false, Name = "BattleTutorial", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool BattleTutorial
        {
            get { return _BattleTutorial; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _BattleTutorial = value;
            }
        }
		
        [ProtoMember(2, IsRequired = false, Name = "RuneLab", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool RuneLab
        {
            get { return _RuneLab; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _RuneLab = value;
            }
        }
		
        [ProtoMember(3, IsRequired = false, Name = "RuneEnhance", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool RuneEnhance
        {
            get { return _RuneEnhance; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _RuneEnhance = value;
            }
        }
		
        [ProtoMember(4, IsRequired = false, Name = "BunkerTutorial", DataFormat = DataFormat.Default)]
        [DefaultValue(false)]
        public bool BunkerTutorial
        {
            get { return _BunkerTutorial; }
            set
            {
                ServerSecurityCheck.CheckIfExecutedOnServer();
                _BunkerTutorial = value;
            }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
