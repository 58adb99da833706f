/*
 * Shop data for living objects, holding a build time and prices in hard currency, gold, elixir and
 * two further currencies, each stored in a secure int. Validate checks that only one of the four
 * non-hard currencies carries a positive price.
 */
using DalviVan;

using UnityEngine;

using ProtoBuf;
using DalviVan.SecureTypes;

namespace Phoenix
{
	[ProtoInclude( 1000, typeof( AttackingObjectData ) )]
	[ProtoContract( UseProtoMembersOnly = true )]
	public class ObjectShopData : LivingObjectData
	{
		private SecureInt ___secured_BuildTime = new SecureInt(0);
		private SecureInt ___secured_HardCurrencyPrice = new SecureInt(0);
		private SecureInt ___secured_GoldPrice = new SecureInt(0);
		private SecureInt ___secured_ElixirPrice = new SecureInt(0);
		private SecureInt ___secured_Currency2Price = new SecureInt(0);
		private SecureInt ___secured_Currency3Price = new SecureInt(0);
		/// <summary>
		/// BuildTime is marked as a time value in the inspector.
		/// </summary>
		[ProtoMember( 1 )]
		[ShowPropertyInInspector( Category = "Edit Mode", IsTime = true )]
		public int BuildTime
		{
			get { return ___secured_BuildTime; }
			set { ___secured_BuildTime = value; }
		}

		[ProtoMember( 2 )]
		[ShowPropertyInInspector( Category = "Economy" )]
		public int HardCurrencyPrice
		{
			get { return ___secured_HardCurrencyPrice; }
			
			set { ___secured_HardCurrencyPrice = value;}
		}

		[ProtoMember(3)]
		[ShowPropertyInInspector(Category = "Economy")]
		public int GoldPrice
		{
			get { return ___secured_GoldPrice; }
			set { ___secured_GoldPrice = value; }
		}

		[ProtoMember(4)]
		[ShowPropertyInInspector(Category = "Economy")]
		public int ElixirPrice
		{
			get { return ___secured_ElixirPrice; }
			set { ___secured_ElixirPrice = value; }
		}

		[ProtoMember( 5 )]
		[ShowPropertyInInspector( Category = "Economy" )]
		public int Currency2Price
		{
			get { return ___secured_Currency2Price; }
			set { ___secured_Currency2Price = value; }
		}

		[ProtoMember(6)]
		[ShowPropertyInInspector(Category = "Economy")]
		public int Currency3Price
		{
			get { return ___secured_Currency3Price; }
			set { ___secured_Currency3Price = value; }
		}

	

		/// <summary>
		/// The first positive price in the order gold, elixir, Currency2, Currency3 decides the
		/// result, and true is returned only if the other three are exactly zero. HardCurrencyPrice
		/// is not checked. Example: gold 5 and elixir -1 gives false, since -1 is not zero.
		/// </summary>
		public bool Validate()
		{
			if( GoldPrice > 0 )
			{
				return ElixirPrice == 0 && 
					Currency2Price == 0 &&
					Currency3Price == 0 ;
			}
			
			if( ElixirPrice > 0 )
			{
				return GoldPrice == 0 &&
					Currency2Price == 0 &&
					Currency3Price == 0;
			}

			if( Currency2Price > 0 )
			{
				return ElixirPrice == 0 &&
					GoldPrice == 0 &&
					Currency3Price == 0;
			}

			if( Currency3Price > 0 )
			{
				return ElixirPrice == 0 &&
					Currency2Price == 0 &&
					GoldPrice == 0;
			}
			// Reached when no price is positive, including all zero or all negative, and counts as
			// valid.
			return true;

		}
	}
}
