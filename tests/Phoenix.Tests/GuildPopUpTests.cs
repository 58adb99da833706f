/*
 * Drives the guild pop-ups of the one booted game by pressing named buttons through UiPrefabs and
 * waiting for the expected screen to come on top, while a second ServerConnection acts as another
 * player who applies to or leads a guild. Each test saves what it changes (gems, guild membership,
 * a pending application) and puts it back in a finally block, so later tests in the same process
 * find the base as it was.
 */
using System.Linq;
using DalviVan.GameFramework;
using Phoenix.NetProtocol;
using PhoenixStart;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The guild pop-ups on the booted game (GameFixture), pushed from their flows and pressed as the start program's
    /// "press" and "type" lines do; a second player is a second connection to the server stand-in.
    /// </summary>
    public class GuildPopUpTests
    {
        private static PhoenixGame Game { get { return GameFixture.Game; } }

        private static string Top()
        {
            // The last word of the first line of the text view, which Press compares with a
            // screen's name.
            return UiPrefabs.Describe().Split('\n')[0].Split(' ').Last();
        }

        /// <summary>
        /// Pass null for opens when the press opens no new screen or its outcome is checked by
        /// other means.
        /// </summary>
        private static void Press(string name, string opens, params string[] args)
        {
            // A disabled or unknown button answers with other text, so the test fails here rather
            // than at a later wait.
            Assert.StartsWith("Pressed", UiPrefabs.Press(name, 0, args));
            if (opens != null)
                Assert.True(GameFixture.RunUntil(() => Top() == opens, 5), "top: " + Top());
        }

        /// <summary>
        /// Hard1 is the currency SetGems writes as its fifth value.
        /// </summary>
        private static int Gems { get { return Game.Player.ResourceManager.GetResource(CurrencyType.Hard1); } }

        [Fact]
        public void GuildIsCreatedAndRenamedForGemsThroughItsPopUpsAndANewOneRefusedForWantOfGems()
        {
            GameFixture.Boot();
            // The edit screen shows the news once they have loaded (it notes them shown as it queues them): then the
            // base is brought on top.
            GameFixture.RunUntil(() => GameBase.GameSettings.GetString("NewsLastShown_4000", "") != "", 5);
            // The extra half second lets the queued news pop-up open, so BaseAlone closes it now
            // instead of it coming up over the guild screens later.
            GameFixture.RunUntil(() => false, 0.5);
            GameFixture.BaseAlone();
            int gems = Gems;
            // 100 gems cover the creation (100 - 60 = 40) and the rename (40 - 20 = 20), and leave
            // too few for the last creation (20 < 60).
            GameFixture.SetGems(100);
            try
            {
                // The second player's name is what the members tab must show once it applies.
                using (ServerConnection other = new ServerConnection(GameFixture.Port, "Hoot"))
                {
                    Press("OpenGuildsPanel", "GuildSearch");
                    Press("CreateButton", "UIGuildsCreatePopUpBehaviour");
                    // No name: the creation refuses it and sends nothing.
                    Press("Create", null);
                    GameFixture.RunUntil(() => false, 0.5);
                    Assert.Null(Game.GuildManager.CurrentGuildData);
                    // A name of two words can't be one word of the create command: it is refused and the create button stays.
                    UiPrefabs.TypeText("guildName", "Old Owls");
                    UiPrefabs.TypeText("guildMessage", "welcome all");
                    Press("Create", null);
                    GameFixture.RunUntil(() => false, 0.5);
                    Assert.DoesNotContain(UiPrefabs.OpenScreens().Last().GetComponentsInChildren<UnityEngine.Transform>(true), t => t.name == "createButton" && !t.gameObject.activeSelf);
                    UiPrefabs.TypeText("guildName", "Owls");
                    UiPrefabs.TypeText("guildMessage", "welcome all");
                    Press("Create", "UIGuildCreatedPopUpBehaviour");
                    Assert.Equal("welcome all", Game.GuildManager.CurrentGuildData.Message);
                    Assert.Equal(40, Gems);   // CreateGuildPrice 60

                    // The application shows in the guild window's members tab; its pop-up accepts it.
                    Assert.True(other.Apply(Game.Player.GuildID));
                    // With the player in a guild, the same panel button opens the multi-panel
                    // instead of the guild search.
                    GameFixture.Run("g_popAllPopUps");
                    Press("OpenGuildsPanel", "UIGuildMultiPanelPopUpBehaviour");
                    Press("SelectPanel", null, "members");
                    // The application arrives from the server over some frames, so the row is
                    // waited for.
                    Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("name: Hoot"), 5));
                    Press("OnSeeRequest", "UIGuildViewApplicationPopUpBehaviour");
                    Press("OnRecruitButton", "UIGuildMultiPanelPopUpBehaviour");
                    // Recruiting is confirmed by the other player's id in the guild's member list,
                    // not by the screen alone.
                    Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CurrentGuildData?.FindGuildPlayerByID(other.Id) != null, 5));

                    // The guild's edit sends the options it builds (GuildChangeOptionsCommandArgs).
                    Press("EditButton", "UIGuildsCreatePopUpBehaviour");
                    UiPrefabs.TypeText("guildName", "Crows");
                    Press("ChangeName", "UIMessagePopUpBehaviour");
                    Assert.Equal("Crows", Game.GuildManager.CurrentGuildData.Name);
                    Assert.Equal(20, Gems);   // ChangeNamePrice 20

                    GameFixture.Run("g_popAllPopUps");
                    Press("OpenGuildsPanel", "UIGuildMultiPanelPopUpBehaviour");
                    Press("OptionsButton", "UIGuildOptionsPopUpBehaviour");
                    Press("OnDisbandGuild", "GuildDisbandConfirm");
                    Press("YesButton", null);
                    // A disbanded guild leaves the player with guild id 0.
                    Assert.True(GameFixture.RunUntil(() => Game.Player.GuildID == 0, 5));

                    // 20 gems do not pay a new guild: the missing gems are offered instead.
                    GameFixture.Run("g_popAllPopUps");
                    Press("OpenGuildsPanel", "GuildSearch");
                    Press("CreateButton", "UIGuildsCreatePopUpBehaviour");
                    UiPrefabs.TypeText("guildName", "Larks");
                    UiPrefabs.TypeText("guildMessage", "welcome all");
                    Press("Create", "UIMissingGemsPopUpBehaviour");
                    // The refused creation sends nothing, so the player stays without a guild.
                    Assert.Equal(0u, Game.Player.GuildID);
                }
            }
            finally
            {
                // Restores the saved balance whatever failed above.
                GameFixture.SetGems(gems);
                GameFixture.Run("g_popAllPopUps");
                // Still in a guild only when the test stopped before its disband: the guild data
                // is fetched and the guild disbanded, so later tests start with no guild.
                if (Game.Player.GuildID != 0)
                {
                    GameFixture.Run("g_getGuildData");
                    GameFixture.Run("g_guildDisband");
                }
            }
        }

        [Fact]
        public void ApplicationCarriesTheMessageTypedInItsPopUp()
        {
            GameFixture.Boot();
            GameFixture.BaseAlone();
            using (ServerConnection leader = new ServerConnection(GameFixture.Port, "Owl"))
            {
                // The leader creates the guild over its own connection, so the game only learns of
                // it from the guild list.
                uint guildId = leader.CreateGuild("Owls");
                try
                {
                    GameFixture.Run("g_guildGetGuilds 0 10 name 0");
                    // The apply pop-up is pushed by guild id, so the wait makes sure the listed
                    // guild is in the game's cache first.
                    Assert.True(GameFixture.RunUntil(() => Game.GuildManager.FindCachedGuildByID(guildId) != null, 5));
                    GameFixture.Run("g_pushPopUp guildApply " + guildId);
                    // TypeText answers with the field's name and its new text.
                    Assert.Equal("message: please take me", UiPrefabs.TypeText("message", "please take me"));
                    Press("OnSendButton", null);
                    GameFixture.Run("g_guildGetPlayersPendingRequests");
                    // The pending request's guild id shows that the application reached the
                    // server.
                    Assert.True(GameFixture.RunUntil(() => Game.GuildManager.CachedGuildPlayerApplyedTo == guildId, 5));
                    // The leader reads the requests from the server, so the assert checks the
                    // message the server stored, not what the pop-up shows.
                    CServer_GuildPendingRequests requests = leader.Ask<CServer_GuildPendingRequests>(EMessageType.eClient_GuildGetPendingRequests,
                        new CClient_GuildGetPendingRequests { SessionInfo = leader.Session, GuildId = guildId }, EMessageType.eServer_GuildPendingRequests);
                    Assert.Equal("please take me", requests.Requests.Single().Message);
                }
                finally
                {
                    // Cancelling the application and the leader leaving take the guild and its
                    // request away for the tests that follow.
                    GameFixture.Run("g_popAllPopUps");
                    GameFixture.Run("g_guildCancelPendingRequest " + guildId);
                    leader.Net.SendMessage(EMessageType.eClient_GuildLeave, new CClient_GuildLeave { SessionInfo = leader.Session, PlayerId = leader.Id, GuildId = guildId });
                    leader.Guild(leader.Id);
                }
            }
        }
    }
}
