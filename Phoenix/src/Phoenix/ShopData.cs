/*
 * A shop entry record, written with protobuf-net under fixed member numbers 1 to 12. It holds
 * localization keys, the entry's type and category, the referenced item and its menu position,
 * purchase requirements, an in-app product reference and an icon asset path. Each int property
 * stores its value in a SecureInt field and converts implicitly on get and set.
 * ShowPropertyInInspector groups the properties by category, and DataProviderType ties Item and
 * ProductID to the records of other providers.
 */
using System.ComponentModel;
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class ShopData : ObjectDataBase
    {
        [ShowPropertyInInspector(Category = "Localization")]
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public string DisplayNameId { get; set; }

        [ShowPropertyInInspector(Category = "Localization")]
        [ProtoMember(2, DataFormat = DataFormat.Default)]
        public string ShortDescriptionId { get; set; }

        [ShowPropertyInInspector(Category = "Shop")]
        [ProtoMember(3, DataFormat = DataFormat.Default)]
        public ShopItemType Type { get; set; }

        /// <summary>
        /// protobuf-net does not write a value equal to DefaultValue, so a stored "Defense" is
        /// omitted and comes back through the matching initializer on load.
        /// </summary>
        [ShowPropertyInInspector(Category = "Shop")]
        [DefaultValue("Defense")]
        [ProtoMember(4, DataFormat = DataFormat.Default)]
        public string Category { get; set; } = "Defense";

        /// <summary>
        /// Starts at 0, which protobuf-net also treats as a default and does not write.
        /// </summary>
        private SecureInt ___secured_Item = 0;

        /// <summary>
        /// ZigZag keeps negative ids compact on the wire, and the inspector offers candidate ids
        /// from BuildingsEntityDataProvider.
        /// </summary>
        [ShowPropertyInInspector(Category = "Shop", DataProviderType = typeof(BuildingsEntityDataProvider))]
        [ProtoMember(5, DataFormat = DataFormat.ZigZag)]
        public int Item
        {
            get => ___secured_Item;
            set => ___secured_Item = value;
        }

        private SecureInt ___secured_MenuOrder = 0;

        [ShowPropertyInInspector(Category = "Shop")]
        [ProtoMember(6, DataFormat = DataFormat.ZigZag)]
        public int MenuOrder
        {
            get => ___secured_MenuOrder;
            set => ___secured_MenuOrder = value;
        }

        /// <summary>
        /// An OfferType equal to None is left out of the stream and reads back as the property's
        /// initial value.
        /// </summary>
        [ShowPropertyInInspector(Category = "Shop")]
        [DefaultValue(OfferItemType.None)]
        [ProtoMember(7, DataFormat = DataFormat.Default)]
        public OfferItemType OfferType { get; set; }

        //--------------- Shop Requirements -------------
        private SecureInt ___secured_MaxQuantity = 10;

        /// <summary>
        /// The initializer gives 10, but with no DefaultValue attribute a 0 is still skipped as an
        /// implicit zero default, so a MaxQuantity of 0 reloads as 10.
        /// </summary>
        [ShowPropertyInInspector(Category = "Shop Requirements")]
        [ProtoMember(8, DataFormat = DataFormat.ZigZag)]
        public int MaxQuantity
        {
            get => ___secured_MaxQuantity;
            set => ___secured_MaxQuantity = value;
        }

        private SecureInt ___secured_TownHallLevel = 0;

        [ShowPropertyInInspector(Category = "Shop Requirements")]
        [ProtoMember(9, DataFormat = DataFormat.ZigZag)]
        public int TownHallLevel
        {
            get => ___secured_TownHallLevel;
            set => ___secured_TownHallLevel = value;
        }

        private SecureInt ___secured_PlayerXP = 0;

        [ShowPropertyInInspector(Category = "Shop Requirements")]
        [ProtoMember(10, DataFormat = DataFormat.ZigZag)]
        public int PlayerXP
        {
            get => ___secured_PlayerXP;
            set => ___secured_PlayerXP = value;
        }

        //--------------- Information for InApp Product ---------------
        private SecureInt ___secured_ProductID = 0;

        /// <summary>
        /// Candidate product ids come from InAppProductDataProvider.
        /// </summary>
        [ShowPropertyInInspector(Category = "InApp Product", DataProviderType = typeof(InAppProductDataProvider))]
        [ProtoMember(11, DataFormat = DataFormat.ZigZag)]
        public int ProductID
        {
            get => ___secured_ProductID;
            set => ___secured_ProductID = value;
        }

        [ShowPropertyInInspector(Category = "Icon")]
        [ProtoMember(12, DataFormat = DataFormat.Default)]
        public AssetPath<GameObject> IconPath { get; set; }

        /// <summary>
        /// Adds no setup of its own and only runs the base initialization.
        /// </summary>
        public override void Initalize()
        {
            base.Initalize();
        }
    }
}
