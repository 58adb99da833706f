using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Phoenix.NetProtocol;
using PhoenixServer;
using Xunit;
using Xunit.Abstractions;

namespace Phoenix.Tests
{
    public class BattleJobTests
    {
        private readonly ITestOutputHelper m_out;
        public BattleJobTests(ITestOutputHelper output) { m_out = output; }

        [Fact]
        public void Spike()
        {
            GameFixture.Boot();
            PhoenixGame game = GameFixture.Game;
            SecondAccount();
            if (!game.Player.Map.Buildings.Exists(b => b.ID == 2001))
            {
                GameFixture.Run("g_buildBuilding 2001 30 30");
                PlayerMapBuilding camp = game.Player.Map.Buildings.Find(b => b.ID == 2001);
                m_out.WriteLine("camp " + camp);
                GameFixture.Run("g_performBuildingAction " + camp.UniqueID + " accelerate");
            }
            GameFixture.Run("g_addUnits 1 5");
            GameFixture.Run("g_addUnitsToDeck 1");
            m_out.WriteLine("deck " + game.Player.Army.DeckCount + " slots " + game.Player.UnitSlotsManager.Slots.Count);
            GameFixture.Run("g_switchMode preload");
            GameFixture.Run("g_loadBattle");
            GameFixture.RunUntil(() => game.BattleManager != null && game.BattleManager.BattleState == BattleManager.State.WarmUp && game.EnemyPlayer != null, 10);
            m_out.WriteLine("state " + game.GlobalGameState + " bm " + game.BattleManager?.BattleState + " enemy " + game.EnemyPlayer?.ServerID);
            GameFixture.Run("g_warmUpFinish -1");
            GameFixture.RunUntil(() => game.BattleManager.BattleState == BattleManager.State.Running, 10);
            m_out.WriteLine("state " + game.GlobalGameState + " bm " + game.BattleManager?.BattleState + " id " + game.BattleManager.BattleId);
            m_out.WriteLine("slots " + game.Player.UnitSlotsManager.Slots.Count);
            var us = (UnitActionSlot)game.Player.UnitSlotsManager.Slots[0];
            m_out.WriteLine("validate " + us.Validate() + " bld " + us.BuildingActor + " vis " + game.BattleManager.TerritoryBorder.IsVisible(36, 30) + " uses " + us.AvailableUses + " cd " + us.CooldownFactor());
            m_out.WriteLine("use " + Cmd("g_useUnitSlotAt 0 36 30"));
            for (int i = 0; i < 20 && game.BattleManager.BattleState != BattleManager.State.Finished; i++)
            {
                GameFixture.RunUntil(() => false, 1);
                var l = new System.Collections.Generic.List<PhoenixActor>();
                game.Scene.GetUnits(l, true, PhoenixActorType.Unit);
                game.Scene.GetUnits(l, false, PhoenixActorType.Building);
                foreach (PhoenixActor a in l) m_out.WriteLine(i + " " + a.ObjectData.Name + " " + a.LogicPosition + " hp " + a.GetObjectData<LivingObjectData>().Health);
            }
            m_out.WriteLine("state " + game.GlobalGameState + " bm " + game.BattleManager?.BattleState + " score " + game.BattleManager.AttackerScore);
        }

        private static bool Cmd(string line)
        {
            DalviVan.ConsoleCommandArgs args = new DalviVan.ConsoleCommandArgs();
            GameFixture.Game.CommandsManager.QueueCommandLine(line, args);
            Assert.True(GameFixture.RunUntil(() => args.Args != null, 5), line + " did not run");
            return args.Result;
        }

        /// <summary>A second player on the server stand-in: a login with a new anonymous id, as a second game would.</summary>
        private static void SecondAccount()
        {
            using (TcpClient client = new TcpClient())
            {
                client.Connect(IPAddress.Loopback, GameFixture.Port);
                Stream stream = client.GetStream();
                Send(stream, EMessageType.eClient_Hello, new CClient_Hello { MagicNumber = 0xAABBEEFF });
                Send(stream, EMessageType.eClient_TryLogin, new CClient_TryLogin { AuthenticationInfo = new CAuthenticationInfo { AnonymousId = 424242 } });
                byte[] header = new byte[4];
                for (int i = 0; i < 2; i++)
                {
                    stream.ReadExactly(header);
                    stream.ReadExactly(new byte[BitConverter.ToUInt16(header, 0)]);
                }
            }
        }

        private static void Send(Stream stream, EMessageType type, object message)
        {
            byte[] frame = GameServer.Frame(type, message);
            stream.Write(frame, 0, frame.Length);
        }
    }
}
