/*
 * Adds common, guild and PvP limit values to the shared PhoenixGameData object. Each value is an
 * Int32 kept in a secured backing field and written to protobuf under a fixed field number. The
 * twenty GuildMembersMax01 to GuildMembersMax20 properties are per-slot views onto the
 * GuildMembersMax list. Each one first pads the list through ___GuildMembersMax_EnsureSizeForIndex
 * and then reads or writes one index, so slot n maps to list index n minus one. Those views are
 * marked JsonIgnore, so JSON output does not repeat the list's values under twenty extra names.
 * The nested ReplayPlatform enum fixes a number for each platform name.
 */
using System;
using Newtonsoft.Json;
using ProtoBuf;
using DalviVan;
using DalviVan.SecureTypes;
using UnityEngine;

namespace Phoenix
{
    public partial class PhoenixGameData : ObjectData
    {
    // common
        [ProtoMember(169, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "Common")]
        public Int32 LevelForRating
        {
            // Reads and writes pass through the secured field by implicit conversion to and from
            // Int32. Field number 169 must stay unique across every part of this partial class, or
            // protobuf data written earlier will be read into the wrong member.
            get { return ___secured_LevelForRating; }
            set { ___secured_LevelForRating = value; }
        }

    // guilds
        [ShowPropertyInInspector(Category = "Guilds")]
        [ProtoMember(172, DataFormat = DataFormat.TwosComplement)]
        public Int32 MaxGuildLevels
        {
            // With DataFormat.TwosComplement, protobuf-net writes the value as a plain varint, so
            // a negative limit takes ten bytes on the wire while small positive ones stay short.
            get { return ___secured_MaxGuildLevels; }
            set { ___secured_MaxGuildLevels = value; }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [ProtoMember(173, DataFormat = DataFormat.TwosComplement)]
        public Int32 MaxGuildChestStages
        {
            get { return ___secured_MaxGuildChestStages; }
            set { ___secured_MaxGuildChestStages = value; }
        }

    // pvp
        [ProtoMember(174, DataFormat = DataFormat.TwosComplement)]
        [ShowPropertyInInspector(Category = "PvP")]
        public Int32 PvPLastStageStarsLimit
        {
            // Field 174 is the last numbered member here. The GuildMembersMax views below carry no
            // ProtoMember attribute, so they add no protobuf field numbers of their own.
            get { return ___secured_PvPLastStageStarsLimit; }
            set { ___secured_PvPLastStageStarsLimit = value; }
        }
		
		/// <summary>
		/// Despite its place after the pvp heading, this view is in the Guilds category. Its value
		/// lives only in GuildMembersMax[0].
		/// </summary>
		[ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax01
        {
            get 
            { 
                // Padding comes before the read, so even a getter can lengthen GuildMembersMax.
                // Reading slot 01 from an empty list first adds a 0 and then returns it.
                ___GuildMembersMax_EnsureSizeForIndex(0); 
                return GuildMembersMax[0]; 
            }
            set 
            { 
                // The setter pads the same way before writing, so assigning a slot never throws on
                // a short list. It changes only that one index, and any padded slots keep the
                // copied value.
                ___GuildMembersMax_EnsureSizeForIndex(0); 
                GuildMembersMax[0] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax02
        {
            get 
            { 
                // Slot 02 maps to index 1. If the list holds just [4], padding copies the 4, so
                // the read returns 4 instead of throwing.
                ___GuildMembersMax_EnsureSizeForIndex(1); 
                return GuildMembersMax[1]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(1); 
                GuildMembersMax[1] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax03
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(2); 
                return GuildMembersMax[2]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(2); 
                GuildMembersMax[2] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax04
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(3); 
                return GuildMembersMax[3]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(3); 
                GuildMembersMax[3] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax05
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(4); 
                return GuildMembersMax[4]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(4); 
                GuildMembersMax[4] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax06
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(5); 
                return GuildMembersMax[5]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(5); 
                GuildMembersMax[5] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax07
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(6); 
                return GuildMembersMax[6]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(6); 
                GuildMembersMax[6] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax08
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(7); 
                return GuildMembersMax[7]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(7); 
                GuildMembersMax[7] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax09
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(8); 
                return GuildMembersMax[8]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(8); 
                GuildMembersMax[8] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax10
        {
            get 
            { 
                // Each view pads only as far as its own index. Reading slot 10 from [2, 5, 9]
                // grows the list to ten entries, with the last seven all 9, and returns 9.
                ___GuildMembersMax_EnsureSizeForIndex(9); 
                return GuildMembersMax[9]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(9); 
                GuildMembersMax[9] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax11
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(10); 
                return GuildMembersMax[10]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(10); 
                GuildMembersMax[10] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax12
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(11); 
                return GuildMembersMax[11]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(11); 
                GuildMembersMax[11] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax13
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(12); 
                return GuildMembersMax[12]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(12); 
                GuildMembersMax[12] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax14
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(13); 
                return GuildMembersMax[13]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(13); 
                GuildMembersMax[13] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax15
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(14); 
                return GuildMembersMax[14]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(14); 
                GuildMembersMax[14] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax16
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(15); 
                return GuildMembersMax[15]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(15); 
                GuildMembersMax[15] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax17
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(16); 
                return GuildMembersMax[16]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(16); 
                GuildMembersMax[16] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax18
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(17); 
                return GuildMembersMax[17]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(17); 
                GuildMembersMax[17] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax19
        {
            get 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(18); 
                return GuildMembersMax[18]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(18); 
                GuildMembersMax[18] = value; 
            }
        }

        [ShowPropertyInInspector(Category = "Guilds")]
        [JsonIgnore]
        public Int32 GuildMembersMax20
        {
            get 
            { 
                // Slot 20 is the highest view, so these properties reach at most index 19. Entries
                // past that stay in GuildMembersMax but have no per-slot property.
                ___GuildMembersMax_EnsureSizeForIndex(19); 
                return GuildMembersMax[19]; 
            }
            set 
            { 
                ___GuildMembersMax_EnsureSizeForIndex(19); 
                GuildMembersMax[19] = value; 
            }
        }
        /// <summary>
        /// Grows GuildMembersMax until index is valid, padding with the current last value so that
        /// unset higher slots inherit the limit of the slot below. It never shrinks the list or
        /// changes existing entries. Example: [10, 15] with index 3 becomes [10, 15, 15, 15].
        /// </summary>
        private void ___GuildMembersMax_EnsureSizeForIndex(int index)
        {
            // An empty list has no last value to copy, so a 0 seed is added first. Without it, the
            // loop below would index Count - 1 = -1 and throw.
            if (GuildMembersMax.Count == 0) GuildMembersMax.Add(0);
            while (GuildMembersMax.Count <= index) GuildMembersMax.Add(GuildMembersMax[GuildMembersMax.Count - 1]);
        }

        /// <summary>
        /// Explicit values fix the number behind each name, so reordering or inserting members does
        /// not change the number of an existing name. Unknown = 0 is what a default ReplayPlatform
        /// holds.
        /// </summary>
        public enum ReplayPlatform
        {
            Unknown = 0,
            Android = 1,
            iOS = 2,
            WebGL = 3,
            WebPlayer = 4,
            FBGameroom = 5,
            Steam = 6,
        }
    }
}
