/*
 * Exposes per-level balance tables (spell slots, queue slots, exchange pairs and call-to-arms
 * caps) as fixed numbered properties over lists, alongside scalar risk-factor and call-to-arms
 * values. Each numbered property calls its list's EnsureSizeForIndex helper before the indexer.
 * That helper leaves Count at index + 1 or more, so the indexer has a valid position, and new
 * entries copy the last value. The lists carry the protobuf member numbers and JSON keys. The
 * numbered views are JsonIgnore and have no ProtoMember, so each value is stored once. Exchange
 * pairs reach protobuf only through a wrapper list built over SoftExchangeVal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DalviVan;
using DalviVan.Json;
using DalviVan.Proto;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    public partial class PhoenixGameData : ObjectData
    {
        #region Unit Slots

        /// <summary>
        /// Unit slots have no per-level inspector views in this block. Loading replaces the list
        /// rather than appending to it.
        /// </summary>
        [ProtoMember(108, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> UnitSlotOnThLevels
        {
            // Returns the backing list itself, not a copy, because List is a reference type.
            // Callers that add or change entries are editing the stored data directly.
            get => m_unitSlotOnThLevel;
            // Keeps the given reference as is. Nothing in this region pads this list, so its
            // length is whatever was loaded or assigned.
            set => m_unitSlotOnThLevel = value;
        }

        #endregion

        #region Spell Slots

        /// <summary>
        /// JsonIgnore keeps the per-level views out of JSON so each value is written only once,
        /// through SpellSlotOnThLevels. The _01.._06 suffix maps to list index 0..5.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int SpellSlotOnThLevel_01
        {
            // Reading also grows the list. Showing this property in the inspector can therefore
            // lengthen SpellSlotOnThLevels, and the longer list is then saved.
            get
            {
                // Index 0 needs only the empty-list seed. On an empty list the helper adds a
                // single 0, so this getter returns 0 instead of throwing.
                ___SpellSlotOnThLevels_EnsureSizeForIndex(0);
                return m_spellSlotOnThLevel[0];
            }
            // Writing also pads first. Setting this view on an empty list fills the seeded slot,
            // so the list becomes [value].
            set
            {
                ___SpellSlotOnThLevels_EnsureSizeForIndex(0);
                m_spellSlotOnThLevel[0] = value;
            }
        }

        /// <summary>
        /// Maps to index 1. On a one-entry list [4], reading this view appends a copy of 4 and
        /// returns 4, leaving [4,4].
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int SpellSlotOnThLevel_02
        {
            get
            {
                // After this call Count is at least 2. A list that already has more entries is not
                // shortened.
                ___SpellSlotOnThLevels_EnsureSizeForIndex(1);
                return m_spellSlotOnThLevel[1];
            }
            set
            {
                ___SpellSlotOnThLevels_EnsureSizeForIndex(1);
                // Only index 1 is replaced. Any padding added by the call above stays in the list
                // and is saved with it.
                m_spellSlotOnThLevel[1] = value;
            }
        }

        /// <summary>
        /// Index 2. From an empty list the helper seeds 0 and then copies it twice, giving [0,0,0]
        /// before the read.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int SpellSlotOnThLevel_03
        {
            get
            {
                ___SpellSlotOnThLevels_EnsureSizeForIndex(2);
                return m_spellSlotOnThLevel[2];
            }
            set
            {
                ___SpellSlotOnThLevels_EnsureSizeForIndex(2);
                // Writing level 3 on [5] first pads to [5,5,5] and then stores the value, so
                // levels 1 and 2 keep 5.
                m_spellSlotOnThLevel[2] = value;
            }
        }

        /// <summary>
        /// Index 3. If levels 1 to 3 are missing, padding gives them copies of the last stored
        /// value, not zeros.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int SpellSlotOnThLevel_04
        {
            get
            {
                ___SpellSlotOnThLevels_EnsureSizeForIndex(3);
                return m_spellSlotOnThLevel[3];
            }
            set
            {
                // The helper call must come before the indexer. Without it, assigning index 3 on a
                // shorter list throws ArgumentOutOfRangeException.
                ___SpellSlotOnThLevels_EnsureSizeForIndex(3);
                m_spellSlotOnThLevel[3] = value;
            }
        }

        /// <summary>
        /// Index 4 is the case traced in the helper summary, where [2,3] grows to [2,3,3,3,3].
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int SpellSlotOnThLevel_05
        {
            get
            {
                ___SpellSlotOnThLevels_EnsureSizeForIndex(4);
                return m_spellSlotOnThLevel[4];
            }
            set
            {
                ___SpellSlotOnThLevels_EnsureSizeForIndex(4);
                m_spellSlotOnThLevel[4] = value;
            }
        }

        /// <summary>
        /// Index 5 is the last view. Entries past index 5 in a loaded list are kept and saved, but
        /// no property here shows them.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int SpellSlotOnThLevel_06
        {
            get
            {
                // When all six views are read in order on an empty list, only the first read seeds
                // a value. Each later read adds one copy of the last value.
                ___SpellSlotOnThLevels_EnsureSizeForIndex(5);
                return m_spellSlotOnThLevel[5];
            }
            set
            {
                ___SpellSlotOnThLevels_EnsureSizeForIndex(5);
                // Assigning through this view touches only index 5. Indexes 0 to 4 hold whatever
                // the padding or earlier writes left there.
                m_spellSlotOnThLevel[5] = value;
            }
        }

        /// <summary>
        /// Grows the spell-slot list so that index is valid. An empty list first gets a 0, then
        /// each new entry copies the last one. Example: [2,3] asked for index 4 becomes
        /// [2,3,3,3,3], so a missing level inherits the previous level's value instead of 0.
        /// </summary>
        private void ___SpellSlotOnThLevels_EnsureSizeForIndex(int index)
        {
            // Seeding with 0 is needed because the copy loop below reads the last element and
            // would throw on an empty list.
            if (m_spellSlotOnThLevel.Count == 0)
                m_spellSlotOnThLevel.Add(0);
            // Uses <= so that Count ends at index + 1, the smallest size where index is valid.
            while (m_spellSlotOnThLevel.Count <= index)
                m_spellSlotOnThLevel.Add(m_spellSlotOnThLevel[m_spellSlotOnThLevel.Count - 1]);
        }

        /// <summary>
        /// The list is the serialized form of the spell-slot views above. OverwriteList and
        /// ObjectCreationHandling.Replace make loading replace the list instead of appending to the
        /// existing one, so entries are not doubled.
        /// </summary>
        [ProtoMember(109, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> SpellSlotOnThLevels
        {
            // Hands out the same list that the numbered views index into, so an edit made through
            // either path is seen by the other.
            get => m_spellSlotOnThLevel;
            // Assigning swaps the list that every spell view uses from then on. If the new list is
            // shorter, it is padded again on the next view access.
            set => m_spellSlotOnThLevel = value;
        }

        #endregion

        #region Queue Slots

        /// <summary>
        /// Index 0 of the queue list. There are four views, indexes 0 to 3, so these properties
        /// alone grow the queue list to at most four entries.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int QueueSlotOnThLevel_01
        {
            get
            {
                // On an empty queue list this read seeds one 0 and returns it.
                ___QueueSlotOnThLevels_EnsureSizeForIndex(0);
                return m_queueSlotOnThLevel[0];
            }
            set
            {
                ___QueueSlotOnThLevels_EnsureSizeForIndex(0);
                m_queueSlotOnThLevel[0] = value;
            }
        }

        /// <summary>
        /// Index 1. Reading it on [2] gives [2,2] and returns 2.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int QueueSlotOnThLevel_02
        {
            get
            {
                ___QueueSlotOnThLevels_EnsureSizeForIndex(1);
                return m_queueSlotOnThLevel[1];
            }
            set
            {
                // Pads first and then stores the value, so a write to level 2 on an empty list
                // gives [0,value].
                ___QueueSlotOnThLevels_EnsureSizeForIndex(1);
                m_queueSlotOnThLevel[1] = value;
            }
        }

        /// <summary>
        /// Index 2. Padding copies forward the last present value, so a list saved with only level
        /// 1 repeats that value here.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int QueueSlotOnThLevel_03
        {
            get
            {
                ___QueueSlotOnThLevels_EnsureSizeForIndex(2);
                return m_queueSlotOnThLevel[2];
            }
            set
            {
                ___QueueSlotOnThLevels_EnsureSizeForIndex(2);
                m_queueSlotOnThLevel[2] = value;
            }
        }

        /// <summary>
        /// Index 3, the highest queue view. Any longer saved list keeps its extra entries
        /// untouched.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "TH Level Limitation")]
        public int QueueSlotOnThLevel_04
        {
            get
            {
                ___QueueSlotOnThLevels_EnsureSizeForIndex(3);
                return m_queueSlotOnThLevel[3];
            }
            set
            {
                ___QueueSlotOnThLevels_EnsureSizeForIndex(3);
                // The write replaces only index 3. Earlier entries created by the helper keep
                // their copied values.
                m_queueSlotOnThLevel[3] = value;
            }
        }

        /// <summary>
        /// Same growth rule as the spell slots: an empty list gets a 0, then the last value is
        /// repeated up to index. Example: [1] asked for index 3 becomes [1,1,1,1].
        /// </summary>
        private void ___QueueSlotOnThLevels_EnsureSizeForIndex(int index)
        {
            // On an empty list Count - 1 is -1, and the indexer below would throw. One 0 goes in
            // first, so index 0 on an empty list simply yields [0].
            if (m_queueSlotOnThLevel.Count == 0)
                m_queueSlotOnThLevel.Add(0);
            // Stops once Count reaches index + 1. A list already longer than that is left alone,
            // so the helper never removes entries.
            while (m_queueSlotOnThLevel.Count <= index)
                m_queueSlotOnThLevel.Add(m_queueSlotOnThLevel[m_queueSlotOnThLevel.Count - 1]);
        }

        /// <summary>
        /// The serialized form of QueueSlotOnThLevel_01..04. Loading replaces the list, so a saved
        /// list shorter than four entries is padded again on first access.
        /// </summary>
        [ProtoMember(110, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> QueueSlotOnThLevels
        {
            // Returns the live queue list that the views pad and write into.
            get => m_queueSlotOnThLevel;
            // Replaces the list wholesale, which is also how a JSON load with Replace handling
            // installs it.
            set => m_queueSlotOnThLevel = value;
        }

        #endregion

        #region Currency Exchange Rate

        /// <summary>
        /// Each SoftExchangeNN maps to index NN-1 of SoftExchangeVal. Exchange tiers 01..15
        /// therefore cover indexes 0..14.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange01
        {
            // Index 0 of SoftExchangeVal. On an empty list this read returns the seeded (0,0)
            // pair.
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(0);
                return m_softExchangeVal[0];
            }
            // Stores into the element of the list that SoftExchangeVal exposes, which is the list
            // the JSON converter writes.
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(0);
                m_softExchangeVal[0] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange02
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(1);
                // Index 1. On [(3,7)] this read appends a copy of (3,7) and returns it.
                return m_softExchangeVal[1];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(1);
                m_softExchangeVal[1] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange03
        {
            // Index 2. From empty, the list becomes [(0,0),(0,0),(0,0)] before the read.
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(2);
                return m_softExchangeVal[2];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(2);
                m_softExchangeVal[2] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange04
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(3);
                return m_softExchangeVal[3];
            }
            set
            {
                // Padding runs before the assignment, so writing tier 4 on a one-pair list leaves
                // tiers 2 and 3 as copies of tier 1.
                ___SoftExchangeVal_EnsureSizeForIndex(3);
                m_softExchangeVal[3] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange05
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(4);
                return m_softExchangeVal[4];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(4);
                m_softExchangeVal[4] = value;
            }
        }

        /// <summary>
        /// Index 5. The tier suffix is always one more than the list index it reads.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange06
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(5);
                return m_softExchangeVal[5];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(5);
                m_softExchangeVal[5] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange07
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(6);
                return m_softExchangeVal[6];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(6);
                m_softExchangeVal[6] = value;
            }
        }

        /// <summary>
        /// Index 7. The suffix-to-index mapping holds through the fifteenth tier.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange08
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(7);
                return m_softExchangeVal[7];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(7);
                m_softExchangeVal[7] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange09
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(8);
                return m_softExchangeVal[8];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(8);
                m_softExchangeVal[8] = value;
            }
        }

        /// <summary>
        /// Index 9. Reading any higher tier pads every missing lower tier too, so one read can add
        /// several pairs.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange10
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(9);
                return m_softExchangeVal[9];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(9);
                m_softExchangeVal[9] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange11
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(10);
                return m_softExchangeVal[10];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(10);
                m_softExchangeVal[10] = value;
            }
        }

        /// <summary>
        /// Index 11. Padded entries copy the last pair present when the read happens, so the result
        /// depends on how long the list already is.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange12
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(11);
                return m_softExchangeVal[11];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(11);
                m_softExchangeVal[11] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange13
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(12);
                return m_softExchangeVal[12];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(12);
                m_softExchangeVal[12] = value;
            }
        }

        /// <summary>
        /// Index 13. Once index 14 exists, as after any SoftExchange15 access, this view only reads
        /// and does not grow the list.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange14
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(13);
                return m_softExchangeVal[13];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(13);
                m_softExchangeVal[13] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Currency Exchange Rate")]
        public Vector2int32 SoftExchange15
        {
            get
            {
                ___SoftExchangeVal_EnsureSizeForIndex(14);
                // Index 14, the last tier view. After any access here the list has at least
                // fifteen pairs.
                return m_softExchangeVal[14];
            }
            set
            {
                ___SoftExchangeVal_EnsureSizeForIndex(14);
                // The write replaces only the last tier. Earlier tiers keep the pairs they had or
                // their padded copies.
                m_softExchangeVal[14] = value;
            }
        }

        /// <summary>
        /// Same growth rule for exchange pairs. An empty list is seeded with (0,0), and later
        /// entries copy the last pair, so SoftExchange15 on a list of two pairs repeats the second
        /// pair for entries 3 to 15.
        /// </summary>
        private void ___SoftExchangeVal_EnsureSizeForIndex(int index)
        {
            // An empty list is seeded with the pair (0,0), so the copy step below has a last
            // element to read.
            if (m_softExchangeVal.Count == 0)
                m_softExchangeVal.Add(new Vector2int32(0, 0));
            // Each added element is the current last pair. For example, SoftExchange05 on [(1,2)]
            // gives five (1,2) entries.
            while (m_softExchangeVal.Count <= index)
                m_softExchangeVal.Add(m_softExchangeVal[m_softExchangeVal.Count - 1]);
        }

        /// <summary>
        /// JSON saves this list through a custom converter. Protobuf does not save it directly; it
        /// goes through the wrapper property below with member 111.
        /// </summary>
        [JsonConverter(typeof(JsonVector2int32ArrayConverter))]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<Vector2int32> SoftExchangeVal
        {
            // Returns the same list the numbered tier views write into.
            get => m_softExchangeVal;
            // Assigning a new list here does not touch an already cached proto wrapper, which was
            // built on the earlier list.
            set => m_softExchangeVal = value;
        }

        /// <summary>
        /// Protobuf view of SoftExchangeVal. The wrapper is built on the current SoftExchangeVal
        /// list and cached on first read.
        /// </summary>
        [ProtoMember(111, DataFormat = DataFormat.Default, IsPacked = false, OverwriteList = true)]
        [JsonIgnore]
        public List<Vector2int32Wrapper> ___SoftExchangeValProtoWrapper
        {
            get
            {
                // The wrapper is created once. If SoftExchangeVal is later given a new list, the
                // cached wrapper is not rebuilt here.
                if (___m_SoftExchangeValProtoWrapperInt == null)
                    ___m_SoftExchangeValProtoWrapperInt = new Vector2int32ListProtoWrapper(SoftExchangeVal);
                // After the first call, every read returns the same wrapper object instead of
                // building a new one.
                return ___m_SoftExchangeValProtoWrapperInt;
            }
            // On deserialize the incoming wrapper items are handed over together with
            // SoftExchangeVal, so the decoded pairs go into the exchange list.
            set => ___m_SoftExchangeValProtoWrapperInt = new Vector2int32ListProtoWrapper(SoftExchangeVal, value);
        }

        #endregion

        #region Resources Risk Factor

        /// <summary>
        /// Backed by a protected field instead of a plain one. Still saved with protobuf member 112
        /// and shown under Resource Risk Factor.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(112, DataFormat = DataFormat.Default)]
        public float BaseRiskFactor
        {
            // The property adds no range check of its own. The value passes through
            // ___secured_BaseRiskFactor on both get and set.
            get => ___secured_BaseRiskFactor;
            set => ___secured_BaseRiskFactor = value;
        }

        /// <summary>
        /// Members 113 to 115 are fixed keys in saved protobuf data. Giving these properties other
        /// numbers would load existing data into the wrong property.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(113, DataFormat = DataFormat.Default)]
        public float AdvantageRiskFactor1
        {
            get => ___secured_AdvantageRiskFactor1;
            set => ___secured_AdvantageRiskFactor1 = value;
        }

        /// <summary>
        /// Same pattern as AdvantageRiskFactor1, member 114. The get and set go only through
        /// ___secured_AdvantageRiskFactor2.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(114, DataFormat = DataFormat.Default)]
        public float AdvantageRiskFactor2
        {
            get => ___secured_AdvantageRiskFactor2;
            set => ___secured_AdvantageRiskFactor2 = value;
        }

        /// <summary>
        /// Member 115 closes the advantage group. The disadvantage group continues at 116.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(115, DataFormat = DataFormat.Default)]
        public float AdvantageRiskFactor3
        {
            get => ___secured_AdvantageRiskFactor3;
            set => ___secured_AdvantageRiskFactor3 = value;
        }

        /// <summary>
        /// The property name is kept as spelled because it is the visible key for this value.
        /// Renaming it would change the JSON property name.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(116, DataFormat = DataFormat.Default)]
        public float DisdvantageRiskFactor1
        {
            get => ___secured_DisdvantageRiskFactor1;
            set => ___secured_DisdvantageRiskFactor1 = value;
        }

        /// <summary>
        /// Member 117. The spelling matches DisdvantageRiskFactor1 and must stay the same for the
        /// saved key.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(117, DataFormat = DataFormat.Default)]
        public float DisdvantageRiskFactor2
        {
            get => ___secured_DisdvantageRiskFactor2;
            set => ___secured_DisdvantageRiskFactor2 = value;
        }

        /// <summary>
        /// Member 118, the last of the disadvantage group.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(118, DataFormat = DataFormat.Default)]
        public float DisdvantageRiskFactor3
        {
            get => ___secured_DisdvantageRiskFactor3;
            set => ___secured_DisdvantageRiskFactor3 = value;
        }

        /// <summary>
        /// Member 119. Unlike the slot lists, this float has no JsonIgnore, so it is written to
        /// JSON under its property name.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(119, DataFormat = DataFormat.Default)]
        public float PlayerPVERiskFactor
        {
            get => ___secured_PlayerPVERiskFactor;
            set => ___secured_PlayerPVERiskFactor = value;
        }

        /// <summary>
        /// Member 120, the last of the Resource Risk Factor members. Call To Arms continues from
        /// 121.
        /// </summary>
        [ShowPropertyInInspector(Category = "Resource Risk Factor")]
        [ProtoMember(120, DataFormat = DataFormat.Default)]
        public float EnemyPVERiskFactor
        {
            get => ___secured_EnemyPVERiskFactor;
            set => ___secured_EnemyPVERiskFactor = value;
        }

        #endregion

        #region Call To Arms
        
        /// <summary>
        /// A float saved with the default protobuf encoding, as the risk factors are.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [ProtoMember(121, DataFormat = DataFormat.Default)]
        public float CallToArmsRange
        {
            // Reads and writes go through ___secured_CallToArmsRange, and the property imposes no
            // limit of its own.
            get => ___secured_CallToArmsRange;
            set => ___secured_CallToArmsRange = value;
        }
        
        /// <summary>
        /// Saved as TwosComplement, which is the same encoding the int slot lists use.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [ProtoMember(122, DataFormat = DataFormat.TwosComplement)]
        public int CallToArmsMaxToSend
        {
            // The value passes through ___secured_CallToArmsMaxToSend unchanged by this property.
            get => ___secured_CallToArmsMaxToSend;
            set => ___secured_CallToArmsMaxToSend = value;
        }
        
        /// <summary>
        /// IsTime makes the inspector show and edit this int as a duration.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms", IsTime  = true)]
        [ProtoMember(123, DataFormat = DataFormat.TwosComplement)]
        public int CallToArmsResetCooldown
        {
            // Nothing here converts the value. The inspector's duration display depends only on
            // the attribute above.
            get => ___secured_CallToArmsResetCooldown;
            set => ___secured_CallToArmsResetCooldown = value;
        }
        
        /// <summary>
        /// Index 0..19 of CallToArmsMaxOwned, one entry per level. These views are JsonIgnore, so
        /// JSON gets only the list itself.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_01
        {
            get
            {
                // Must run before the indexer. On a list shorter than index + 1, the read at the
                // next step would otherwise throw ArgumentOutOfRangeException.
                ___CallToArmsMaxOwned_EnsureSizeForIndex(0);
                // CallToArmsMaxOwned is fetched through its property both in the helper and here,
                // so both must see the same list for the padding to apply.
                return CallToArmsMaxOwned[0];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(0);
                // The write lands in the list returned by CallToArmsMaxOwned, after the helper has
                // made index 0 exist.
                CallToArmsMaxOwned[0] = value;
            }
        }
        
        /// <summary>
        /// Index 1. On [3] this read appends a copy of 3 and returns it.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_02
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(1);
                return CallToArmsMaxOwned[1];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(1);
                CallToArmsMaxOwned[1] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_03
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(2);
                return CallToArmsMaxOwned[2];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(2);
                CallToArmsMaxOwned[2] = value;
            }
        }
        
        /// <summary>
        /// Index 3. Missing levels 2 and 3 are filled with copies of the last value present.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_04
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(3);
                return CallToArmsMaxOwned[3];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(3);
                CallToArmsMaxOwned[3] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_05
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(4);
                return CallToArmsMaxOwned[4];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(4);
                CallToArmsMaxOwned[4] = value;
            }
        }
        
        /// <summary>
        /// Index 5. Reading this view on an empty list first builds six zeros.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_06
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(5);
                return CallToArmsMaxOwned[5];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(5);
                CallToArmsMaxOwned[5] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_07
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(6);
                return CallToArmsMaxOwned[6];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(6);
                CallToArmsMaxOwned[6] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_08
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(7);
                return CallToArmsMaxOwned[7];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(7);
                CallToArmsMaxOwned[7] = value;
            }
        }
        
        /// <summary>
        /// Index 8. Each view's suffix is its index plus one, as for the spell and exchange views.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_09
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(8);
                return CallToArmsMaxOwned[8];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(8);
                CallToArmsMaxOwned[8] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_10
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(9);
                return CallToArmsMaxOwned[9];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(9);
                CallToArmsMaxOwned[9] = value;
            }
        }
        
        /// <summary>
        /// Index 10. A list longer than eleven entries is not changed by this read.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_11
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(10);
                return CallToArmsMaxOwned[10];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(10);
                CallToArmsMaxOwned[10] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_12
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(11);
                return CallToArmsMaxOwned[11];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(11);
                CallToArmsMaxOwned[11] = value;
            }
        }
        
        /// <summary>
        /// Index 12. A write here pads any gap below it with the last value before storing.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_13
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(12);
                return CallToArmsMaxOwned[12];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(12);
                CallToArmsMaxOwned[12] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_14
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(13);
                return CallToArmsMaxOwned[13];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(13);
                CallToArmsMaxOwned[13] = value;
            }
        }
        
        /// <summary>
        /// Index 14. After any access here the list has at least fifteen entries.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_15
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(14);
                return CallToArmsMaxOwned[14];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(14);
                CallToArmsMaxOwned[14] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_16
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(15);
                return CallToArmsMaxOwned[15];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(15);
                CallToArmsMaxOwned[15] = value;
            }
        }
        
        /// <summary>
        /// Index 16. Reading a high level on a short list can add many entries at once.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_17
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(16);
                return CallToArmsMaxOwned[16];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(16);
                CallToArmsMaxOwned[16] = value;
            }
        }
        
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_18
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(17);
                return CallToArmsMaxOwned[17];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(17);
                CallToArmsMaxOwned[17] = value;
            }
        }
        
        /// <summary>
        /// Index 18, the second-to-last view.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_19
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(18);
                return CallToArmsMaxOwned[18];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(18);
                CallToArmsMaxOwned[18] = value;
            }
        }
        
        /// <summary>
        /// Index 19, the last view. After any access here the list has at least twenty entries.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [JsonIgnore]
        public int CallToArmsMaxOwned_20
        {
            get
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(19);
                return CallToArmsMaxOwned[19];
            }
            set
            {
                ___CallToArmsMaxOwned_EnsureSizeForIndex(19);
                // The write replaces only index 19. Padded entries below it keep their copied
                // values.
                CallToArmsMaxOwned[19] = value;
            }
        }
        
        /// <summary>
        /// Same growth rule, but it works through the CallToArmsMaxOwned property rather than a
        /// field. An empty list gets a 0, then the last value is repeated up to index.
        /// </summary>
        private void ___CallToArmsMaxOwned_EnsureSizeForIndex(int index)
        {
            // Every step calls the CallToArmsMaxOwned property again instead of holding a local,
            // so each Count and Add works on whatever that property returns at that moment.
            if (CallToArmsMaxOwned.Count == 0)
                CallToArmsMaxOwned.Add(0);
            // Stops once Count reaches index + 1. For example, [6] padded for index 2 becomes
            // [6,6,6].
            while (CallToArmsMaxOwned.Count <= index)
                CallToArmsMaxOwned.Add(CallToArmsMaxOwned[CallToArmsMaxOwned.Count - 1]);
        }
        
        /// <summary>
        /// The only per-index view of CallToArmsBuffs in this block. Its inspector values come from
        /// BuffsDataProvider.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        [JsonIgnore]
        public int CallToArmsBuffs_01
        {
            get
            {
                // Uses the same growth rule as the other lists: an empty buff list is given one
                // entry before index 0 is read.
                ___CallToArmsBuffs_EnsureSizeForIndex(0);
                // Reads the entry at index 0 through the CallToArmsBuffs property, after the
                // helper call above.
                return CallToArmsBuffs[0];
            }
            set
            {
                // The setter calls the same helper before its write as the getter does before its
                // read, so both paths run in the same order.
                ___CallToArmsBuffs_EnsureSizeForIndex(0);
                CallToArmsBuffs[0] = value;
            }
        }

        #endregion
    }
}
