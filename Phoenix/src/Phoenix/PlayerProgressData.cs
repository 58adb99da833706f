/*
 * Defines one player progress record, an XP requirement paired with a level, each held in a
 * secured field and serialized by protobuf field number. It also defines a provider that reads
 * such records from the PlayerProgress database bundle path.
 */
using System;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;
using DalviVan;

namespace Phoenix
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public partial class PlayerProgressData : ObjectDataBase
	{
        /// <summary>
        /// As a const, this id is not a serialized member of the contract.
        /// </summary>
        public const Int32 NullItemID = 0;
        
        SecureInt ___secured_XpRequired = 0;
        [ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Progress")]
        public Int32 XpRequired
        {
            get { return ___secured_XpRequired; }
            set { ___secured_XpRequired = value; }
        }

        SecureInt ___secured_Level = 0;
        [ShowPropertyInInspector(Category = "Progress")]
        [ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
        public Int32 Level
        {
            get { return ___secured_Level; }
            set { ___secured_Level = value; }
        }
	}

	internal class PlayerProgressDataProvider : ObjectDataProvider
	{
		/// <summary>
		/// The provider adds nothing but the fixed database path, handed to the ObjectDataProvider
		/// base together with baseGame.
		/// </summary>
		public PlayerProgressDataProvider(DalviVan.GameFramework.GameBase baseGame) :
			base(baseGame, "Bundles/ObjectsData/PlayerProgress.db")
		{
		}
	}

}
