/*
 * Extends the shared game settings object with Call To Arms buffs, spawn timing, music prefabs,
 * tutorial preloads, replay, notification, PvP next-player costs and guild settings, each shown in
 * the inspector under a category. The scalar settings and the list-backed settings carry
 * protobuf-net field numbers from 126 through 141. Numeric scalars sit in SecureInt or SecureFloat
 * backing fields and pass through explicit casts on every read and write. Lists that are edited
 * slot by slot are exposed as numbered properties that JSON skips. Each slot first calls an
 * EnsureSizeForIndex helper that grows the list by copying its last element, so even reading a
 * slot can lengthen the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalviVan;
using DalviVan.Proto;
using DalviVan.SecureTypes;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    public partial class PhoenixGameData : ObjectData
    {
        /// <summary>
        /// Each CallToArmsBuffs_NN property exposes index NN-1 of CallToArmsBuffs to the inspector,
        /// and JsonIgnore keeps these per-slot views out of JSON output. Both accessors pad the
        /// list before indexing, so a read can append entries as a side effect.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_02
        {
            // With CallToArmsBuffs holding [3], reading this slot appends a copy of 3 and returns
            // 3, leaving the list at [3, 3].
            get { ___CallToArmsBuffs_EnsureSizeForIndex(1); return CallToArmsBuffs[1]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(1); CallToArmsBuffs[1] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_03
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(2); return CallToArmsBuffs[2]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(2); CallToArmsBuffs[2] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_04
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(3); return CallToArmsBuffs[3]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(3); CallToArmsBuffs[3] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_05
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(4); return CallToArmsBuffs[4]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(4); CallToArmsBuffs[4] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_06
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(5); return CallToArmsBuffs[5]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(5); CallToArmsBuffs[5] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_07
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(6); return CallToArmsBuffs[6]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(6); CallToArmsBuffs[6] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_08
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(7); return CallToArmsBuffs[7]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(7); CallToArmsBuffs[7] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_09
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(8); return CallToArmsBuffs[8]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(8); CallToArmsBuffs[8] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_10
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(9); return CallToArmsBuffs[9]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(9); CallToArmsBuffs[9] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_11
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(10); return CallToArmsBuffs[10]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(10); CallToArmsBuffs[10] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_12
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(11); return CallToArmsBuffs[11]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(11); CallToArmsBuffs[11] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_13
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(12); return CallToArmsBuffs[12]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(12); CallToArmsBuffs[12] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_14
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(13); return CallToArmsBuffs[13]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(13); CallToArmsBuffs[13] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_15
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(14); return CallToArmsBuffs[14]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(14); CallToArmsBuffs[14] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_16
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(15); return CallToArmsBuffs[15]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(15); CallToArmsBuffs[15] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_17
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(16); return CallToArmsBuffs[16]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(16); CallToArmsBuffs[16] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_18
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(17); return CallToArmsBuffs[17]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(17); CallToArmsBuffs[17] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_19
        {
            get { ___CallToArmsBuffs_EnsureSizeForIndex(18); return CallToArmsBuffs[18]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(18); CallToArmsBuffs[18] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Call To Arms", DataProviderType = typeof(BuffsDataProvider))]
        public int CallToArmsBuffs_20
        {
            // This is the highest slot in this group: touching it grows CallToArmsBuffs to at
            // least 20 entries.
            get { ___CallToArmsBuffs_EnsureSizeForIndex(19); return CallToArmsBuffs[19]; }
            set { ___CallToArmsBuffs_EnsureSizeForIndex(19); CallToArmsBuffs[19] = value; }
        }
        /// <summary>
        /// Pads CallToArmsBuffs until index is a valid position, so every numbered slot up to the
        /// requested one can be read or written without an index exception. The list must already
        /// be non-null, and the method never shrinks it. For example, [5, 8] with index 4 becomes
        /// [5, 8, 8, 8, 8].
        /// </summary>
        void ___CallToArmsBuffs_EnsureSizeForIndex(int index)
        {
            // An empty list gets a 0 first, because the padding loop below copies element Count -
            // 1 and would otherwise look up index -1.
            if(CallToArmsBuffs.Count == 0)
                CallToArmsBuffs.Add(default(int));
            // Each pass repeats the current last value, so newly exposed slots start with the
            // nearest earlier setting instead of 0.
            while(CallToArmsBuffs.Count <= index)
                CallToArmsBuffs.Add(CallToArmsBuffs[CallToArmsBuffs.Count - 1]);
        }
        #region CallToarms

        /// <summary>
        /// ProtoMember numbers identify each value in protobuf data. Changing or reusing 126 here
        /// would stop previously written data from mapping back to this property.
        /// </summary>
        [ShowPropertyInInspector(Category = "Call To Arms")]
        [ProtoMember(126)]
        public AssetPath<GameObject> CallToArmsPrefabPath { get; set; }

        #endregion

        #region Animation
        /// <summary>
        /// The value is stored as a SecureFloat. The getter casts it back on each read and the
        /// setter converts each assigned value, so callers only ever handle a plain float.
        /// </summary>
        [ShowPropertyInInspector(Category = "Animation")]
        [ProtoMember(127)]
        public float SpawnTime
        {
            get => (float)___secured_SpawnTime;
            set => ___secured_SpawnTime = (SecureFloat)value;
        }

        #endregion

        #region Music

        /// <summary>
        /// Both music entries are plain asset-path properties to GameObject prefabs, with no secure
        /// backing field, unlike the numeric settings in this file.
        /// </summary>
        [ShowPropertyInInspector(Category = "Music")]
        [ProtoMember(128)]
        public AssetPath<GameObject> MusicPlayer { get; set; }
        [ShowPropertyInInspector(Category = "Music")]
        [ProtoMember(129)]
        public AssetPath<GameObject> MusicPlayerWeb { get; set; }

        #endregion

        #region Preloads

        /// <summary>
        /// TwosComplement writes the int as an ordinary varint: small non-negative ids stay
        /// compact, while any negative value takes ten bytes on the wire.
        /// </summary>
        [ShowPropertyInInspector(Category = "Preloads", DataProviderType = typeof(CharactersDataProvider))]
        [ProtoMember(130, DataFormat = DataFormat.TwosComplement)]
        public int TutorialCharacterA
        {
            get => (int)___secured_TutorialCharacterA;
            set => ___secured_TutorialCharacterA = (SecureInt)value;
        }

        [ShowPropertyInInspector(Category = "Preloads", DataProviderType = typeof(CharactersDataProvider))]
        [ProtoMember(131, DataFormat = DataFormat.TwosComplement)]
        public int TutorialCharacterB
        {
            get => (int)___secured_TutorialCharacterB;
            set => ___secured_TutorialCharacterB = (SecureInt)value;
        }

        #endregion

        #region Replay

        /// <summary>
        /// Stored in a SecureFloat like SpawnTime. The accessors apply no clamp, so any float,
        /// including zero or a negative value, is kept exactly as set.
        /// </summary>
        [ShowPropertyInInspector(Category = "Replay")]
        [ProtoMember(132)]
        public float MaxReplaySpeed
        {
            get => (float)___secured_MaxReplaySpeed;
            set => ___secured_MaxReplaySpeed = (SecureFloat)value;
        }

        /// <summary>
        /// Held in a SecureInt like the other secured ints; the accessors pass the number through
        /// unchanged with no comparison or check.
        /// </summary>
        [ShowPropertyInInspector(Category = "Replay")]
        [ProtoMember(133, DataFormat = DataFormat.TwosComplement)]
        public int ReplayProtocolVer
        {
            get => (int)___secured_ReplayProtocolVer;
            set => ___secured_ReplayProtocolVer = (SecureInt)value;
        }

        [ShowPropertyInInspector(Category = "Replay")]
        [ProtoMember(134, DataFormat = DataFormat.TwosComplement)]
        public int CustomReplayTime
        {
            get => (int)___secured_CustomReplayTime;
            set => ___secured_CustomReplayTime = (SecureInt)value;
        }

        #endregion

        #region Notification

        /// <summary>
        /// The attributes share one line here but apply exactly as elsewhere: inspector category
        /// Notification and protobuf field 135.
        /// </summary>
        [ShowPropertyInInspector(Category = "Notification")] [ProtoMember(135, DataFormat = DataFormat.TwosComplement)]
        public int DefaultNotificationTime
        {
            get => (int)___secured_DefaultNotificationTime;
            set => ___secured_DefaultNotificationTime = (SecureInt)value;
        }

        #endregion

        #region Pvp Cost

        /// <summary>
        /// The NextPlayerOnThLevelNN slots map to indexes NN-1 of m_pvpNextPlayerCost, 0 through 7,
        /// and grow the list before touching it. They are hidden from JSON because
        /// PvpNextPlayerCost below serializes the whole list.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Pvp Next Cost")]
        public int NextPlayerOnThLevel01
        {
            // Reading level 01 on an empty cost list seeds it with a single 0 and returns 0.
            get { ___PvpNextPlayerCost_EnsureSizeForIndex(0); return m_pvpNextPlayerCost[0]; }
            set { ___PvpNextPlayerCost_EnsureSizeForIndex(0); m_pvpNextPlayerCost[0] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Pvp Next Cost")]
        public int NextPlayerOnThLevel02
        {
            get { ___PvpNextPlayerCost_EnsureSizeForIndex(1); return m_pvpNextPlayerCost[1]; }
            set { ___PvpNextPlayerCost_EnsureSizeForIndex(1); m_pvpNextPlayerCost[1] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Pvp Next Cost")]
        public int NextPlayerOnThLevel03
        {
            get { ___PvpNextPlayerCost_EnsureSizeForIndex(2); return m_pvpNextPlayerCost[2]; }
            set { ___PvpNextPlayerCost_EnsureSizeForIndex(2); m_pvpNextPlayerCost[2] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Pvp Next Cost")]
        public int NextPlayerOnThLevel04
        {
            get { ___PvpNextPlayerCost_EnsureSizeForIndex(3); return m_pvpNextPlayerCost[3]; }
            set { ___PvpNextPlayerCost_EnsureSizeForIndex(3); m_pvpNextPlayerCost[3] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Pvp Next Cost")]
        public int NextPlayerOnThLevel05
        {
            get { ___PvpNextPlayerCost_EnsureSizeForIndex(4); return m_pvpNextPlayerCost[4]; }
            set { ___PvpNextPlayerCost_EnsureSizeForIndex(4); m_pvpNextPlayerCost[4] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Pvp Next Cost")]
        public int NextPlayerOnThLevel06
        {
            get { ___PvpNextPlayerCost_EnsureSizeForIndex(5); return m_pvpNextPlayerCost[5]; }
            set { ___PvpNextPlayerCost_EnsureSizeForIndex(5); m_pvpNextPlayerCost[5] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Pvp Next Cost")]
        public int NextPlayerOnThLevel07
        {
            get { ___PvpNextPlayerCost_EnsureSizeForIndex(6); return m_pvpNextPlayerCost[6]; }
            set { ___PvpNextPlayerCost_EnsureSizeForIndex(6); m_pvpNextPlayerCost[6] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Pvp Next Cost")]
        public int NextPlayerOnThLevel08
        {
            get { ___PvpNextPlayerCost_EnsureSizeForIndex(7); return m_pvpNextPlayerCost[7]; }
            set { ___PvpNextPlayerCost_EnsureSizeForIndex(7); m_pvpNextPlayerCost[7] = value; }
        }
        /// <summary>
        /// Uses the same padding rule as the buff helper: an empty m_pvpNextPlayerCost gets a 0,
        /// then the last cost is copied forward. For example, costs [100, 250] with index 5 become
        /// [100, 250, 250, 250, 250, 250].
        /// </summary>
        void ___PvpNextPlayerCost_EnsureSizeForIndex(int index)
        {
            if(m_pvpNextPlayerCost.Count == 0)
                m_pvpNextPlayerCost.Add(default(int));
            while(m_pvpNextPlayerCost.Count <= index)
                m_pvpNextPlayerCost.Add(m_pvpNextPlayerCost[m_pvpNextPlayerCost.Count - 1]);
        }

        /// <summary>
        /// ObjectCreationHandling.Replace makes Json.NET assign a fresh list instead of adding
        /// loaded items to the list already held, and OverwriteList does the same for protobuf-net.
        /// Without them, the loaded costs would land after any existing or padded entries. IsPacked
        /// writes all the ints as one packed field 136.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        [ProtoMember(136, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        public List<int> PvpNextPlayerCost
        {
            // The setter stores whatever list it receives, and the slot accessors then work on
            // that list, so it must be non-null for them to index it.
            get => m_pvpNextPlayerCost;
            set => m_pvpNextPlayerCost = value;
        }

        #endregion

        #region Guilds
        /// <summary>
        /// The guild prices and the chat history limit are secured ints with TwosComplement
        /// encoding, converted through explicit casts on every get and set.
        /// </summary>
        [ProtoMember(137, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int CreateGuildPrice
        {
            get => (int)___secured_CreateGuildPrice;
            set => ___secured_CreateGuildPrice = (SecureInt)value;
        }

        [ProtoMember(138, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int MaxChatHistory
        {
            get => (int)___secured_MaxChatHistory;
            set => ___secured_MaxChatHistory = (SecureInt)value;
        }

        [ProtoMember(139, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int ChangeBannerPrice
        {
            get => (int)___secured_ChangeBannerPrice;
            set => ___secured_ChangeBannerPrice = (SecureInt)value;
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [ProtoMember(140, DataFormat = DataFormat.TwosComplement)]
        public int ChangeNamePrice
        {
            get => (int)___secured_ChangeNamePrice;
            set => ___secured_ChangeNamePrice = (SecureInt)value;
        }

        /// <summary>
        /// GuildFlagBGColorNN exposes palette index NN-1, 0 through 15, as a Color for the
        /// inspector. The JSON form of the palette comes from GuildFlagBGPallete instead.
        /// </summary>
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor01
        {
            // On an empty palette, this read seeds slot 0 with opaque white and returns it.
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(0); return m_guildFlagBGPallete[0]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(0); m_guildFlagBGPallete[0] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor02
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(1); return m_guildFlagBGPallete[1]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(1); m_guildFlagBGPallete[1] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor03
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(2); return m_guildFlagBGPallete[2]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(2); m_guildFlagBGPallete[2] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor04
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(3); return m_guildFlagBGPallete[3]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(3); m_guildFlagBGPallete[3] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor05
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(4); return m_guildFlagBGPallete[4]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(4); m_guildFlagBGPallete[4] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor06
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(5); return m_guildFlagBGPallete[5]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(5); m_guildFlagBGPallete[5] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor07
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(6); return m_guildFlagBGPallete[6]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(6); m_guildFlagBGPallete[6] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor08
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(7); return m_guildFlagBGPallete[7]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(7); m_guildFlagBGPallete[7] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor09
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(8); return m_guildFlagBGPallete[8]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(8); m_guildFlagBGPallete[8] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor10
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(9); return m_guildFlagBGPallete[9]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(9); m_guildFlagBGPallete[9] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor11
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(10); return m_guildFlagBGPallete[10]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(10); m_guildFlagBGPallete[10] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor12
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(11); return m_guildFlagBGPallete[11]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(11); m_guildFlagBGPallete[11] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor13
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(12); return m_guildFlagBGPallete[12]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(12); m_guildFlagBGPallete[12] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor14
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(13); return m_guildFlagBGPallete[13]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(13); m_guildFlagBGPallete[13] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor15
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(14); return m_guildFlagBGPallete[14]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(14); m_guildFlagBGPallete[14] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBGColor16
        {
            get { ___GuildFlagBGPallete_EnsureSizeForIndex(15); return m_guildFlagBGPallete[15]; }
            set { ___GuildFlagBGPallete_EnsureSizeForIndex(15); m_guildFlagBGPallete[15] = value; }
        }
        /// <summary>
        /// Unlike the int helpers, this one seeds an empty palette with opaque white, Color(1, 1,
        /// 1, 1), rather than default(Color), which is fully transparent black. Padding then copies
        /// the last color, so a palette of [red] asked for index 2 becomes [red, red, red].
        /// </summary>
        void ___GuildFlagBGPallete_EnsureSizeForIndex(int index)
        {
            if(m_guildFlagBGPallete.Count == 0)
                m_guildFlagBGPallete.Add(new Color(1, 1, 1, 1));
            while(m_guildFlagBGPallete.Count <= index)
                m_guildFlagBGPallete.Add(m_guildFlagBGPallete[m_guildFlagBGPallete.Count - 1]);
        }
        /// <summary>
        /// Replace makes deserialization swap in a new list instead of adding to the current one.
        /// The named converter reads and writes the list of Color values.
        /// </summary>
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        [JsonConverter(typeof(DalviVan.Json.JsonColorArrayConverter))]
        public List<Color> GuildFlagBGPallete
        {
            get => m_guildFlagBGPallete;
            set => m_guildFlagBGPallete = value;
        }
        /// <summary>
        /// Protobuf field 141 carries the palette through this wrapper list, because
        /// GuildFlagBGPallete has no ProtoMember of its own. IsPacked is false because the elements
        /// are objects, and packed encoding applies only to scalar fields.
        /// </summary>
        [JsonIgnore]
        [ProtoMember(141, IsPacked = false, OverwriteList = true)]
        public List<ColorWrapper> ___GuildFlagBGPalleteProtoWrapper {
            get {
                // The getter builds a ColorListProtoWrapper over the current palette only once;
                // later reads return that cached instance.
                if(___m_GuildFlagBGPalleteProtoWrapperInt == null)
                    ___m_GuildFlagBGPalleteProtoWrapperInt = new ColorListProtoWrapper(GuildFlagBGPallete);
                return ___m_GuildFlagBGPalleteProtoWrapperInt;
            }
            // Assigning builds a new wrapper from the palette and the incoming list, and replaces
            // the cached one.
            set => ___m_GuildFlagBGPalleteProtoWrapperInt = new ColorListProtoWrapper(GuildFlagBGPallete, value);
        }
        /// <summary>
        /// GuildFlagBorderColorNN maps to indexes 0 through 3 of m_guildFlagBorderPallete and grows
        /// it through its own EnsureSizeForIndex helper before each access.
        /// </summary>
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagBorderColor01
        {
            get { ___GuildFlagBorderPallete_EnsureSizeForIndex(0); return m_guildFlagBorderPallete[0]; }
            set { ___GuildFlagBorderPallete_EnsureSizeForIndex(0); m_guildFlagBorderPallete[0] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagBorderColor02
        {
            get { ___GuildFlagBorderPallete_EnsureSizeForIndex(1); return m_guildFlagBorderPallete[1]; }
            set { ___GuildFlagBorderPallete_EnsureSizeForIndex(1); m_guildFlagBorderPallete[1] = value; }
        }
        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagBorderColor03
        {
            get { ___GuildFlagBorderPallete_EnsureSizeForIndex(2); return m_guildFlagBorderPallete[2]; }
            set { ___GuildFlagBorderPallete_EnsureSizeForIndex(2); m_guildFlagBorderPallete[2] = value; }
        }
        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor04
        {
            // The attribute order differs from the first three border slots but has no effect:
            // JsonIgnore and the Guilds category still apply.
            get { ___GuildFlagBorderPallete_EnsureSizeForIndex(3); return m_guildFlagBorderPallete[3]; }
            set { ___GuildFlagBorderPallete_EnsureSizeForIndex(3); m_guildFlagBorderPallete[3] = value; }
        }

        #endregion
    }
}
