using System.Collections.Generic;
using Phoenix.NetProtocol;
using Xunit;

namespace Phoenix.Tests
{
    public class StartTests
    {
        // Launcher, Awake/Start, login against the server stand-in on loopback, player blob, SetupEditMode.
        [Fact]
        public void StartReachesTheBaseWithTheTownHallFromTheServer()
        {
            GameFixture.Boot();

            PhoenixGame game = GameFixture.Game;
            Assert.Equal(PhoenixGame.GameState.EditMode, game.GlobalGameState);
            Assert.True(NetworkManager.Singleton.IsAuthenticated);
            Assert.Equal((int)VersionBehaviour.BUILD, DalviVan.GameFramework.GameVersion.BUILD);
            List<PhoenixActor> buildings = game.Scene.GetAllBuildings(0);
            PhoenixActor townHall = Assert.Single(buildings, b => b.PlayerMapBuilding.ID == PhoenixGame.CurrentGameData.TownHallBuilding);
            Assert.Equal(10, townHall.PlayerMapBuilding.X);
        }

        // The UI data's prefab, built as the engine loads it: the edit screen opens and its own code sets its labels.
        [Fact]
        public void EditScreenOpensWithThePlayersResources()
        {
            GameFixture.Boot();
            GameFixture.BaseAlone();

            string gold = "resourceText[1]: " + GameFixture.Game.Player.ResourceManager.GetResource(CurrencyType.Soft1);
            Assert.True(GameFixture.RunUntil(() => PhoenixStart.UiPrefabs.Describe().StartsWith("Screens: UIEditModeBehaviour") && PhoenixStart.UiPrefabs.Describe().Contains(gold), 10), PhoenixStart.UiPrefabs.Describe());
        }
    }
}
