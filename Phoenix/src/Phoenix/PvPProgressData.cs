/*
 * Defines a PvP progress tier holding a title id, a sort order, a list of stage ids that starts as
 * four zeros, and two icon paths. A stage slot of 0 is empty. GetTotalPoints sums the points of
 * non-empty slots, looked up through PhoenixGame.PvPProgressStageDataManager, and GetStageCount
 * counts them. Stage01 to Stage04 are per-slot views that pad the list before touching one index.
 * A provider loads these records from the PvPProgress bundle path.
 */
using System;
using System.Collections.Generic;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;
using DalviVan;

namespace Phoenix
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public partial class PvPProgressData : ObjectDataBase
	{
        public const Int32 NullDataID = 0;

		// --- Title Id -----------------------------------------------------------------------------
        [ShowPropertyInInspector(Category = "Progress")]
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public String TitleId { get; set; }

	    // --- Order -----------------------------------------------------------------------------
        SecureInt ___secured_Order = 0;
        [ProtoMember(2, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Progress")]
        public Int32 Order
        {
            get { return ___secured_Order; }
            set { ___secured_Order = value; }
        }

		// --- Stages -----------------------------------------------------------------------------
		List<Int32> m_stages = new List<Int32>(new Int32[4]);

	    /// <summary>
	    /// Sums StagePoints over every nonzero slot. Example: [3, 0, 7, 0], where stage 3 gives 50
	    /// and stage 7 gives 100, yields 150. An id with no matching record adds 0.
	    /// </summary>
	    public Int32 GetTotalPoints()
		{
			var totalPoints = 0;

			for (var i = 0; i < m_stages.Count; i++)
			{
                if (m_stages[i] == 0)
                    continue;
				totalPoints += GetPoints(m_stages[i]);
			}

			return totalPoints;
		}

        /// <summary>
        /// Counts nonzero slots without any lookup, so [3, 0, 7, 0] returns 2 even if stage 7 has
        /// no record.
        /// </summary>
        public Int32 GetStageCount()
        {
            var stageCount = 0;

            for (var i = 0; i < m_stages.Count; i++)
            {
                if (m_stages[i] == 0)
                    continue;
                ++stageCount;
            }

            return stageCount;
        }

		/// <summary>
		/// Because empty slots hold 0, ContainsStage(0) is true whenever any slot is empty.
		/// </summary>
		public bool ContainsStage(Int32 stageId)
		{
			for (var i = 0; i < m_stages.Count; i++)
			{
				if (m_stages[i] == stageId)
					return true;
			}
			return false;
		}

        private Int32 GetPoints(Int32 stageId)
        {
            if (stageId == 0)
            {
                return 0;
            }

            // A null lookup result counts as 0 points instead of throwing.
            var stageProgress = PhoenixGame.PvPProgressStageDataManager.FindDataByID(stageId);

            if (stageProgress == null)
            {
                return 0;
            }

            return stageProgress.StagePoints;
        }

        /// <summary>
        /// OverwriteList and ObjectCreationHandling.Replace make protobuf-net and Json.NET replace
        /// the list. Otherwise both would add the loaded ids after the four starting zeros.
        /// </summary>
        [ProtoMember(3, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList=true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<Int32> Stages
        {
            get { return m_stages; }
            set { m_stages = value; }
        }

        [JsonIgnore()]
        [ShowPropertyInInspector(Category = "Stages", DataProviderType = typeof(PvPProgressStageDataProvider))]
        public Int32 Stage01
        {
            get
            {
                // An empty list gets a 0 seed and missing slots copy the last value, so Stage04 on
                // [5] grows it to four entries and returns 5.
                ___Stages_EnsureSizeForIndex(0);
                return m_stages[0];
            }
            set
            {
                ___Stages_EnsureSizeForIndex(0);
                m_stages[0] = value;
            }
        }

        [JsonIgnore()]
        [ShowPropertyInInspector(Category = "Stages", DataProviderType = typeof(PvPProgressStageDataProvider))]
        public Int32 Stage02
        {
            get
            {
                ___Stages_EnsureSizeForIndex(1);
                return m_stages[1];
            }
            set
            {
                ___Stages_EnsureSizeForIndex(1);
                m_stages[1] = value;
            }
        }

        [JsonIgnore()]
        [ShowPropertyInInspector(Category = "Stages", DataProviderType = typeof(PvPProgressStageDataProvider))]
        public Int32 Stage03
        {
            get
            {
                ___Stages_EnsureSizeForIndex(2);
                return m_stages[2];
            }
            set
            {
                ___Stages_EnsureSizeForIndex(2);
                m_stages[2] = value;
            }
        }

        [JsonIgnore()]
        [ShowPropertyInInspector(Category = "Stages", DataProviderType = typeof(PvPProgressStageDataProvider))]
        public Int32 Stage04
        {
            get
            {
                ___Stages_EnsureSizeForIndex(3);
                return m_stages[3];
            }
            set
            {
                ___Stages_EnsureSizeForIndex(3);
                m_stages[3] = value;
            }
        }
		private void ___Stages_EnsureSizeForIndex(int index)
        {
            if (m_stages.Count == 0)
                m_stages.Add(0);
            while (m_stages.Count <= index)
                m_stages.Add(m_stages[m_stages.Count - 1]);
        }

		// --- IconPath -----------------------------------------------------------------------------
        [ShowPropertyInInspector(Category = "Icon")]
        [ProtoMember(4, DataFormat = DataFormat.Default)]
        public AssetPath<GameObject> IconPath { get; set; }

		// --- BigIconPath -----------------------------------------------------------------------------
        [ShowPropertyInInspector(Category = "Icon")]
        [ProtoMember(5, DataFormat = DataFormat.Default)]
        public AssetPath<GameObject> BigIconPath { get; set; }
	}

    internal class PvPProgressDataProvider : ObjectDataProvider
	{
		public PvPProgressDataProvider(DalviVan.GameFramework.GameBase baseGame) :
			base(baseGame, "Bundles/ObjectsData/PvPProgress.db")
		{
		}
	}

}
