/*
 * Protobuf-serialized data for objects that move, adding speed, radius, collision masks, a
 * pathfinding heuristic ratio, a buff id and effect prefabs to ObjectData. Numeric values live in
 * SecureFloat and SecureInt fields and pass through float and int properties via the wrappers'
 * conversions. ComputeDelta, Clamp and ApplyDelta each call the base version first, which handles
 * Lifetime, and then add MovementSpeed, so both objects must be MobileObjectData or the casts
 * throw.
 */
using System;

using DalviVan;
using UnityEngine;
using ProtoBuf;
using Random = System.Random;
using DalviVan.SecureTypes;



namespace Phoenix
{
	/// <summary>
	/// The include tags tell protobuf which subtype is in the stream; they must stay stable for
	/// existing data to load.
	/// </summary>
	[ProtoInclude( 1000, typeof( BulletData ) )]
	[ProtoInclude( 1001, typeof( LivingObjectData ) )]
	[ProtoContract( UseProtoMembersOnly = true )]
	public class MobileObjectData : Phoenix.ObjectData
	{
		private SecureFloat ___secured_MovementSpeed = new SecureFloat( 0 );
		/// <summary>
		/// Default radius is 0.5 and default heuristic ratio is 0.4.
		/// </summary>
		private SecureFloat ___secured_Radius = new SecureFloat( 0.5f );
		private SecureFloat ___secured_AStarHeuristicsRatio = new SecureFloat(0.4f);
		private SecureInt ___secured_Buff = new SecureInt(0);
		

		public MobileObjectData():base()
		{
		}

		public override ObjectData ComputeDelta( ObjectData data )
		{
			MobileObjectData delta = (MobileObjectData)base.ComputeDelta(data);
			MobileObjectData other = (MobileObjectData)data;

			// Example: this speed 7 and other speed 5 give a delta speed of 2.
			delta.MovementSpeed = this.MovementSpeed - other.MovementSpeed;

			return delta;
		}

		public override ObjectData Clamp( ObjectData data )
		{
			MobileObjectData clampData = (MobileObjectData)base.Clamp( data );
			MobileObjectData clampder  = (MobileObjectData)data;

			// Clamp mutates this: with this 7 and limit 5 it returns 2 and sets this to 5; with
			// this 3 it returns 0 and leaves this at 3.
			clampData.MovementSpeed = 0;

			if( this.MovementSpeed > clampder.MovementSpeed )
			{
				clampData.MovementSpeed = this.MovementSpeed - clampder.MovementSpeed;
				this.MovementSpeed = clampder.MovementSpeed;
			}

			return clampData;
		}

		public override void ApplyDelta( ObjectData delta )
		{
			base.ApplyDelta( delta );

			var mobileobjectdata = (MobileObjectData)delta;
			// Adding the delta from ComputeDelta back onto the other object restores this object's
			// speed, e.g. 5 + 2 = 7.
			this.MovementSpeed += mobileobjectdata.MovementSpeed;
		}

		[ProtoMember( 1 )]
		[ShowPropertyInInspector( Category = "Movement" )]
		public float MovementSpeed
		{
			get { return ___secured_MovementSpeed; }
			set { ___secured_MovementSpeed = value; }
		}

		[ProtoMember( 2 )]
		[ShowPropertyInInspector( Category = "Settings" )]
		public float Radius
		{
			get { return ___secured_Radius; }
			set { ___secured_Radius = value; }
		}

		[ProtoMember( 3 )]
		[ShowPropertyInInspector( Category = "Settings", IsMask = true )]
		public CollisionFlags CollisionFlags
		{
			get;
			set;
		}

		[ProtoMember( 4 )]
		[ShowPropertyInInspector( Category = "Settings",IsMask = true )]
		public CollisionMasks CollisionMask
		{
			get;
			set;
		}

		[ProtoMember( 5 )]
		[ShowPropertyInInspector( Category = "Settings", IsMask = true )]
		public CollisionMasks RVOCollisionMask
		{
			get;
			set;
		}

		[ProtoMember( 6 )]
		[ShowPropertyInInspector( Category = "Settings" )]
		public float AStarHeuristicsRatio
		{
			get { return ___secured_AStarHeuristicsRatio; }
			set { ___secured_AStarHeuristicsRatio = value; }
		}

		[ProtoMember( 7 )]
		[ShowPropertyInInspector( Category = "Spawn", DataProviderType = typeof( Phoenix.BuffsDataProvider ) )]
		public int Buff
		{
			get { return ___secured_Buff; }
			set { ___secured_Buff = value; }
		}

		[ProtoMember( 8 )]
		[ShowPropertyInInspector( Category = "Effect Prefabs")]
		public AssetPath<UnityEngine.GameObject> DestroyEffectPrefab
		{
			get;
			set;
		}


		[ProtoMember( 9 )]
		[ShowPropertyInInspector( Category = "Effect Prefabs" )]
		public AssetPath<UnityEngine.GameObject> AttackedEffectPrefab
		{
			get;
			set;
		}
	}
}
