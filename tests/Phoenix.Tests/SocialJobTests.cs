using DalviVan;
using Phoenix.NetProtocol;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// Guilds and the inbox on the booted game (GameFixture) against the server stand-in: the lines the game's screens
    /// queue, the server's replies through the game's own handlers.
    /// </summary>
    public class SocialJobTests
    {
        public SocialJobTests()
        {
            GameFixture.Boot();
        }

        private static PhoenixGame Game { get { return GameFixture.Game; } }

        [Fact]
        public void GuildCreatedInTheGameShowsItsDataAndIsDisbanded()
        {
            GameFixture.Run("g_guildCreate Ravens 0 0 7 false true welcome all");
            Assert.True(GameFixture.RunUntil(() => Game.Player.GuildID != 0, 5));
            Assert.Equal(GuildRank.Leader, Game.Player.GuildRank);

            GameFixture.Run("g_getGuildData");
            Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData != null, 5));
            Assert.Equal("Ravens", Game.GuildManager.CurrentGuildData.Name);
            Assert.Equal("welcome all", Game.GuildManager.CurrentGuildData.Message);
            Assert.Equal(1u, Game.GuildManager.CurrentGuildData.MembersCount);

            GameFixture.Run("g_guildDisband");
            Assert.True(GameFixture.RunUntil(() => Game.Player.GuildID == 0, 5));
            Assert.Null(Game.GuildManager.CurrentGuildData);
        }

        [Fact]
        public void MailRewardIsConsumedOnce()
        {
            ulong mailId = GameFixture.Server.AddMail(NetworkManager.Singleton.AccountId, EMailType.eLeagueReward, "Season 1", new MailBlob { Gems = 5 }, 0);
            GameFixture.Run("g_requestMailList");
            Assert.True(GameFixture.RunUntil(() => Game.MailsManager.GetMailById(mailId) != null, 5));
            int gems = Game.Player.ResourceManager.GetResource(CurrencyType.Hard1);

            GameFixture.Run("g_consumeMailReward " + mailId);
            GameFixture.Run("g_consumeMailReward " + mailId);

            Assert.Equal(gems + 5, Game.Player.ResourceManager.GetResource(CurrencyType.Hard1));
            // The server let the mail go as well: a new list leaves it out.
            bool listed = false;
            PhoenixGame.MailListRecivedDelegate received = () => listed = true;
            Game.MailListRecived += received;
            GameFixture.Run("g_requestMailList");
            Assert.True(GameFixture.RunUntil(() => listed, 5));
            Game.MailListRecived -= received;
            Assert.Null(Game.MailsManager.GetMailById(mailId));
        }
    }
}
