using UnityEngine;
using ProtoBuf;
using DalviVan;
using DalviVan.Json;
using DalviVan.Proto;
using System;
using System.Collections.Generic;
#if UNITY_EDITOR
using UnityEditor;
#endif
using Newtonsoft.Json;

namespace Phoenix
{
    public partial class PhoenixGameData : ObjectData
    {
        #region Guilds

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor05 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(4); return m_guildFlagBorderPallete[4]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(4); m_guildFlagBorderPallete[4] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor06 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(5); return m_guildFlagBorderPallete[5]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(5); m_guildFlagBorderPallete[5] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor07 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(6); return m_guildFlagBorderPallete[6]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(6); m_guildFlagBorderPallete[6] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor08 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(7); return m_guildFlagBorderPallete[7]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(7); m_guildFlagBorderPallete[7] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor09 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(8); return m_guildFlagBorderPallete[8]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(8); m_guildFlagBorderPallete[8] = value; } }


        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor10 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(9); return m_guildFlagBorderPallete[9]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(9); m_guildFlagBorderPallete[9] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor11 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(10); return m_guildFlagBorderPallete[10]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(10); m_guildFlagBorderPallete[10] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor12 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(11); return m_guildFlagBorderPallete[11]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(11); m_guildFlagBorderPallete[11] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor13 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(12); return m_guildFlagBorderPallete[12]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(12); m_guildFlagBorderPallete[12] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor14 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(13); return m_guildFlagBorderPallete[13]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(13); m_guildFlagBorderPallete[13] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor15 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(14); return m_guildFlagBorderPallete[14]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(14); m_guildFlagBorderPallete[14] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagBorderColor16 { get { ___GuildFlagBorderPallete_EnsureSizeForIndex(15); return m_guildFlagBorderPallete[15]; } set { ___GuildFlagBorderPallete_EnsureSizeForIndex(15); m_guildFlagBorderPallete[15] = value; } }

        void ___GuildFlagBorderPallete_EnsureSizeForIndex(int index)
        {
            if (m_guildFlagBorderPallete.Count == 0)
                m_guildFlagBorderPallete.Add(Color.white);
            while (m_guildFlagBorderPallete.Count <= index)
                m_guildFlagBorderPallete.Add(m_guildFlagBorderPallete[m_guildFlagBorderPallete.Count - 1]);
        }


        [JsonConverter(typeof(JsonColorArrayConverter))]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<Color> GuildFlagBorderPallete
        {
            get { return m_guildFlagBorderPallete; }
            set { m_guildFlagBorderPallete = value; }
        }

        [JsonIgnore]
        [ProtoMember(142, DataFormat = DataFormat.Default, IsPacked = false, OverwriteList = true)]
        public List<ColorWrapper> ___GuildFlagBorderPalleteProtoWrapper
        {
            get
            {
                if (___m_GuildFlagBorderPalleteProtoWrapperInt == null)
                {
                    ___m_GuildFlagBorderPalleteProtoWrapperInt = new ColorListProtoWrapper(GuildFlagBorderPallete);
                }
                return ___m_GuildFlagBorderPalleteProtoWrapperInt;
            }
            set
            {
                ___m_GuildFlagBorderPalleteProtoWrapperInt = new ColorListProtoWrapper(GuildFlagBorderPallete, value);
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagIconColor01 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(0); return m_guildFlagIconPallete[0]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(0); m_guildFlagIconPallete[0] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor02 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(1); return m_guildFlagIconPallete[1]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(1); m_guildFlagIconPallete[1] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor03 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(2); return m_guildFlagIconPallete[2]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(2); m_guildFlagIconPallete[2] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor04 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(3); return m_guildFlagIconPallete[3]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(3); m_guildFlagIconPallete[3] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor05 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(4); return m_guildFlagIconPallete[4]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(4); m_guildFlagIconPallete[4] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor06 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(5); return m_guildFlagIconPallete[5]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(5); m_guildFlagIconPallete[5] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagIconColor07 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(6); return m_guildFlagIconPallete[6]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(6); m_guildFlagIconPallete[6] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagIconColor08 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(7); return m_guildFlagIconPallete[7]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(7); m_guildFlagIconPallete[7] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor09 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(8); return m_guildFlagIconPallete[8]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(8); m_guildFlagIconPallete[8] = value; } }


        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Color GuildFlagIconColor10 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(9); return m_guildFlagIconPallete[9]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(9); m_guildFlagIconPallete[9] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor11 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(10); return m_guildFlagIconPallete[10]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(10); m_guildFlagIconPallete[10] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor12 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(11); return m_guildFlagIconPallete[11]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(11); m_guildFlagIconPallete[11] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor13 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(12); return m_guildFlagIconPallete[12]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(12); m_guildFlagIconPallete[12] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor14 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(13); return m_guildFlagIconPallete[13]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(13); m_guildFlagIconPallete[13] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor15 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(14); return m_guildFlagIconPallete[14]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(14); m_guildFlagIconPallete[14] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public Color GuildFlagIconColor16 { get { ___GuildFlagIconPallete_EnsureSizeForIndex(15); return m_guildFlagIconPallete[15]; } set { ___GuildFlagIconPallete_EnsureSizeForIndex(15); m_guildFlagIconPallete[15] = value; } }

        void ___GuildFlagIconPallete_EnsureSizeForIndex(int index)
        {
            if (m_guildFlagIconPallete.Count == 0)
                m_guildFlagIconPallete.Add(Color.white);
            while (m_guildFlagIconPallete.Count <= index)
                m_guildFlagIconPallete.Add(m_guildFlagIconPallete[m_guildFlagIconPallete.Count - 1]);
        }

        [JsonConverter(typeof(JsonColorArrayConverter))]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<Color> GuildFlagIconPallete
        {
            get { return m_guildFlagIconPallete; }
            set { m_guildFlagIconPallete = value; }
        }

        [ProtoMember(143, DataFormat = DataFormat.Default, IsPacked = false, OverwriteList = true)]
        [JsonIgnore]
        public List<ColorWrapper> ___GuildFlagIconPalleteProtoWrapper
        {
            get
            {
                if (___m_GuildFlagIconPalleteProtoWrapperInt == null)
                {
                    ___m_GuildFlagIconPalleteProtoWrapperInt = new ColorListProtoWrapper(GuildFlagIconPallete);
                }
                return ___m_GuildFlagIconPalleteProtoWrapperInt;
            }
            set
            {
                ___m_GuildFlagIconPalleteProtoWrapperInt = new ColorListProtoWrapper(GuildFlagIconPallete, value);
            }
        }

        [ProtoMember(144, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int MaxGuildBanners { get { return ___secured_MaxGuildBanners; } set { ___secured_MaxGuildBanners = value; } }

        [ProtoMember(145, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int MaxGuildSymbols { get { return ___secured_MaxGuildSymbols; } set { ___secured_MaxGuildSymbols = value; } }

        [ProtoMember(146, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int MaxGuildFrames { get { return ___secured_MaxGuildFrames; } set { ___secured_MaxGuildFrames = value; } }

        [ProtoMember(147, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int MaxGuildPrimaryColors { get { return ___secured_MaxGuildPrimaryColors; } set { ___secured_MaxGuildPrimaryColors = value; } }

        [ProtoMember(148, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int MaxGuildSecondaryColors { get { return ___secured_MaxGuildSecondaryColors; } set { ___secured_MaxGuildSecondaryColors = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int StarFame01 { get { ___GuildFame_EnsureSizeForIndex(0); return m_guildFame[0]; } set { ___GuildFame_EnsureSizeForIndex(0); m_guildFame[0] = value; } }


        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public int StarFame02 { get { ___GuildFame_EnsureSizeForIndex(1); return m_guildFame[1]; } set { ___GuildFame_EnsureSizeForIndex(1); m_guildFame[1] = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public int StarFame03 { get { ___GuildFame_EnsureSizeForIndex(2); return m_guildFame[2]; } set { ___GuildFame_EnsureSizeForIndex(2); m_guildFame[2] = value; } }

        void ___GuildFame_EnsureSizeForIndex(int index)
        {
            if (m_guildFame.Count == 0)
                m_guildFame.Add(0);
            while (m_guildFame.Count <= index)
                m_guildFame.Add(m_guildFame[m_guildFame.Count - 1]);
        }

        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        [ProtoMember(149, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        public List<int> GuildFame
        {
            get { return m_guildFame; }
            set { m_guildFame = value; }
        }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int StarDefenderFame01 { get { ___GuildDefenderFame_EnsureSizeForIndex(0); return m_guildDefenderFame[0]; } set { ___GuildDefenderFame_EnsureSizeForIndex(0); m_guildDefenderFame[0] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int StarDefenderFame02 { get { ___GuildDefenderFame_EnsureSizeForIndex(1); return m_guildDefenderFame[1]; } set { ___GuildDefenderFame_EnsureSizeForIndex(1); m_guildDefenderFame[1] = value; } }

        [JsonIgnore]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int StarDefenderFame03 { get { ___GuildDefenderFame_EnsureSizeForIndex(2); return m_guildDefenderFame[2]; } set { ___GuildDefenderFame_EnsureSizeForIndex(2); m_guildDefenderFame[2] = value; } }

        void ___GuildDefenderFame_EnsureSizeForIndex(int index)
        {
            if (m_guildDefenderFame.Count == 0)
                m_guildDefenderFame.Add(0);
            while (m_guildDefenderFame.Count <= index)
                m_guildDefenderFame.Add(m_guildDefenderFame[m_guildDefenderFame.Count - 1]);
        }

        [ProtoMember(150, DataFormat = DataFormat.TwosComplement, IsPacked = true, OverwriteList = true)]
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<int> GuildDefenderFame
        {
            get { return m_guildDefenderFame; }
            set { m_guildDefenderFame = value; }
        }

        [ProtoMember(151, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Guilds")]
        public int FullChestFame { get { return ___secured_FullChestFame; } set { ___secured_FullChestFame = value; } }

        [ProtoMember(152, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(IsTime = true, Category = "Guilds")]
        public int ChestResetTime { get { return ___secured_ChestResetTime; } set { ___secured_ChestResetTime = value; } }

        [ProtoMember(153, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(DataProviderType = typeof(ChestDataProvider), Category = "Guilds")]
        public int GuildChest { get { return ___secured_GuildChest; } set { ___secured_GuildChest = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [ProtoMember(154, DataFormat = DataFormat.TwosComplement)]
        public int GuildNameMaxSize { get { return ___secured_GuildNameMaxSize; } set { ___secured_GuildNameMaxSize = value; } }

        [ShowPropertyInInspector(Category = "Guilds")]
        [ProtoMember(155, DataFormat = DataFormat.TwosComplement)]
        public int THLevelToUnlockGuild { get { return ___secured_THLevelToUnlockGuild; } set { ___secured_THLevelToUnlockGuild = value; } }

        [ProtoMember(156, DataFormat = DataFormat.Default)]
        [ShowPropertyInInspector(Category = "Common")]
        public AssetPath<TextAsset> BadWordsDictionary { get; set; }

        [ProtoMember(157, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Pvp Next Cost", MinInt = 0)]
        public int GuildMaxDaysToFetchPendingRequests { get { return ___secured_GuildMaxDaysToFetchPendingRequests; } set { ___secured_GuildMaxDaysToFetchPendingRequests = value; } }
        #endregion // Guilds

        #region Factories

        [ProtoMember(158, DataFormat = DataFormat.Default)]
        [ShowPropertyInInspector(Category = "Factories")]
        public float FactoryEnableCollectAfterSeconds { get { return ___secured_FactoryEnableCollectAfterSeconds; } set { ___secured_FactoryEnableCollectAfterSeconds = value; } }

        [ProtoMember(159, DataFormat = DataFormat.Default)]
        [ShowPropertyInInspector(Category = "Factories")]
        public float FactoryEnableCollectFactor { get { return ___secured_FactoryEnableCollectFactor; } set { ___secured_FactoryEnableCollectFactor = value; } }

        #endregion // Factories

        #region Social

        [ProtoMember(160, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Social", MinInt = 0)]
        public int SummonerDustGiftForPlayingPlayers { get { return ___secured_SummonerDustGiftForPlayingPlayers; } set { ___secured_SummonerDustGiftForPlayingPlayers = value; } }

        [ProtoMember(161, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Social", MinInt = 0)]
        public int SummonerDustGiftForNewPlayers { get { return ___secured_SummonerDustGiftForNewPlayers; } set { ___secured_SummonerDustGiftForNewPlayers = value; } }

        [ProtoMember(162, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Social", MinInt = 0)]
        public int SocialMaxInvites { get { return ___secured_SocialMaxInvites; } set { ___secured_SocialMaxInvites = value; } }

        [ProtoMember(163, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Social", MinInt = 0)]
        public int SocialMaxFriendsPerPage { get { return ___secured_SocialMaxFriendsPerPage; } set { ___secured_SocialMaxFriendsPerPage = value; } }

        [ProtoMember(164, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Social", MinInt = 0)]
        public int SocialFriendsFetchLimit { get { return ___secured_SocialFriendsFetchLimit; } set { ___secured_SocialFriendsFetchLimit = value; } }

        [ProtoMember(165, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(IsTime = true, Category = "Settings")]
        public int SocialResetTime { get { return ___secured_SocialResetTime; } set { ___secured_SocialResetTime = value; } }

        [ProtoMember(166, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(DataProviderType = typeof(SocialObjectsDataProvider), Category = "Social")]
        public int SocialProductionObjectsData { get { return ___secured_SocialProductionObjectsData; } set { ___secured_SocialProductionObjectsData = value; } }

        [ProtoMember(167, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(DataProviderType = typeof(SocialObjectsDataProvider), Category = "Social")]
        public int SocialDevelopmentObjectsData { get { return ___secured_SocialDevelopmentObjectsData; } set { ___secured_SocialDevelopmentObjectsData = value; } }
        #endregion

        #region Common

        [ProtoMember(168, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Common")]
        public int SessionsToPlayForRating { get { return ___secured_SessionsToPlayForRating; } set { ___secured_SessionsToPlayForRating = value; } }

        #endregion
    }
}
