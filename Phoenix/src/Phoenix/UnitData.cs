/*
 * Holds per-unit tuning values: cooldowns, storage cost, squad size, recruitment time and price,
 * and collision weighting. protobuf-net serializes them by ProtoMember number, and the inspector
 * shows them by category. Each numeric value lives only in a SecureFloat or SecureInt field, and
 * its property converts to and from that field on every get and set. NullUnitID is the sentinel
 * that UnitEntityData compares level entries against.
 */
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public class UnitData : AttackingObjectData
	{
		/// <summary>
		/// Marks an empty level slot. UnitEntityData.GetMaxLevelId skips entries equal to it, and
		/// returns it when the list is empty or every entry holds it.
		/// </summary>
		public const int NullUnitID = 114;

		/// <summary>
		/// These fields are the only storage behind the numeric properties below. Their initial
		/// values are what a new instance reports before any set: 0 for most of them, and 1.0 for
		/// the collision modifier.
		/// </summary>
		private SecureFloat ___secured_AttackerStartCooldown = new SecureFloat(0.0f);
		private SecureFloat ___secured_AttackerNextCooldown = new SecureFloat(0.0f);
		private SecureFloat ___secured_BunkerStartCooldown = new SecureFloat(0.0f);
		private SecureFloat ___secured_BunkerNextCooldown = new SecureFloat(0.0f);
		private SecureInt ___secured_StorageCost = new SecureInt(0);
		private SecureInt ___secured_SquadSize = new SecureInt(0);
		private SecureFloat ___secured_SwitchTroopsTime = new SecureFloat(0.0f);
		private SecureInt ___secured_RecruitTime = new SecureInt(0);
		private SecureInt ___secured_RecruitmentPrice = new SecureInt(0);
		/// <summary>
		/// Starts at 1.0, unlike the other numeric fields, which start at zero.
		/// </summary>
		private SecureFloat ___secured_CollisionWeightModifier = new SecureFloat(1.0f);

		public UnitData()
		{
		}

		/// <summary>
		/// True only when every bit set in flag is also set in UpgradeProperty, and always true for
		/// a flag with no bits. For example, UpgradeProperty 0b0110 with flag 0b0010 masks to
		/// 0b0010, which equals flag, so the result is true. With flag 0b1010 it masks to 0b0010,
		/// so the result is false.
		/// </summary>
		public bool CanDisplayUpgradeProperty(UnitUpgradeProperty flag)
		{
			return ((UpgradeProperty & flag) == flag);
		}

		/// <summary>
		/// Members 1 to 15 identify each property on the wire, so renumbering or reusing one
		/// changes how stored data is read back.
		/// </summary>
		[ProtoMember(1, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Attack")]
		public float AttackerStartCooldown
		{
			get
			{
				return (float)___secured_AttackerStartCooldown;
			}
			set
			{
				___secured_AttackerStartCooldown = (SecureFloat)value;
			}
		}

		[ProtoMember(2, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Attack")]
		public float AttackerNextCooldown
		{
			get
			{
				return (float)___secured_AttackerNextCooldown;
			}
			set
			{
				___secured_AttackerNextCooldown = (SecureFloat)value;
			}
		}

		[ProtoMember(3, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Attack")]
		public float BunkerStartCooldown
		{
			get
			{
				return (float)___secured_BunkerStartCooldown;
			}
			set
			{
				___secured_BunkerStartCooldown = (SecureFloat)value;
			}
		}

		[ProtoMember(4, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Attack")]
		public float BunkerNextCooldown
		{
			get
			{
				return (float)___secured_BunkerNextCooldown;
			}
			set
			{
				___secured_BunkerNextCooldown = (SecureFloat)value;
			}
		}

		/// <summary>
		/// TwosComplement writes ints as plain varints without zigzag encoding, so negative values
		/// take the full ten bytes.
		/// </summary>
		[ProtoMember(5, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "Attack")]
		public int StorageCost
		{
			get
			{
				return (int)___secured_StorageCost;
			}
			set
			{
				___secured_StorageCost = (SecureInt)value;
			}
		}

		[ProtoMember(6, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "Attack")]
		public int SquadSize
		{
			get
			{
				return (int)___secured_SquadSize;
			}
			set
			{
				___secured_SquadSize = (SecureInt)value;
			}
		}

		[ProtoMember(7, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Transporter")]
		public float SwitchTroopsTime
		{
			get
			{
				return (float)___secured_SwitchTroopsTime;
			}
			set
			{
				___secured_SwitchTroopsTime = (SecureFloat)value;
			}
		}

		[ProtoMember(8, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "Transporter", IsTime = true)]
		public int RecruitTime
		{
			get
			{
				return (int)___secured_RecruitTime;
			}
			set
			{
				___secured_RecruitTime = (SecureInt)value;
			}
		}

		[ProtoMember(9, DataFormat = DataFormat.TwosComplement)]
		[ShowPropertyInInspector(Category = "Economy")]
		public int RecruitmentPrice
		{
			get
			{
				return (int)___secured_RecruitmentPrice;
			}
			set
			{
				___secured_RecruitmentPrice = (SecureInt)value;
			}
		}

		[ProtoMember(10, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Settings")]
		public float CollisionWeightModifier
		{
			get
			{
				return (float)___secured_CollisionWeightModifier;
			}
			set
			{
				___secured_CollisionWeightModifier = (SecureFloat)value;
			}
		}

		/// <summary>
		/// The three mask properties are auto-properties rather than Secure fields, and the
		/// inspector edits them as bitmasks.
		/// </summary>
		[ProtoMember(11, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Settings", IsMask = true)]
		public CollisionMasks WeightCollisionMask { get; set; }

		[ProtoMember(12, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Settings", IsMask = true)]
		public CollisionMasks WeightModifierCollisionMask { get; set; }

		[ProtoMember(13, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Settings", IsMask = true)]
		public UnitUpgradeProperty UpgradeProperty { get; set; }

		[ProtoMember(14, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Graphical Part")]
		public AssetPath<GameObject> ShowcaseIcon { get; set; }

		[ProtoMember(15, DataFormat = DataFormat.Default)]
		[ShowPropertyInInspector(Category = "Graphical Part")]
		public AssetPath<GameObject> Icon3DPrefabPath { get; set; }

	}
}
