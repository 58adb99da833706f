/*
 * Guild chest reward table row with amounts of gold, elixir, gems, rune dust and keys, plus a rune
 * ID and a chest ID, keyed by GuildLevel and LevelStep. GetReward finds the row for a given level
 * and step by scanning PhoenixGame.GuildChestRewardsDataManager. ToMessageBlob copies the reward
 * fields into a MailBlob and returns the bytes that MailsManager serializes from it. Every value
 * lives in a SecureInt field that defaults to 0.
 */
using DalviVan;
using DalviVan.SecureTypes;
using Phoenix.NetProtocol;
using ProtoBuf;

namespace Phoenix
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public class GuildChestRewardsData : ObjectDataBase
	{
	    public const int NullDataID = 0;

	    private SecureInt ___secured_Gold = 0;
	    private SecureInt ___secured_Elixir = 0;
	    private SecureInt ___secured_Gems = 0;
	    private SecureInt ___secured_RuneDust = 0;
	    private SecureInt ___secured_SilverKey = 0;
	    private SecureInt ___secured_GoldKey = 0;
	    private SecureInt ___secured_RuneId = 0;
	    private SecureInt ___secured_ChestId = 0;
	    private SecureInt ___secured_GuildLevel = 0;
	    private SecureInt ___secured_LevelStep = 0;

	    /// <summary>
	    /// These are protobuf members 1 to 10. RuneId and ChestId are picked in the inspector from
	    /// RuneEntityDataProvider and ChestDataProvider.
	    /// </summary>
	    [ProtoMember(1)] [ShowPropertyInInspector(Category = "Rewards")] public int Gold {get { return ___secured_Gold; } set { ___secured_Gold = value; }}
        [ProtoMember(2)] [ShowPropertyInInspector(Category = "Rewards")] public int Elixir { get { return ___secured_Elixir; } set { ___secured_Elixir = value; } }
        [ProtoMember(3)] [ShowPropertyInInspector(Category = "Rewards")] public int Gems { get { return ___secured_Gems; } set { ___secured_Gems = value; } }
        [ProtoMember(4)] [ShowPropertyInInspector(Category = "Rewards")] public int RuneDust { get { return ___secured_RuneDust; } set { ___secured_RuneDust = value; } }
        [ProtoMember(5)] [ShowPropertyInInspector(Category = "Rewards")] public int SilverKey { get { return ___secured_SilverKey; } set { ___secured_SilverKey = value; } }
        [ProtoMember(6)] [ShowPropertyInInspector(Category = "Rewards")] public int GoldKey { get { return ___secured_GoldKey; } set { ___secured_GoldKey = value; } }
        [ProtoMember(7)] [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(RuneEntityDataProvider))] public int RuneId { get { return ___secured_RuneId; } set { ___secured_RuneId = value; } }
        [ProtoMember(8)] [ShowPropertyInInspector(Category = "Rewards", DataProviderType = typeof(ChestDataProvider))] public int ChestId { get { return ___secured_ChestId; } set { ___secured_ChestId = value; } }
        [ProtoMember(9)] [ShowPropertyInInspector(Category = "Guild")] public int GuildLevel { get { return ___secured_GuildLevel; } set { ___secured_GuildLevel = value; } }
        [ProtoMember(10)][ShowPropertyInInspector(Category = "Guild")] public int LevelStep { get { return ___secured_LevelStep; } set { ___secured_LevelStep = value; } }

        public byte[] ToMessageBlob()
        {
            // The flag is raised while the secured reward values are read into the mail and
            // lowered again before serialization.
            ServerSecurityCheck.IsPlayerDataInitializing = true;

            var mail = new MailBlob();
            // Each int is cast to uint without a range check, so a negative amount such as -1
            // becomes 4294967295 in the mail.
            mail.Gold = (uint)Gold;
            mail.Elixir = (uint)Elixir;
            mail.Gems = (uint)Gems;
            mail.SilverKey = (uint)SilverKey;
            mail.GoldKey = (uint)GoldKey;
            mail.RuneDust = (uint)RuneDust;
            mail.RuneId = (uint)RuneId;
            // GuildLevel and LevelStep are not copied, so the mail holds only the reward fields.
            mail.ChestId = (uint)ChestId;

	        ServerSecurityCheck.IsPlayerDataInitializing = false;

            return MailsManager.SerializeToBytes(mail);
        }

        public static GuildChestRewardsData GetReward(int guildLevel, int chestStep)
	    {
	        // Scans by index, skipping rows with ID 0, and returns the first row that matches both
	        // values. GetReward(3, 2) yields the first row with GuildLevel 3 and LevelStep 2, or
	        // null if no row matches, so callers must handle null.
	        for (int i = 0; i < PhoenixGame.GuildChestRewardsDataManager.ItemsCount; i++)
	        {
	            var data = PhoenixGame.GuildChestRewardsDataManager.GetDataByIndex(i);

	            if (data.ID != NullDataID)
	            {
	                if (data.GuildLevel == guildLevel && data.LevelStep == chestStep)
	                {
	                    return data;
	                }
	            }
	        }

	        return null;
	    }
	}
}
