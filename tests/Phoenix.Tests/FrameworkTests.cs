/*
 * Exercises the framework's command queue, the secure-value serializer and the localization table
 * on small in-process setups. ConsoleGame wraps Game<ConsoleGame> so each test can Initialize it,
 * register a command, queue a line and step frames one fixed tick at a time, while lines bound for
 * the server are captured instead of sent. RoundTrip writes a one-item data table and reads it
 * back with the same serializer, and LoadTable feeds a tab-separated table to Loc through an
 * in-memory file system. Loc is static state shared with other test classes, so xUnit's call to
 * Dispose after each test puts it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DalviVan;
using DalviVan.GameFramework;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using Xunit;

namespace Phoenix.Tests
{
    public class FrameworkTests : IDisposable
    {
        // The Loc tests load their own table: give a booted game (other tests') its own table and language back.
        public void Dispose()
        {
            // GameBase.FileSystem is null when no test in the run has booted a game, so there is
            // no bundle to reload from; the language reset below runs either way.
            if (GameBase.FileSystem != null)
            {
                Loc.Init(PhoenixGame.OBJECTS_DATA_BUNDLE_NAME, "Localization.db", GameBase.FileSystem);
            }
            Loc.SetDefaultLanguage("en");
        }

        // The game as GameBase drives it; only the hand-over to the server is caught.
        class ConsoleGame : Game<ConsoleGame>
        {
            /// <summary>
            /// Every line the framework hands to SendCommandToServer, in order; tests compare the
            /// whole list against what they expect.
            /// </summary>
            public List<string> SentToServer = new List<string>();

            public override void SendCommandToServer(string commandLine)
            {
                SentToServer.Add(commandLine);
            }

            // One fixed step: the timer advances a frame, then the due commands run.
            public void NextFrame()
            {
                // Passing exactly one fixed-step duration keeps one call to one frame, which the
                // frame-counting assertions rely on.
                Tick(Timer.FixedDeltaTimeInMiliseconds);
            }
        }

        /// <summary>
        /// Initialize must run before CommandsManager or Timer is used; each test gets its own game
        /// instance.
        /// </summary>
        static ConsoleGame StartGame()
        {
            ConsoleGame game = new ConsoleGame();
            game.Initialize();
            return game;
        }

        [Fact]
        public void LineQueuedForALaterFrameRunsOnThatFrame()
        {
            ConsoleGame game = StartGame();
            List<string> ran = new List<string>();
            // The handler records its first argument and the frame it ran on, such as "a@3", so
            // one assertion checks both that it ran and when.
            game.CommandsManager.RegisterCommand("g_test", args => ran.Add(args.Args[1] + "@" + args.Game.Timer.Frame), "test");

            // Targets three frames ahead: the first two steps must leave it unrun and the third
            // must run it, and "a@3" shows the game started at frame 0.
            game.CommandsManager.QueueCommandLineForFrame(game.Timer.Frame + 3, "g_test a");
            game.NextFrame();
            game.NextFrame();
            Assert.Empty(ran);
            game.NextFrame();

            Assert.Equal(new[] { "a@3" }, ran);
        }

        [Fact]
        public void ServerLineRunsWithPlayerDataWritableAndGoesToTheServer()
        {
            ConsoleGame game = StartGame();
            bool writable = false;
            // The handler records ServerSecurityCheck.IsExecutingOnServer while it runs; a
            // Client|Server command runs locally and its exact line is then handed to
            // SendCommandToServer.
            game.CommandsManager.RegisterCommand("g_addUnits", args => writable = ServerSecurityCheck.IsExecutingOnServer, "adds",
                EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            game.CommandsManager.QueueCommandLine("g_addUnits 12 3");
            game.NextFrame();

            Assert.True(writable);
            Assert.Equal(new[] { "g_addUnits 12 3" }, game.SentToServer);
        }

        [Fact]
        public void ServerLineTheClientTurnsDownIsNotSent()
        {
            ConsoleGame game = StartGame();
            // Setting args.Result to false is the client turning the line down: it runs locally
            // but nothing reaches SentToServer.
            game.CommandsManager.RegisterCommand("g_buy", args => args.Result = false, "buys",
                EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            game.CommandsManager.QueueCommandLine("g_buy 1");
            game.NextFrame();

            Assert.Empty(game.SentToServer);
        }

        [Fact]
        public void ReplayLineIsRecordedWithTheFrameItRanOn()
        {
            ConsoleGame game = StartGame();
            // Only this command carries the Replay flag; g_toggle has no flags, so with the replay
            // queue on it must not be recorded.
            game.CommandsManager.RegisterCommand("g_useUnitSlotAt", args => { }, "slot",
                EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Replay);
            game.CommandsManager.RegisterCommand("g_toggle", args => { }, "toggle");
            game.CommandsManager.EnableReplayQueue(true);

            // Postponed by 2 frames; the expected recorded frame is GetFrameDelay() + 2, so the
            // postponement adds to the manager's own frame delay.
            game.CommandsManager.QueueCommandLinePostponed(2, "g_useUnitSlotAt 0 4 5");
            game.CommandsManager.QueueCommandLine("g_toggle");
            for (int i = 0; i < 5; ++i)
                game.NextFrame();

            List<CommandQueueItem> recorded = game.CommandsManager.GetReplayCommands();
            Assert.Single(recorded);
            Assert.Equal("g_useUnitSlotAt 0 4 5", recorded[0].Command);
            Assert.Equal(game.CommandsManager.GetFrameDelay() + 2, recorded[0].FrameToExecute);
        }

        [Fact]
        public void SecureValuesComeBackExactlyThroughTheDataSerializer()
        {
            // A large negative int and long.MinValue + 5 check that the fields keep every bit,
            // sign included, not just small positive numbers.
            SpellData spell = RoundTrip(new SpellData { Buff = -123456789, Archetype = long.MinValue + 5 });
            BuffData buff = RoundTrip(new BuffData { Value = 0.1f, ArmorTypeMod = -7 });

            Assert.Equal(-123456789, spell.Buff);
            Assert.Equal(long.MinValue + 5, spell.Archetype);
            // The float is compared by its bit pattern, so any change in the stored bits fails
            // even where an approximate comparison would pass.
            Assert.Equal(BitConverter.SingleToInt32Bits(0.1f), BitConverter.SingleToInt32Bits(buff.Value));
            Assert.Equal(-7, buff.ArmorTypeMod);
        }

        // A data table as the game stores it, read back the way FileSystem.DeserializeProtobuf does.
        static T RoundTrip<T>(T item) where T : ObjectDataBase
        {
            // The item is wrapped in an ObjectDataManagerData<T> table because that is the shape
            // serialized; m_data[0] after reading is the single item added.
            ObjectDataManagerData<T> table = new ObjectDataManagerData<T>();
            table.m_data.Add(item);
            using (MemoryStream stream = new MemoryStream())
            {
                new PhoenixLibSerializer().Serialize(stream, table);
                // Rewinds the stream so Deserialize reads from the first byte written.
                stream.Position = 0;
                return ((ObjectDataManagerData<T>)new PhoenixLibSerializer().Deserialize(stream, null, typeof(ObjectDataManagerData<T>))).m_data[0];
            }
        }

        // Localization.db as the bundle holds it, read through the file system the game passes.
        class BundleFiles : IFileSystem
        {
            /// <summary>
            /// Keys are "bundle/path"; a name that was never added throws KeyNotFoundException from
            /// the dictionary indexer.
            /// </summary>
            public Dictionary<string, string> Files = new Dictionary<string, string>();

            /// <summary>
            /// Only ReadAllText by bundle and path is served; the other members throw
            /// NotSupportedException, so a Loc.Init that needed them would fail the test.
            /// </summary>
            public string ReadAllText(string bundleName, string filePath) { return Files[bundleName + "/" + filePath]; }

            public Stream OpenFile(string bundleName, string filePath) { throw new NotSupportedException(); }
            public byte[] ReadAllBytes(string bundleName, string filePath) { throw new NotSupportedException(); }
            public T OpenTextAsset<T>(string bundleName, string filePath) where T : UnityEngine.Object { throw new NotSupportedException(); }
            public Stream OpenFile(AssetPath path) { throw new NotSupportedException(); }
            public byte[] ReadAllBytes(AssetPath path) { throw new NotSupportedException(); }
            public string ReadAllText(AssetPath path) { throw new NotSupportedException(); }
            public T OpenTextAsset<T>(AssetPath path) where T : UnityEngine.Object { throw new NotSupportedException(); }
            public string[] GetAllAssetNames(string bundle) { throw new NotSupportedException(); }
            public void Tick() { }
            public object DeserializeProtobuf(byte[] data, Type t) { throw new NotSupportedException(); }
            public CheckAssetBundleResult CheckAssetBundle(string bundleName) { throw new NotSupportedException(); }
            public WWW PrepareAssetBundle(string bundleName) { throw new NotSupportedException(); }
            public AsyncOperation OpenAssetAsync<T>(string bundleName, string filePath) where T : UnityEngine.Object { throw new NotSupportedException(); }
            public AsyncOperation OpenAssetAsync<T>(AssetPath path) where T : UnityEngine.Object { throw new NotSupportedException(); }
        }

        static void LoadTable(string table)
        {
            BundleFiles files = new BundleFiles();
            files.Files["ObjectsData/Localization.db"] = table;
            // The bundle "ObjectsData" and path "Localization.db" match the key the table was
            // stored under, so ReadAllText finds it.
            Loc.Init("ObjectsData", "Localization.db", files);
        }

        [Fact]
        public void TextIsFormattedInTheCurrentLanguage()
        {
            // The header row names the columns key, en and de; each further row is a key and its
            // text per language, tab-separated, with {0} filled by format arguments.
            LoadTable("key\ten\tde\r\nBunker_Label_UnlockWithBunkerLevel\tUnlocks at bunker level {0}\tAb Bunkerstufe {0}\r\n");

            Loc.SetDefaultLanguage("de");
            // Loc._ uses the default language just set, while Loc.Get takes the language
            // explicitly; both fill {0} with 4.
            string german = Loc._("Bunker_Label_UnlockWithBunkerLevel", 4);
            string english = Loc.Get("en", "Bunker_Label_UnlockWithBunkerLevel", new object[] { 4 });

            Assert.Equal("Ab Bunkerstufe 4", german);
            Assert.Equal("Unlocks at bunker level 4", english);
        }

        [Fact]
        public void MissingTextFallsBackToEnglishThenToTheKey()
        {
            // Rows here end in a bare \n, Play_Chapter's German cell is empty, and News_Body holds
            // a literal backslash followed by n.
            LoadTable("key\ten\tde\nPlay_Chapter\tChapter {0}\t\nNews_Body\tLine one\\nLine two\tZeile eins\\nZeile zwei\n");

            Loc.SetDefaultLanguage("de");

            // The empty German cell falls back to the English text, left unformatted because no
            // argument is given; the escaped \n comes back as a real line break; an unknown key
            // comes back as itself.
            Assert.Equal("Chapter {0}", Loc._("Play_Chapter"));
            Assert.Equal("Zeile eins\nZeile zwei", Loc._("News_Body"));
            Assert.Equal("No_Such_Key", Loc._("No_Such_Key"));
        }
    }
}
