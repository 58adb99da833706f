/*
 * Base protobuf contract for Phoenix game data: prefab and icon paths, behavior trees, custom
 * properties, lifetime and level. Subtypes are registered through ProtoInclude so they serialize
 * polymorphically. ComputeDelta, Clamp and ApplyDelta work on Lifetime and start from Clone, so
 * other fields come from this; subclasses override them to add their own fields. Initalize runs
 * the base step and then rebuilds custom properties from their protobuf form.
 */
using DalviVan;

using UnityEngine;

using ProtoBuf;
using DalviVan.SecureTypes;




namespace Phoenix
{
	/// <summary>
	/// Include tags identify each subtype in the stream and must stay stable and unique within this
	/// class.
	/// </summary>
	[ProtoInclude( 1000, typeof( Phoenix.BuffData ) )]
	[ProtoInclude( 1001, typeof( Phoenix.BuildingEntityData ) )]
	[ProtoInclude( 1002, typeof( Phoenix.MobileObjectData ) )]
	[ProtoInclude( 1003, typeof( Phoenix.PhoenixGameData ) )]
	[ProtoInclude( 1004, typeof( Phoenix.SoloChapterData ) )]
	[ProtoInclude( 1005, typeof( Phoenix.SoloMapData ) )]
	[ProtoInclude( 1006, typeof( Phoenix.SoloTaskData ) )]
	[ProtoInclude( 1007, typeof( Phoenix.SpellData ) )]
	[ProtoInclude( 1008, typeof( Phoenix.SpellEntityData ) )]
	[ProtoInclude( 1009, typeof( Phoenix.UnitEntityData ) )]
	[ProtoContract( UseProtoMembersOnly = true )]
	public class ObjectData : DalviVan.ObjectDataBase
	{
		/// <summary>
		/// Lifetime defaults to -1 and Level to 1.
		/// </summary>
		private SecureFloat ___secured_Lifetime = new SecureFloat(-1);
		private SecureInt ___secured_Level = new SecureInt(1);
	

		[ProtoMember( 1 )]
		[ShowPropertyInInspector( Category = "Graphical Part" )]
		public AssetPath<UnityEngine.GameObject> PrefabPath
		{
			get;
			set;
		}

		public ObjectData()
		{
			// Starts with a non-null CustomProperties; deserialization may replace it, which is
			// why Initalize still uses a null-conditional call.
			this.CustomProperties = new ObjectCustomProperties();
		}

		[ProtoMember( 2 )]
		[ShowPropertyInInspector( Category = "Graphical Part" )]
		public AssetPath<UnityEngine.GameObject> MainIconPath
		{
			get;
			set;
		}


		[ProtoMember(3)]
		[ShowPropertyInInspector( Category = "Graphical Part" )]
		public AssetPath<UnityEngine.GameObject> BattleIconPath
		{
			get;
			set;
		}

		[ProtoMember( 4 )]
		[ShowPropertyInInspector( Category = "Behavior" )]
		public AssetPath<TextAsset> BehaviorTreePath
		{
			get;
			set;
		}

		[ProtoMember(5)]
		[ShowPropertyInInspector( Category = "Behavior" )]
		public ObjectCustomProperties CustomProperties
		{
			get;
			set;
		}

		[ProtoMember( 6 )]
		[ShowPropertyInInspector( Category = "Edit Mode" )]
		public AssetPath<TextAsset> EditModeBehaviorTreePath
		{
			get;
			set;
		}

		[ProtoMember(7 )]
		[ShowPropertyInInspector(Category = "Edit Mode")]
		public AssetPath<TextAsset> RequirementBehaviorTreePath
		{
			get;
			set;
		}

		[ProtoMember( 8 )]
		[ShowPropertyInInspector( Category = "Settings" )]
		public float Lifetime
		{
			get { return ___secured_Lifetime; }
			set { ___secured_Lifetime = value; }
		}

		[ProtoMember( 9 )]
		[ShowPropertyInInspector(Category = "General")]
		public int Level
		{
			get { return ___secured_Level; }
			set { ___secured_Level = value; }
		}

		public virtual ObjectData ComputeDelta( ObjectData data )
		{
			// Example: this lifetime 10 and data lifetime 4 give a clone with lifetime 6.
			ObjectData calculateData = (ObjectData)this.Clone();
			calculateData.Lifetime = this.Lifetime - data.Lifetime;
			return calculateData;
		}

		public virtual ObjectData Clamp( ObjectData data )
		{
			ObjectData clampData = (ObjectData)this.Clone();
			clampData.Lifetime = 0;
			// Splits off any excess: with 10 against a limit of 4, the returned clone holds 6 and
			// this drops to 4; otherwise the clone holds 0 and this is unchanged.
			if( this.Lifetime > data.Lifetime )
			{
				clampData.Lifetime = this.Lifetime - data.Lifetime;
				this.Lifetime = data.Lifetime;
			}
			return clampData;
		}

		public virtual void ApplyDelta( ObjectData delta )
		{
			// Adding a ComputeDelta result to the object it was computed against restores the
			// original lifetime.
			this.Lifetime += delta.Lifetime;
		}

		public override void Initalize()
		{
			base.Initalize();

			this.CustomProperties?.InitFromProto();
		}
	}
}
