/*
 * Defines the shop entry for a protection purchase: a price, a localization id and a duration.
 * Each is serialized by a fixed protobuf field number, with the ints held in secured fields.
 */
using System;
using DalviVan;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;


namespace Phoenix
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public partial class ProtectionShopData : ObjectDataBase
	{
        /// <summary>
        /// A new instance starts at 10 until a value is assigned or loaded.
        /// </summary>
        SecureInt ___secured_Price = 10; // Цена за покупку щита защиты
        [ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Protection")]
        public Int32 Price
        {
            get { return ___secured_Price; }
            set { ___secured_Price = value; }
        }

        [ShowPropertyInInspector(Category = "Protection")]
        [ProtoMember(2, DataFormat = DataFormat.Default)]
        public String LocalizationId { get; set; }// ссылка для локализации

        SecureInt ___secured_Duration = 0; // продолжительность действия
        /// <summary>
        /// Unlike the other two members, Duration is placed in the PvP category and flagged with
        /// IsTime.
        /// </summary>
        [ShowPropertyInInspector(Category = "PvP", IsTime = true)]
        [ProtoMember(3, DataFormat = DataFormat.TwosComplement)]
        public Int32 Duration
        {
            get { return ___secured_Duration; }
            set { ___secured_Duration = value; }
        }

	}

}
