/*
 * A solo-mode chapter record that holds plot text ids, a starting mission and two parallel
 * five-slot lists for the chapter chests, one with star thresholds and one with gatcha ids. Each
 * list is written as a single packed protobuf member, and JSON carries it through its list
 * property. Numbered accessors (…01 to …05) expose one slot each to the inspector. Before reading
 * or writing, every accessor pads its list so the slot exists. GetStarsForChest and
 * GetGatchaIdForChest turn a chest id into one of those slots.
 */
using System.Collections.Generic;
using DalviVan;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class SoloChapterData : ObjectData
    {
        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public string Title { get; set; }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(2, DataFormat = DataFormat.Default)]
        public string DisplayTitleId { get; set; }

        [ShowPropertyInInspector(Category = "Plot")]
        [ProtoMember(3, DataFormat = DataFormat.Default)]
        public string DescriptionDisplayId { get; set; }

        private SecureInt ___secured_StartingMission = 0;

        /// <summary>
        /// ZigZag encodes the mission id, and the inspector offers candidates from
        /// SoloMissionDataProvider.
        /// </summary>
        [ShowPropertyInInspector(Category = "Plot", DataProviderType = typeof(SoloMissionDataProvider))]
        [ProtoMember(4, DataFormat = DataFormat.ZigZag)]
        public int StartingMission
        {
            get => ___secured_StartingMission;
            set => ___secured_StartingMission = value;
        }

        /// <summary>
        /// This is a static field shared by all instances, and with no ProtoMember it is never
        /// serialized.
        /// </summary>
        public static int NullChapter = 3;

        /// <summary>
        /// Slot i holds the star count for accessor StarsForChest0(i+1), and the default five zeros
        /// cover every accessor without any padding.
        /// </summary>
        private List<int> m_starsForChests = new List<int> {0, 0, 0, 0, 0};
        
        /// <summary>
        /// Chest id 5 maps to slot 0 and ids 1 to 4 map to slots 1 to 4, so chestID 3 reads
        /// StarsForChest04, which is m_starsForChests[3]. Any other id leaves the result at 0.
        /// </summary>
        public int GetStarsForChest(int chestID)
        {
            var starsForChest  = 0;
            if (chestID == 5) starsForChest = StarsForChest01;
            if (chestID == 1) starsForChest = StarsForChest02;
            if (chestID == 2) starsForChest = StarsForChest03;
            if (chestID == 3) starsForChest = StarsForChest04;
            if (chestID == 4) starsForChest = StarsForChest05;

            return starsForChest;
        }
        
        /// <summary>
        /// JsonIgnore keeps each numbered accessor out of JSON, so the list property is the only
        /// JSON path for these values.
        /// </summary>
        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int StarsForChest01
        {
            get
            {
                ___StarsForChest_EnsureSizeForIndex(0);
                return m_starsForChests[0];
            }
            set
            {
                ___StarsForChest_EnsureSizeForIndex(0);
                m_starsForChests[0] = value;
            }
        }

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int StarsForChest02
        {
            get
            {
                ___StarsForChest_EnsureSizeForIndex(1);
                return m_starsForChests[1];
            }
            set
            {
                ___StarsForChest_EnsureSizeForIndex(1);
                m_starsForChests[1] = value;
            }
        }

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int StarsForChest03
        {
            get
            {
                ___StarsForChest_EnsureSizeForIndex(2);
                return m_starsForChests[2];
            }
            set
            {
                ___StarsForChest_EnsureSizeForIndex(2);
                m_starsForChests[2] = value;
            }
        }

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int StarsForChest04
        {
            get
            {
                ___StarsForChest_EnsureSizeForIndex(3);
                return m_starsForChests[3];
            }
            set
            {
                ___StarsForChest_EnsureSizeForIndex(3);
                m_starsForChests[3] = value;
            }
        }

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int StarsForChest05
        {
            get
            {
                ___StarsForChest_EnsureSizeForIndex(4);
                return m_starsForChests[4];
            }
            set
            {
                ___StarsForChest_EnsureSizeForIndex(4);
                m_starsForChests[4] = value;
            }
        }

        /// <summary>
        /// An empty list first gets a 0, and each missing slot then repeats the last value. For
        /// example, [4, 7] with index 4 becomes [4, 7, 7, 7, 7]. Because of this, a getter can
        /// lengthen the list. A null list assigned through StarsForChest makes this throw.
        /// </summary>
        private void ___StarsForChest_EnsureSizeForIndex(int index)
        {
            if (m_starsForChests.Count == 0) m_starsForChests.Add(0);
            while (m_starsForChests.Count <= index)
                m_starsForChests.Add(m_starsForChests[m_starsForChests.Count - 1]);
        }

        /// <summary>
        /// Replace makes Json.NET assign a new list, and OverwriteList makes protobuf-net replace
        /// the list rather than append, so loaded values never follow the five default zeros.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        [ProtoMember(5, DataFormat = DataFormat.ZigZag, IsPacked = true, OverwriteList = true)]
        public List<int> StarsForChest
        {
            get => m_starsForChests;
            set => m_starsForChests = value;
        }
        
        /// <summary>
        /// Uses the same id-to-slot mapping as GetStarsForChest, with 5 going to slot 0 and 1 to 4
        /// going to slots 1 to 4. Unknown ids return 0.
        /// </summary>
        public int GetGatchaIdForChest(int chestID)
        {
            var gatchaIdForChest  = 0;
            if (chestID == 5) gatchaIdForChest = GatchaForChest01;
            if (chestID == 1) gatchaIdForChest = GatchaForChest02;
            if (chestID == 2) gatchaIdForChest = GatchaForChest03;
            if (chestID == 3) gatchaIdForChest = GatchaForChest04;
            if (chestID == 4) gatchaIdForChest = GatchaForChest05;

            return gatchaIdForChest;
        }
        
        /// <summary>
        /// This is the gatcha counterpart of m_starsForChests, with slot i behind
        /// GatchaForChest0(i+1).
        /// </summary>
        private List<int> m_gatchaForChests = new List<int> { 0, 0, 0, 0, 0 };

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int GatchaForChest01
        {
            get
            {
                ___GatchaForChest_EnsureSizeForIndex(0);
                return m_gatchaForChests[0];
            }
            set
            {
                ___GatchaForChest_EnsureSizeForIndex(0);
                m_gatchaForChests[0] = value;
            }
        }

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int GatchaForChest02
        {
            get
            {
                ___GatchaForChest_EnsureSizeForIndex(1);
                return m_gatchaForChests[1];
            }
            set
            {
                ___GatchaForChest_EnsureSizeForIndex(1);
                m_gatchaForChests[1] = value;
            }
        }

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int GatchaForChest03
        {
            get
            {
                ___GatchaForChest_EnsureSizeForIndex(2);
                return m_gatchaForChests[2];
            }
            set
            {
                ___GatchaForChest_EnsureSizeForIndex(2);
                m_gatchaForChests[2] = value;
            }
        }

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int GatchaForChest04
        {
            get
            {
                ___GatchaForChest_EnsureSizeForIndex(3);
                return m_gatchaForChests[3];
            }
            set
            {
                ___GatchaForChest_EnsureSizeForIndex(3);
                m_gatchaForChests[3] = value;
            }
        }

        [ShowPropertyInInspector(Category = "Chapter Chests")]
        [JsonIgnore]
        public int GatchaForChest05
        {
            get
            {
                ___GatchaForChest_EnsureSizeForIndex(4);
                return m_gatchaForChests[4];
            }
            set
            {
                ___GatchaForChest_EnsureSizeForIndex(4);
                m_gatchaForChests[4] = value;
            }
        }

        /// <summary>
        /// Pads the same way as the star list, seeding an empty list with 0 and copying the last
        /// value until index fits.
        /// </summary>
        private void ___GatchaForChest_EnsureSizeForIndex(int index)
        {
            if (m_gatchaForChests.Count == 0) m_gatchaForChests.Add(0);
            while (m_gatchaForChests.Count <= index)
                m_gatchaForChests.Add(m_gatchaForChests[m_gatchaForChests.Count - 1]);
        }

        /// <summary>
        /// Written as packed member 6 and fully replaced on load, as with StarsForChest.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        [ProtoMember(6, DataFormat = DataFormat.ZigZag, IsPacked = true, OverwriteList = true)]
        public List<int> GatchaForChest
        {
            get => m_gatchaForChests;
            set => m_gatchaForChests = value;
        }
    }
}
