/*
 * Store product row implementing IProductData, holding per-store product IDs, a price string, a
 * tag, and a reward type with its amount, serialized as protobuf members 1 to 7. LocalPrice,
 * LocalCurrency and the three IapID aliases are excluded from JSON and are not protobuf members.
 */
using DalviVan;
using DalviVan.MultiplatformSDK;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;

namespace Phoenix
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public class InAppProductData : ObjectDataBase, IProductData
	{
	    public const int NullProductID = 0;

		/// <summary>
		/// These two carry no ProtoMember attribute, so under UseProtoMembersOnly they are not
		/// serialized by protobuf either.
		/// </summary>
		[JsonIgnore]
		public string LocalPrice { set; get; }
		[JsonIgnore]
		public string LocalCurrency { set; get; }

		[ShowPropertyInInspector(Category = "Store")]
		[ProtoMember(1)]
		public string GoogleProductID { get; set; }
		/// <summary>
		/// This alias shares storage with GoogleProductID, so writing either name changes both; the
		/// iOS and Facebook aliases below work the same way.
		/// </summary>
		[JsonIgnore]
		public string GoogleIapID { get { return GoogleProductID; } set {GoogleProductID=value;} }
		[ShowPropertyInInspector(Category = "Store")]
		[ProtoMember(2)]
		public string iOSProductID { get; set; }
		[JsonIgnore]
		public string iOSIapID { get { return iOSProductID; } set { iOSProductID = value; } }
		[ProtoMember(3)]
		[ShowPropertyInInspector(Category = "Store")]
		public string FacebookID { get; set; }
		[JsonIgnore]
		public string FacebookIapID { get { return FacebookID; } set { FacebookID = value; } }
		[ShowPropertyInInspector(Category = "Store")]
		[ProtoMember(4)]
		public string Price { get; set; }

		[ProtoMember(5)]
		[ShowPropertyInInspector(Category = "Tag")]
		public string Tag{ get; set; }

		private SecureInt ___secured_RewardAmount = 0;

		[ShowPropertyInInspector(Category = "Reward")][ProtoMember(6)] public InAppReward RewardType { get; set; }
		[ShowPropertyInInspector(Category = "Reward")][ProtoMember(7)] public int RewardAmount { get { return ___secured_RewardAmount; } set { ___secured_RewardAmount = value; } }
	}
}
