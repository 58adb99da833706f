/*
 * Checks that a player built in code, serialized, loaded with Player.CreateFromBytes and
 * serialized again keeps its ID, bank, workers, buildings and unit unlocks, and that unreadable
 * bytes give null.
 */
using System.IO;
using Xunit;

namespace Phoenix.Tests
{
    public class PlayerTests
    {
        private static byte[] PlayerBytes(int gems, int workers)
        {
            // The flag is set while the data is built and cleared in finally even if serialization
            // throws, so it never stays set for later tests.
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            try
            {
                PlayerData data = new PlayerData();
                data.ID = 7;
                data.Bank = new ResourcesBank { HardCurrency = gems, SoftCurrency1 = 300 };
                data.Map = new PlayerMap { Workers = workers };
                data.Map.Buildings.Add(new PlayerMapBuilding { ID = 4, UniqueID = 1, X = 2, Y = 3, BuildingLevel = 1 });
                data.Unlocks = new Unlocks();
                data.Unlocks.Units.Add(new UnlockEntity { DatabaseID = 11, Level = 2, Rune = -1 });
                using (MemoryStream m = new MemoryStream())
                {
                    new PhoenixSerializer().Serialize(m, data);
                    return m.ToArray();
                }
            }
            finally
            {
                ServerSecurityCheck.IsPlayerDataInitializing = false;
            }
        }

        [Fact]
        public void PlayerBytesComeBackAsTheSamePlayer()
        {
            Player player = Player.CreateFromBytes(PlayerBytes(50, 2));
            // Loading twice, the second time from the player's own SerializeToBytes, checks both
            // directions of the round trip.
            Player again = Player.CreateFromBytes(player.SerializeToBytes());

            Assert.Equal(7, again.ID);
            Assert.Equal(50, again.Bank.HardCurrency);
            Assert.Equal(300, again.Bank.SoftCurrency1);
            Assert.Equal(2, again.WorkerCount);
            Assert.Equal(3, again.Map.Buildings[0].Y);
            Assert.Equal(2, again.GetUnitEntityByDatabaseID(11).Level);
            // Three 0xFF bytes are not a readable player and must yield null rather than throw.
            Assert.Null(Player.CreateFromBytes(new byte[] { 0xFF, 0xFF, 0xFF }));
        }
    }
}
