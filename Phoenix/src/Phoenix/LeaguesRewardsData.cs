/*
 * Describes one reward bundle (gold, elixir, gems, rune dust, silver and gold keys, a rune and a
 * chest) and packs it into a serialized MailBlob. Each value sits in a SecureInt field behind an
 * int property with a protobuf member number. RuneId and ChestId are picked in the inspector from
 * the rune and chest data providers. LeaguesRewardsDataProvider binds the type to its database
 * file, and LeaguesData's RewardPlace properties use it to select entries of this type.
 */
using Newtonsoft.Json;

using Phoenix.NetProtocol;
using ProtoBuf;
using DalviVan;
using DalviVan.SecureTypes;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class LeaguesRewardsData : ObjectDataBase
    {
        public const int NullDataID = 0;

        private SecureInt ___secured_Gold = new SecureInt(0);

        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(1)]
        public int Gold
        {
            get { return ___secured_Gold; }
            set { ___secured_Gold = value; }
        }

        private SecureInt ___secured_Elixir = new SecureInt(0);

        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(2)]
        public int Elixir
        {
            get { return ___secured_Elixir; }
            set { ___secured_Elixir = value; }
        }

        private SecureInt ___secured_Gems = new SecureInt(0);

        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(3)]
        public int Gems
        {
            get { return ___secured_Gems; }
            set { ___secured_Gems = value; }
        }

        private SecureInt ___secured_RuneDust = new SecureInt(0);

        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(4)]
        public int RuneDust
        {
            get { return ___secured_RuneDust; }
            set { ___secured_RuneDust = value; }
        }

        private SecureInt ___secured_SilverKey = new SecureInt(0);

        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(5)]
        public int SilverKey
        {
            get { return ___secured_SilverKey; }
            set { ___secured_SilverKey = value; }
        }
        private SecureInt ___secured_GoldKey = new SecureInt(0);

        [ShowPropertyInInspector(Category = "Rewards")]
        [ProtoMember(6)]
        public int GoldKey
        {
            get { return ___secured_GoldKey; }
            set { ___secured_GoldKey = value; }
        }

        /// <summary>
        /// Holds an ID chosen from rune entity data rather than an amount; 0 is the starting value.
        /// </summary>
        private SecureInt ___secured_RuneId = new SecureInt(0);

        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(RuneEntityDataProvider))]
        [ProtoMember(7)]
        public int RuneId
        {
            get { return ___secured_RuneId; }
            set { ___secured_RuneId = value; }
        }

        /// <summary>
        /// Holds an ID chosen from chest data, starting at 0 like RuneId.
        /// </summary>
        private SecureInt ___secured_ChestId = new SecureInt(0);

        [ProtoMember(8)]
        [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(ChestDataProvider))]
        public int ChestId
        {
            get { return ___secured_ChestId; }
            set { ___secured_ChestId = value; }
        }

        /// <summary>
        /// Copies each value into a MailBlob, casting int to uint as the blob fields require, and
        /// passes leagueType through unchanged.
        /// </summary>
        public byte[] ToMessageBlob(uint leagueType)
        {
            // The flag is set before the blob fields are written and cleared right after, so the
            // serialization at the end runs with it off.
            ServerSecurityCheck.IsPlayerDataInitializing = true;

            MailBlob mailBlob = new MailBlob();
            mailBlob.Gold = (uint)Gold;
            mailBlob.Elixir = (uint)Elixir;
            mailBlob.Gems = (uint)Gems;
            mailBlob.SilverKey = (uint)SilverKey;
            mailBlob.GoldKey = (uint)GoldKey;
            mailBlob.RuneDust = (uint)RuneDust;
            mailBlob.RuneId = (uint)RuneId;
            mailBlob.ChestId = (uint)ChestId;
            mailBlob.LeagueType = leagueType;

            ServerSecurityCheck.IsPlayerDataInitializing = false;

            // Returns only the bytes MailsManager produces; the MailBlob itself is not kept.
            return MailsManager.SerializeToBytes(mailBlob);
        }
    }

    internal class LeaguesRewardsDataProvider : ObjectDataProvider
    {
        public LeaguesRewardsDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/LeaguesRewards.db") { }
    }
}
