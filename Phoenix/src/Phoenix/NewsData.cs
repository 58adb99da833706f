/*
 * Protobuf-serialized news entry holding a cooldown, start and end dates, a display order, and the
 * bundle and asset names. The numeric values are stored in secure wrappers behind plain int and
 * long properties.
 */
using System;

using DalviVan;

using UnityEngine;

using ProtoBuf;
using DalviVan.SecureTypes;

namespace Phoenix
{

	[ProtoContract( UseProtoMembersOnly = true )]
	public class NewsData : DalviVan.ObjectDataBase
	{
		public const int NullItemID = 0;

		private SecureInt ___secured_Cooldown = new SecureInt(0);
		/// <summary>
		/// The dates are stored as DateTime tick counts and converted back by GetStartDateTime and
		/// GetEndDateTime.
		/// </summary>
		private SecureLong ___secured_StartDate = new SecureLong(0);
		private SecureLong ___secured_EndDate = new SecureLong(0);
		private SecureInt ___secured_NewsOrder = new SecureInt(0);
	
		[ProtoMember( 1 )]
		[ShowPropertyInInspector( Category = "Time", IsTime = true )]
		public int Cooldown
		{
			get { return ___secured_Cooldown; }
			set { ___secured_Cooldown = value; }
		}

		[ProtoMember(2)]
		[ShowPropertyInInspector(Category = "Time", IsDate = true)]
		public long StartDate
		{
			get{ return ___secured_StartDate; }
			set { ___secured_StartDate = value; }
		}

		[ProtoMember( 3 )]
		[ShowPropertyInInspector(Category = "Time", IsDate = true)]
		public long EndDate
		{
			get { return ___secured_EndDate; }
			set { ___secured_EndDate = value; }
		}

		[ProtoMember(4)]
		[ShowPropertyInInspector(Category = "Details")]
		public int NewsOrder
		{
			get { return ___secured_NewsOrder; }
			set { ___secured_NewsOrder = value; }
		}

		[ShowPropertyInInspector(Category = "Details")]
		[ProtoMember(5)]
		public string BundleName
		{
			get;
			set;
		}

		[ProtoMember(6)]
		[ShowPropertyInInspector(Category = "Details")]
		public string AssetName
		{
			get;
			set;
		}

		public DateTime GetStartDateTime()
		{
			// new DateTime(long) reads ticks, so 0 gives DateTime.MinValue with unspecified kind,
			// and a negative or out-of-range value throws ArgumentOutOfRangeException.
			return new DateTime(StartDate);
		}

		public DateTime GetEndDateTime()
		{
			return new DateTime(EndDate);
		}
	}
}
