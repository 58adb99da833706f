using System.Collections.Generic;
using System.Linq;
using Phoenix.NetProtocol;
using PhoenixStart;
using Xunit;

namespace Phoenix.Tests
{
    /// <summary>
    /// The mail and league pop-ups on the booted game, opened and pressed as the start program's lines do
    /// (UiPrefabs.Press on the screens a user reaches), their texts read from its text view (UiPrefabs.Describe).
    /// </summary>
    public class MailLeaguePopUpTests
    {
        private static PhoenixGame Game { get { return GameFixture.Game; } }

        /// <summary>Boots; the edit screen on top (the pop-ups and the selection that earlier tests left closed).</summary>
        private static void EditScreenOnTop()
        {
            GameFixture.Boot();
            GameFixture.BaseAlone();
        }

        private static void ConsumeMails()
        {
            GameFixture.Run("g_requestMailList");
            foreach (MailData mail in new List<MailData>(Game.MailsManager.Mails))
                GameFixture.Run("g_consumeMailReward " + mail.ID);
        }

        // At town hall level 0 the inbox button is enabled once there is mail, as the edit screen sees when a pop-up closes.
        private static void PressInbox()
        {
            GameFixture.Run("g_requestMailList");
            GameFixture.Run("g_pushPopUp settings");
            GameFixture.Run("g_popPopUp");
            Assert.Equal("Pressed inboxButton.", UiPrefabs.Press("inboxButton", 0, new string[0]));
        }

        [Fact]
        public void SeasonRewardIsCollectedInTheInbox()
        {
            EditScreenOnTop();
            // A season with no battle yet ranks the game's account, the first one, first: the first place's reward.
            GameFixture.Server.EndLeagueSeason();
            ConsumeMails();
            GameFixture.Server.EndLeagueSeason();
            PressInbox();
            Assert.True(GameFixture.RunUntil(() => UIBehaviour.Instance.IsPopUpOpened("inbox"), 5));
            UiPrefabs.Press("SetTab", 0, new[] { "2" });
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("gemsAmount: 10"), 5));
            int gems = Game.Player.ResourceManager.GetResource(CurrencyType.Hard1);
            UiPrefabs.Press("Collect", 0, new string[0]);
            Assert.True(GameFixture.RunUntil(() => Game.Player.ResourceManager.GetResource(CurrencyType.Hard1) == gems + 10, 5));
            Assert.DoesNotContain("gemsAmount", UiPrefabs.Describe());

            GameFixture.Run("g_popAllPopUps");
            GameFixture.RunUntil(() => false, 0.5);   // the inbox's last mail list arrives
            // A reward whose rune the game data lacks gives nothing, not even its gems, and stays in the inbox.
            Game.MailsManager.AddMail(777, 0, 0, 0, MailType.LeagueReward, "Lost", MailsManager.CreateMailBlob(gems: 5, runeId: 99999), false);
            GameFixture.Run("g_consumeMailReward 777");
            Assert.Equal(gems + 10, Game.Player.ResourceManager.GetResource(CurrencyType.Hard1));
            Assert.NotNull(Game.MailsManager.GetMailById(777));
            Game.MailsManager.RemoveMail(777);
            GameFixture.SetGems(gems);
        }

        [Fact]
        public void GiftMailsCollectWithoutFacebookOrASummonersCampShowsTheCampInTheShop()
        {
            EditScreenOnTop();
            ConsumeMails();
            ulong mailId = GameFixture.Server.AddMail(NetworkManager.Singleton.AccountId, EMailType.eSocialReward, "Hoot", new MailBlob { SummonerDust = 10 }, 222);
            try
            {
                PressInbox();
                Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("summonerDustAmount: 10"), 5));
                // Show-me 22: the shop's army tab, the summoners camp pointed at until it is chosen.
                UiPrefabs.Press("Collect", 0, new string[0]);
                Assert.True(GameFixture.RunUntil(() => TutorialEngine.Instance.IsShowMe && UiPrefabs.Describe().Contains("Name: Shop_SummonerCamp"), 5));
                GameFixture.RunUntil(() => false, 0.5);   // the script reaches its pointer and waits for the camp's button
                int row = UiPrefabs.OpenScreens().Last().GetComponentsInChildren<TutorialObject>().Where(o => o.TutorialID.StartsWith("ShopItem_"))
                    .ToList().FindIndex(o => o.TutorialID == "ShopItem_2004");
                Assert.Equal("Pressed shopItemPrefab.", UiPrefabs.Press("shopItemPrefab", row, new string[0]));
                Assert.True(GameFixture.RunUntil(() => !TutorialEngine.Instance.IsShowMe, 5));
            }
            finally
            {
                UiPrefabs.Press("CancelAndCloseMoveMode", 0, new string[0]);   // the chosen camp's placement
                GameFixture.Run("g_consumeMailReward " + mailId);
                GameFixture.BaseAlone();
            }
        }

        [Fact]
        public void LeaguesViewShowsTheLeagueAndItsPlayersAndProtectionIsBought()
        {
            EditScreenOnTop();

            // The leagues unlock at 10 badges (stage 60): the button the game disabled for this player does nothing.
            Assert.Equal("leaguesButton is disabled: nothing happens.", UiPrefabs.Press("leaguesButton", 0, new string[0]));
            GameFixture.Run("g_pushPopUp leaguesView");
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("leagueName: League_Bronze")
                && Game.LeagueManager.CurrentLeagueData.Exists(e => e.PlayerId == Game.Player.ServerID), 5));
            string name = "name: " + Game.LeagueManager.CurrentLeagueData.Find(e => e.PlayerId == Game.Player.ServerID).Name;
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains(name), 5));
            GameFixture.Run("g_popPopUp");
            // Opened again once the season's details say it runs: the timer counts to its end.
            Assert.True(GameFixture.RunUntil(() => Game.LeagueManager.LeagueStatus == LeagueStatus.Started, 5));
            GameFixture.Run("g_pushPopUp leaguesView");
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("timerLabel: UI_League_EndsIn"), 5), UiPrefabs.Describe());
            GameFixture.Run("g_popPopUp");

            // The protection shop's first item (ProtectionShop 4000: an hour for 10 gems).
            int gems = Game.Player.ResourceManager.GetResource(CurrencyType.Hard1);
            long end = Game.PvPLocalPlayerProtectionEndTime;
            Assert.Equal("Pressed protectionButton.", UiPrefabs.Press("protectionButton", 0, new string[0]));
            Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("title: Protection_1h"), 5));
            UiPrefabs.Press("Buy", 0, new string[0]);
            Assert.True(GameFixture.RunUntil(() => Game.Player.HasProtection(), 5));
            Assert.Equal(gems - 10, Game.Player.ResourceManager.GetResource(CurrencyType.Hard1));
            Assert.StartsWith("Screens: UIEditModeBehaviour", UiPrefabs.Describe());

            GameFixture.SetGems(gems);
            Game.PvPLocalPlayerProtectionEndTime = end;
        }

        [Fact]
        public void StarRewardRowOnTheRewardsScreenCollectsItsGemsOnce()
        {
            EditScreenOnTop();
            // Recruit's stages 60, 61, 70 (10, 20 and 5 stars, cumulative): the star reward (70: 7 gems) at 35, not yet collected.
            PvPMode pvp = Game.Player.PvPMode;
            int stars = pvp.PvPStarCount;
            ulong collected = pvp.RewardsCollected[1];
            ArmyJobTests.SetBank(() => { pvp.PvPStarCount = 35; pvp.RewardsCollected[1] = collected & ~(1ul << 6); });
            int gems = Game.Player.ResourceManager.GetResource(CurrencyType.Hard1);
            try
            {
                GameFixture.Run("g_pushPopUp rewardsScreen");
                Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("stagePoints: 35"), 5));
                Assert.Contains("gemItem: 7", UiPrefabs.Describe());
                // 35 stars are all of Recruit's, the last rank: its bar is full.
                Assert.Equal(1f, UiPrefabs.OpenScreens().Last().GetComponentsInChildren<UnityEngine.UI.Image>().First(i => i.gameObject.name == "rankProgress").fillAmount);
                Assert.Equal("Pressed OnCollect (UIProgressStageItem.OnCollect).", UiPrefabs.Press("OnCollect", 2, new string[0]));
                Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("amount: 7"), 5));
                Assert.Equal(gems + 7, Game.Player.ResourceManager.GetResource(CurrencyType.Hard1));

                // Opened again: the row is collected, its button gone; a second collect gives nothing.
                GameFixture.Run("g_popAllPopUps");
                GameFixture.Run("g_pushPopUp rewardsScreen");
                Assert.True(GameFixture.RunUntil(() => UiPrefabs.Describe().Contains("stagePoints: 35"), 5));
                Assert.DoesNotContain("gemItem", UiPrefabs.Describe());
                Assert.Equal("OnCollect: its button is hidden, nothing happens.", UiPrefabs.Press("OnCollect", 2, new string[0]));
                Assert.Equal(gems + 7, Game.Player.ResourceManager.GetResource(CurrencyType.Hard1));
            }
            finally
            {
                GameFixture.Run("g_popAllPopUps");
                GameFixture.SetGems(gems);
                ArmyJobTests.SetBank(() => { pvp.PvPStarCount = stars; pvp.RewardsCollected[1] = collected; });
            }
        }
    }
}
