/*
 * Defines one PvP progress stage: the points it is worth, plus SilverKey, GoldKey, RuneId, ChestId
 * and GemAmount rewards. Each is an Int32 in a secured field with its own protobuf field number.
 * PvPProgressData.GetPoints finds a stage by id and reads only StagePoints, returning 0 when the
 * id is 0 or no stage matches. The provider reads these records from the PvPProgressStages
 * database bundle path.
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
	public partial class PvPProgressStageData : ObjectDataBase
	{
        /// <summary>
        /// This is the same value PvPProgressData treats as an empty stage slot, which its point
        /// and count methods skip.
        /// </summary>
        public const Int32 NullStageID = 0;

        // --- StagePoints -----------------------------------------------------------------------------
        SecureInt ___secured_StagePoints = 0;
        [ProtoMember(1, DataFormat = DataFormat.TwosComplement)]
         [ShowPropertyInInspector(Category = "Points")]
        public Int32 StagePoints
        {
            // Read by PvPProgressData.GetPoints and added into GetTotalPoints, so a negative value
            // here lowers a tier's total.
            get { return ___secured_StagePoints; }
            set { ___secured_StagePoints = value; }
        }

        // --- SilverKey -----------------------------------------------------------------------------
        SecureInt ___secured_SilverKey = 0;
        [ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Rewards")]
        public Int32 SilverKey
        {
            get { return ___secured_SilverKey; }
            set { ___secured_SilverKey = value; }
        }

        // --- GoldKey -----------------------------------------------------------------------------
        SecureInt ___secured_GoldKey = 0;
        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(3, DataFormat = DataFormat.TwosComplement)]
        public Int32 GoldKey
        {
            get { return ___secured_GoldKey; }
            set { ___secured_GoldKey = value; }
        }

        // --- RuneId -----------------------------------------------------------------------------
        SecureInt ___secured_RuneId = 0;
        /// <summary>
        /// RuneId and ChestId hold ids tied to the providers named in their DataProviderType. The
        /// other reward fields have no provider attached.
        /// </summary>
        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(RuneEntityDataProvider))]
        [ProtoMember(4, DataFormat = DataFormat.TwosComplement)]
        public Int32 RuneId
        {
            get { return ___secured_RuneId; }
            set { ___secured_RuneId = value; }
        }

        // --- ChestId -----------------------------------------------------------------------------
        SecureInt ___secured_ChestId = 0;
        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(ChestDataProvider))]
        [ProtoMember(5, DataFormat = DataFormat.TwosComplement)]
        public Int32 ChestId
        {
            get { return ___secured_ChestId; }
            set { ___secured_ChestId = value; }
        }

        // --- GemAmount -----------------------------------------------------------------------------
        SecureInt ___secured_GemAmount = 0;
        [ProtoMember(6, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Rewards")]
        public Int32 GemAmount
        {
            get { return ___secured_GemAmount; }
            set { ___secured_GemAmount = value; }
        }
	}

    internal class PvPProgressStageDataProvider : ObjectDataProvider
	{
		/// <summary>
		/// Only supplies the PvPProgressStages path. The records PvPProgressData looks up through
		/// PvPProgressStageDataManager are of this type.
		/// </summary>
		public PvPProgressStageDataProvider(DalviVan.GameFramework.GameBase baseGame) :
			base(baseGame, "Bundles/ObjectsData/PvPProgressStages.db")
		{
		}
	}

}
