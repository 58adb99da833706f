/*
 * Defines a rune gacha machine: its chest type, a hard-currency price and four other prices, a
 * cooldown and a behavior tree asset path, all tagged for protobuf and shown in the inspector.
 * Validate enforces the pricing rule for gold, elixir, Currency2 and Currency3. A provider class
 * binds the records to their database.
 */
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class RunesGatchaMachineData : ObjectDataBase
	{
		/// <summary>
		/// The values are explicit because protobuf-net stores enums as their numbers, so
		/// renumbering would change what stored records mean.
		/// </summary>
		public enum RewardChestType
		{
			Common = 0,
			Unique = 1,
			Rare = 2
		}

        public const int NullGatchaId = 0;

        /// <summary>
        /// Every price and the cooldown default to 0 and live in secure-type wrappers behind the
        /// int properties.
        /// </summary>
        private SecureInt ___secured_HardCurrencyPrice = (SecureInt) (0);
        private SecureInt ___secured_GoldPrice = (SecureInt) (0);
        private SecureInt ___secured_ElixirPrice = (SecureInt) (0);
        private SecureInt ___secured_Currency2Price = (SecureInt) (0);
        private SecureInt ___secured_Currency3Price = (SecureInt) (0);
        private SecureInt ___secured_Cooldown = (SecureInt) (0);

        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "Chest")]
        public RewardChestType ChestType { get; set; }
        
        [ProtoMember(2)]
        [ShowPropertyInInspector(Category = "Economy")]
        public int HardCurrencyPrice
        {
            get { return ___secured_HardCurrencyPrice; }
            set { ___secured_HardCurrencyPrice = value; }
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

        [ProtoMember(5)]
        [ShowPropertyInInspector(Category = "Economy")]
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
        /// IsTime makes the inspector present this number as a time value.
        /// </summary>
        [ProtoMember(7)]
        [ShowPropertyInInspector(Category = "Other", IsTime = true)]
        public int Cooldown
        {
            get { return ___secured_Cooldown; }
            set { ___secured_Cooldown = value; }
        }

        [ProtoMember(8)]
        [ShowPropertyInInspector(Category = "Other")]
        public AssetPath<UnityEngine.TextAsset> BehaviorTreePath { get; set; }

        /// <summary>
        /// Checks gold, elixir, Currency2 and Currency3 in that order, and the first positive price
        /// requires the other three to be exactly 0. Gold 100 with elixir 50 fails, elixir 50 alone
        /// passes, and all zero passes. A negative price never starts a check itself but makes a
        /// positive one fail. HardCurrencyPrice is not checked, so it can sit alongside any one of
        /// them.
        /// </summary>
        public bool Validate()
		{
			if (GoldPrice > 0 )
				return ElixirPrice == 0 && Currency2Price == 0 && Currency3Price == 0;
			if (ElixirPrice > 0 )
				return GoldPrice == 0 && Currency2Price == 0 && Currency3Price == 0;
			if (Currency2Price > 0 )
				return ElixirPrice == 0 && GoldPrice == 0 && Currency3Price == 0;
			if (Currency3Price > 0 )
				return ElixirPrice == 0 && Currency2Price == 0 && GoldPrice == 0;

			return true;
		}
    }

    class RunesGatchaMachineDataProvider : ObjectDataProvider
    {
        public RunesGatchaMachineDataProvider(DalviVan.GameFramework.GameBase baseGame) :
            base(baseGame, "Bundles/ObjectsData/RunesGatchaMachines.db")
        {
        }
    }
}
