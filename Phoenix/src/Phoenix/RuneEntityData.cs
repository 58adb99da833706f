/*
 * Defines a rune entity record, serialized with protobuf-net and Json.NET, that holds an ordered
 * list of tier RuneData IDs along with unit, power, effect, icon and applicability settings. The
 * tier helpers resolve IDs through a caller-supplied ObjectDataManager<RuneData> and compare each
 * tier's MinXp with an xp value to find the tier that xp has reached. GetLerpedRuneData builds on
 * them: it caps at the last filled tier, gets the bracketing pair from the three-output
 * GetRunesForXp, and blends that pair by how far xp lies between their MinXp values. Most numeric
 * settings sit in secure-type fields behind plain int or long properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DalviVan;
using DalviVan.Json;
using DalviVan.Proto;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    /// <summary>
    /// With UseProtoMembersOnly, protobuf-net writes only members tagged ProtoMember, so derived
    /// values such as MaxTiers and the two Color properties never reach the binary form directly;
    /// tag numbers fix the stored layout.
    /// </summary>
    [ProtoContract(UseProtoMembersOnly = true)]
    public class RuneEntityData : ObjectDataBase
    {
        public enum Applyability
        {
            Both,
            Units,
            Spells
        }

        /// <summary>
        /// A tier slot holding 0 counts as empty: MaxTiers and GetRealMaxLevel stop at it, and a
        /// fresh record's seven slots are all this value.
        /// </summary>
        public const int NullRuneID = 0;

        /// <summary>
        /// Counts filled slots from the start and stops at the first 0, so a gap hides later IDs;
        /// [11, 12, 13, 0, 0, 0, 0] gives 3 and [11, 0, 13] gives 1. It is excluded from JSON
        /// because it is derived from Tiers.
        /// </summary>
        [JsonIgnore]
        public int MaxTiers
        {
            get
            {
                int result;
                for (result = 0; result < m_tiers.Count; result++)
                {
                    if (m_tiers[result] == 0)
                        break;
                }
                
                return result;
            }
        }

        /// <summary>
        /// Scans from index 1 upward. An exact MinXp match returns that tier as low with high null,
        /// and the first tier above xp returns the previous tier as low and itself as high. With
        /// MinXp 0, 100 and 300, xp 150 gives tiers 1 and 2, xp 100 gives tier 1 alone, and xp 400
        /// leaves both null. Tier 0 is only ever used as a low side.
        /// </summary>
        public void GetRunesForXp(out RuneData low, out RuneData high, int xp, ObjectDataManager<RuneData> runeManager)
        {
            for (int i = 1; i < MaxTiers; i++)
            {
                RuneData rune = runeManager.FindDataByID(Tiers[i]);
                
                if (rune.MinXp == xp)
                {
                    low = rune;
                    high = null;
                    return;
                }
                
                if (rune.MinXp  > xp)
                {
                    low = runeManager.FindDataByID(Tiers[i - 1]);
                    high = rune;                    
                    return;
                }
            }
            
            low = null;
            high = null;
        }

        /// <summary>
        /// Uses the same scan but reports the tier that xp has reached and its neighbours. An exact
        /// match at i gives i-1, i and i+1, with next only when i is not the last filled tier. When
        /// i is the first tier above xp, it gives i-2 (only if i &gt; 1), i-1 and i. With MinXp 0,
        /// 100 and 300, xp 150 yields tiers 0, 1 and 2.
        /// </summary>
        public void GetRunesForXp(out RuneData prevRune, out RuneData thisRune, out RuneData nextRune, int xp, ObjectDataManager<RuneData> runeManager)
        {
            prevRune = null;
            thisRune = null;
            nextRune = null;
            
            for (int i = 1; i < MaxTiers; i++)
            {
                RuneData rune = runeManager.FindDataByID(Tiers[i]);
                
                if (rune.MinXp == xp)
                {
                    thisRune = rune;
                    
                    if (i > 0)
                        prevRune = runeManager.FindDataByID(Tiers[i - 1]);
                    
                    if (i < MaxTiers - 1)
                        nextRune = runeManager.FindDataByID(Tiers[i + 1]);
                                        
                    break;
                }
                
                if (rune.MinXp  > xp)
                {
                    if(i > 1)
                        prevRune = runeManager.FindDataByID(Tiers[i - 2]);
                    
                    thisRune = runeManager.FindDataByID(Tiers[i - 1]);
                    nextRune = rune;                                        
                    break;
                }
            }
        }
        
        /// <summary>
        /// Passes the rune's Xp to the int overload.
        /// </summary>
        public RuneData GetLerpedRuneData(Rune rune, ObjectDataManager<RuneData> runeManager)
        {
            return GetLerpedRuneData(rune.Xp, runeManager);
        }

        /// <summary>
        /// Uses the middle and last outputs of the three-output GetRunesForXp as the tier reached
        /// and the tier above it.
        /// </summary>
        public RuneData GetLerpedRuneData(int runeXp, ObjectDataManager<RuneData> runeManager)
        {
            RuneData maxRune = GetMaxRune(runeManager);
            // At or past the top tier's MinXp, the top tier is returned without blending.
            if (maxRune.MinXp <= runeXp)
                return maxRune;
            
            RuneData tooLow = null;
            RuneData lowRune = null;
            RuneData hiRune = null;
            GetRunesForXp(out tooLow, out lowRune, out hiRune, runeXp, runeManager);

            // Without both bracketing tiers no blend is possible, so the method logs the entity's
            // Name and returns the top tier.
            if (hiRune == null ||
                lowRune == null)
            {
                PhoenixLog.LogError("Cannot get tier runes for " + Name + " xp: " + runeXp);
                return maxRune;
            }

            // This is the fraction of the way from the lower MinXp to the upper one, clamped to
            // 0..1; with 100 and 300 and xp 150 it is 50 / 200 = 0.25.
            float lerp = Mathf.Clamp01((float) (runeXp - lowRune.MinXp) / (float) (hiRune.MinXp - lowRune.MinXp));

            // An xp exactly on the lower tier's MinXp returns that tier itself rather than a Lerp
            // result.
            if (hiRune != null && runeXp != lowRune.MinXp)
            {
                return lowRune.Lerp(hiRune, lerp);
            }

            return lowRune;
        }

        /// <summary>
        /// Looks up the ID in the last filled slot, index MaxTiers - 1; for [11, 12, 13, 0, 0, 0,
        /// 0] that is 13.
        /// </summary>
        public RuneData GetMaxRune(ObjectDataManager<RuneData> runeManager)
        {
            while (MaxTiers - 1 >= m_tiers.Count)
                m_tiers.Add(0);
            
            return runeManager.FindDataByID(m_tiers[MaxTiers - 1]);
        }

        /// <summary>
        /// Sums MaxLevel over the tiers before the first empty slot; tiers with 10, 10 and 15 give
        /// 35, and an empty first slot gives 0.
        /// </summary>
        public int GetRealMaxLevel(ObjectDataManager<RuneData> runeManager)
        {
            int lvl = 0;
            for (int i = 0; i < m_tiers.Count; i++)
            {
                if (m_tiers[i] == 0)
                    break;
                RuneData data = runeManager.FindDataByID(m_tiers[i]);
                lvl += data.MaxLevel;
            }
            return lvl;
        }

        /// <summary>
        /// Walks from the top filled tier down and returns the highest index whose MinXp is at most
        /// xp; with MinXp 0, 100 and 300, xp 150 gives 1 and xp 300 gives 2.
        /// </summary>
        public int GetTierForXp(int xp, ObjectDataManager<RuneData> runeManager)
        {
            for (var i = MaxTiers - 1; i >= 0; i--)
            {
                RuneData tier = runeManager.FindDataByID(Tiers[i]);
                if (tier.MinXp <= xp)
                {
                    return i;
                }
            }

            // Reached when xp is below every tier's MinXp; the index returned is then that of the
            // top filled tier.
            return MaxTiers - 1;
        }

        /// <summary>
        /// Tier IDs in order, starting as seven empty slots; deserialization swaps in a new list
        /// through Tiers.
        /// </summary>
        private List<int> m_tiers = new List<int>(new int[7]);
        /// <summary>
        /// These fields back the int and long properties below through conversions to and from
        /// plain values; a new record gets unit level 1 and 0 for the rest.
        /// </summary>
        private SecureInt ___secured_UnitEntity = (SecureInt)(0);
        private SecureInt ___secured_UnitLevel = (SecureInt)(1);
        private SecureLong ___secured_ApplyableToArchetype = (SecureLong)(0L);
        private SecureInt ___secured_Power = (SecureInt)(0);
        private SecureInt ___secured_EffectTier = (SecureInt)(0);
        private SecureInt ___secured_FrameID = (SecureInt)(0);
        private SecureInt ___secured_IconID = (SecureInt)(0);
        private SecureInt ___secured_CenterID = (SecureInt)(0);
        private SecureInt ___secured_GlowID = (SecureInt)(0);


        /// <summary>
        /// Both colours start white, and that default stands whenever no wrapper value is read into
        /// them.
        /// </summary>
        public RuneEntityData()
        {
            CenterColor = Color.white;
            IconColor = Color.white;
        }

        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "Unit", DataProviderType = typeof(UnitEntityDataProvider))]
        public int UnitEntity
        {
            get { return ___secured_UnitEntity; }
            set { ___secured_UnitEntity = value; }
        }

        [ProtoMember(2)]
        [ShowPropertyInInspector(Category = "Unit")]
        public int UnitLevel
        {
            get { return ___secured_UnitLevel; }
            set { ___secured_UnitLevel = value; }
        }

        /// <summary>
        /// These are inspector editors over the first three slots. Each pads the list before
        /// indexing, so a shorter list read from data cannot go out of range. They are JSON-ignored
        /// because Tiers carries the same values.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Tiers", DataProviderType = typeof(RuneDataProvider))]
        public int Tier01
        {
            get
            {
                ___Tiers_EnsureSizeForIndex(0);
                return m_tiers[0];
            }
            set
            {
                ___Tiers_EnsureSizeForIndex(0);
                m_tiers[0] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Tiers", DataProviderType = typeof(RuneDataProvider))]
        public int Tier02
        {
            get
            {
                ___Tiers_EnsureSizeForIndex(1);
                return m_tiers[1];
            }
            set
            {
                ___Tiers_EnsureSizeForIndex(1);
                m_tiers[1] = value;
            }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Tiers", DataProviderType = typeof(RuneDataProvider))]
        public int Tier03
        {
            get
            {
                ___Tiers_EnsureSizeForIndex(2);
                return m_tiers[2];
            }
            set
            {
                ___Tiers_EnsureSizeForIndex(2);
                m_tiers[2] = value;
            }
        }
        
        /// <summary>
        /// Seeds an empty list with 0, then repeats the last entry until index is valid; [5] with
        /// index 2 becomes [5, 5, 5].
        /// </summary>
        private void ___Tiers_EnsureSizeForIndex(int index) {
			if (m_tiers.Count == 0)
				m_tiers.Add(0);
			while (m_tiers.Count <= index)
				m_tiers.Add(m_tiers[m_tiers.Count - 1]);
		}

        /// <summary>
        /// OverwriteList and ObjectCreationHandling.Replace make protobuf-net and Json.NET replace
        /// the seven-zero default list instead of appending to it; appending would leave leading
        /// zeros that end MaxTiers at 0.
        /// </summary>
        [ProtoMember(3, IsPacked = true, OverwriteList = true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> Tiers
        {
            get { return m_tiers; }
            set { m_tiers = value; }
        }

        [ProtoMember(4)]
        [ShowPropertyInInspector(Category = "General")]
        public RuneRarity Rarity { get; set; }
        
        /// <summary>
        /// The inspector edits this long as flags over entries from ArchetypeDataProvider.
        /// </summary>
        [ProtoMember(5)]
        [ShowPropertyInInspector(Category = "General", DataProviderType = typeof(ArchetypeDataProvider), DataAsFlags = true)]
        public long ApplyableToArchetype
        {
            get { return ___secured_ApplyableToArchetype; }
            set { ___secured_ApplyableToArchetype = value; }
        }
        
        [ProtoMember(6)]
         [ShowPropertyInInspector(Category = "General")]
         public string DisplayNameID { get; set; }

        [ProtoMember(7)]
        [ShowPropertyInInspector(Category = "Attack")]
        public int Power
        {
            get { return ___secured_Power; }
            set { ___secured_Power = value; }
        }

        [ProtoMember(8)]
        [DefaultValue(false)]
        [ShowPropertyInInspector(Category = "Special")]
        public bool ApplyToBullets { get; set; }

        [ProtoMember(9)]
        [DefaultValue(false)]
        [ShowPropertyInInspector(Category = "Special")]
        public bool SpecialBehaviour { get; set; }

        [ProtoMember(10)]
        [ShowPropertyInInspector(Category = "Special")]
        public string BehaviorParamName { get; set; }

        [ProtoMember(11)]
        [ShowPropertyInInspector(Category = "Special")]
        public string EffectDescriptionId { get; set; }

        [ProtoMember(12)]
        [ShowPropertyInInspector(Category = "Special")]
        public string EffectShortDescriptionId { get; set; }

        [ProtoMember(13)]
        [ShowPropertyInInspector(Category = "Special")]
        public string EffectNameId { get; set; }

        [ProtoMember(14)]
        [ShowPropertyInInspector(Category = "Special")]
        public int EffectTier
        {
            get { return ___secured_EffectTier; }
            set { ___secured_EffectTier = value; }
        }

        [ProtoMember(15)]
        [ShowPropertyInInspector(Category = "Special")]
        public AssetPath<GameObject> EffectIconPath { get; set; }

        [ProtoMember(16)]
        [ShowPropertyInInspector(Category = "Icon", DataProviderType = typeof(RuneIconFrameDataProvider))]
        public int FrameID
        {
            get { return ___secured_FrameID; }
            set { ___secured_FrameID = value; }
        }

        [ProtoMember(17)]
        [ShowPropertyInInspector(Category = "Icon", DataProviderType = typeof(RuneIconDataProvider))]
        public int IconID
        {
            get { return ___secured_IconID; }
            set { ___secured_IconID = value; }
        }
        
        [ProtoMember(18)]
        [ShowPropertyInInspector(Category = "Icon", DataProviderType = typeof(RuneIconCenterDataProvider))]
        public int CenterID
        {
            get { return ___secured_CenterID; }
            set { ___secured_CenterID = value; }
        }

        [ProtoMember(19)]
        [ShowPropertyInInspector(Category = "Icon", DataProviderType = typeof(RuneIconCenterDataProvider))]
        public int GlowID
        {
            get { return ___secured_GlowID; }
            set { ___secured_GlowID = value; }
        }

        /// <summary>
        /// JSON writes this through JsonColorConverter; protobuf reaches it only through
        /// ___CenterColorProtoWrapper.
        /// </summary>
        [ShowPropertyInInspector(Category = "Icon")]
        [JsonConverter(typeof(JsonColorConverter))]
        public Color CenterColor { get; set; }

        /// <summary>
        /// Reading wraps the current colour in a new ColorWrapper, and writing converts the wrapper
        /// back to a Color. It is JSON-ignored so the colour is not written twice.
        /// </summary>
        [ProtoMember(20)]
        [JsonIgnore]
        public ColorWrapper ___CenterColorProtoWrapper
        {
            get { return new ColorWrapper(CenterColor); }
            set { CenterColor = value; }
        }

        [ShowPropertyInInspector(Category = "Icon")]
        [JsonConverter(typeof(JsonColorConverter))]
        public Color IconColor { get; set; }

        [ProtoMember(21)]
        [JsonIgnore]
        public ColorWrapper ___IconColorProtoWrapper
        {
            get { return new ColorWrapper(IconColor); }
            set { IconColor = value; }
        }

        [ShowPropertyInInspector(Category = "Applyability")]
        [ProtoMember(22)]
        public Applyability ApplyableTo { get; set; }
    }

    /// <summary>
    /// Binds RuneEntityData records to their bundled database, and other data types name it as
    /// DataProviderType to pick rune entity IDs.
    /// </summary>
    class RuneEntityDataProvider : ObjectDataProvider
    {
        public RuneEntityDataProvider(DalviVan.GameFramework.GameBase baseGame) :
            base(baseGame, "Bundles/ObjectsData/RuneEntityData.db")
        {
        }
    }
}
