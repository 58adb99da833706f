/*
 * Drives the game's shop, in-app purchase flow, rune chests, runes and keys by running console
 * lines through GameFixture.Run, then checks the player's bank, inventory and map. xUnit builds a
 * new instance for every test, so the constructor boots the fixture and snapshots the five
 * currency amounts. Dispose writes that snapshot back and closes the shop and any pop-ups. Helpers
 * set the balance, collect log lines written while commands run, and pick the newest rune or item
 * by its highest inventory id. The chest tests first have the fixture's server load the game data,
 * then put the game's own static managers back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix.NetProtocol;
using UnityEngine;
using Xunit;
using StorePayments = DalviVan.MultiplatformSDK.Payments;

namespace Phoenix.Tests
{
    /// <summary>
    /// The shop, in-app purchases, rune chests, runes and keys on the booted game (GameFixture), with the game data's
    /// records 5001.. (GameData/ObjectsData): rune lab shop entry 5003 (building 5001, 600 gold), products gems_pouch
    /// (5001, 100 gems) and gems_chest, runes of might 5001 (tiers 5001/5002: HpMod 1.5, HpAdd 10), swiftness 5002 and
    /// flame 5003, chests 5001 (silver key 1, 20 gems, loot 3:1 might/swiftness) and 5002 (gold key 2, 60 gems).
    /// Each test first sets the balance as the server does (g_setResourcesFromServer), so the tests need no order.
    /// </summary>
    public class ShopJobTests : IDisposable
    {
        /// <summary>
        /// The bank's five amounts in one space-separated string, in the order
        /// g_setResourcesFromServer reads them, so Dispose can pass it back unchanged.
        /// </summary>
        private readonly string m_bankBefore;

        public ShopJobTests()
        {
            // Runs before every test, because xUnit makes a fresh instance of this class for each
            // one.
            GameFixture.Boot();
            ResourcesBank bank = Player.Bank;
            // Taken right after boot and before the test changes anything; SoftCurrency4 is kept
            // as well, though SetBalance always writes 0 there.
            m_bankBefore = string.Format("{0} {1} {2} {3} {4}", bank.SoftCurrency1, bank.SoftCurrency2, bank.SoftCurrency3, bank.SoftCurrency4, bank.HardCurrency);
        }

        // The next test finds the balance and the base screen as this one found them.
        public void Dispose()
        {
            // The balance is restored first, then the shop is hidden and the pop-up stack emptied,
            // so each test starts from the base screen.
            GameFixture.Run("g_setResourcesFromServer " + m_bankBefore);
            GameFixture.Run("g_showShopUI false");
            GameFixture.Run("g_popAllPopUps");
        }

        private static PhoenixGame Game { get { return GameFixture.Game; } }

        private static Player Player { get { return Game.Player; } }

        /// <summary>
        /// Reads through ResourceManager; Hard1 holds the gems, as the check in SetBalance shows.
        /// </summary>
        private static int Balance(CurrencyType type)
        {
            return Player.ResourceManager.GetResource(type);
        }

        // gold, elixir, rune dust, gems: the balance the server sends with 515.
        private static void SetBalance(int gold, int elixir, int dust, int gems)
        {
            // The fourth soft currency is always written as 0.
            GameFixture.Run(string.Format("g_setResourcesFromServer {0} {1} {2} 0 {3}", gold, elixir, dust, gems));
            // Checking the gems confirms the line was parsed and applied before the test relies on
            // the new balance.
            Assert.Equal(gems, Balance(CurrencyType.Hard1));
        }

        /// <summary>Runs the lines and returns what the game logged meanwhile.</summary>
        private static List<string> LogOf(params string[] lines)
        {
            List<string> log = new List<string>();
            // The threaded log event can fire off the test thread, so adding to the list and
            // copying it both take the list's lock.
            Application.LogCallback collect = (text, stack, type) => { lock (log) log.Add(text); };
            Application.logMessageReceivedThreaded += collect;
            try
            {
                foreach (string line in lines)
                    GameFixture.Run(line);
            }
            finally
            {
                // Removed in finally, so a command that throws does not leave the collector
                // subscribed while later tests run.
                Application.logMessageReceivedThreaded -= collect;
            }
            // Returns a copy taken under the lock, so a late callback cannot change the list the
            // test asserts on.
            lock (log)
                return new List<string>(log);
        }

        private static int NewestRune()
        {
            // The rune just added is taken to be the one with the highest inventory id; LINQ Max
            // throws when there are no runes, so callers add a rune first.
            return Player.Inventory.Runes.Max(r => r.InventoryID);
        }

        private static int NewestItem(int databaseId)
        {
            // Same rule as NewestRune, limited to items of one database id; Max throws when the
            // player has none of them.
            return Player.Inventory.Items.Where(i => i.DatabaseID == databaseId).Max(i => i.InventoryID);
        }

        private static int LabsOnMap()
        {
            // Counts the placed rune labs (building 5001).
            return Player.Map.Buildings.Count(b => b.ID == 5001);
        }

        [Fact]
        public void ShopShowsAndBuildsTheRuneLabForGoldThenForGemsExchangedForTheMissingGold()
        {
            // Records every ShowShopUI call as a (state, tab) pair, in order.
            List<KeyValuePair<bool, int>> shown = new List<KeyValuePair<bool, int>>();
            PhoenixGame.ShowShopUIDelegate onShow = (state, tab) => shown.Add(new KeyValuePair<bool, int>(state, tab));
            Game.ShowShopUI += onShow;
            try
            {
                // The handler comes off in finally, so a throwing command cannot leave it
                // attached.
                GameFixture.Run("g_showShopUI true 2");
            }
            finally
            {
                Game.ShowShopUI -= onShow;
            }
            // Exactly one event is expected: the shop opened on tab 2.
            Assert.Equal(new[] { new KeyValuePair<bool, int>(true, 2) }, shown);

            SetBalance(1000, 1000, 0, 100);
            // The lab entry costs 600 gold, so 1000 gold leaves 400, and the 100 gems are
            // untouched.
            GameFixture.Run("g_buildBuilding 5003 37 1");

            Assert.Equal(1, LabsOnMap());
            Assert.Equal(400, Balance(CurrencyType.Soft1));
            Assert.Equal(100, Balance(CurrencyType.Hard1));

            // 200 gold short: the tier (1000 gold, 10 gems) prices it at 10 gems.
            GameFixture.Run("g_buyCurrencyAndBuildBuilding 1 200 5003 1 37");

            // 400 held plus 200 bought makes the 600 price, so gold ends at 0, and the exchange
            // takes 10 gems: 100 → 90.
            Assert.Equal(2, LabsOnMap());
            Assert.Equal(0, Balance(CurrencyType.Soft1));
            Assert.Equal(90, Balance(CurrencyType.Hard1));
            // Built in no time, the labs give their builders back.
            Assert.True(GameFixture.RunUntil(() => Player.Map.Buildings.Where(b => b.ID == 5001).All(b => b.Action == PlayerMapBuilding.BuildingAction.NONE), 5));

            // The town hall allows two labs.
            SetBalance(1000, 1000, 0, 100);
            // A third lab is refused, so the count stays at 2 and the freshly set 1000 gold is not
            // charged.
            GameFixture.Run("g_buildBuilding 5003 37 37");
            Assert.Equal(2, LabsOnMap());
            Assert.Equal(1000, Balance(CurrencyType.Soft1));
        }

        [Fact]
        public void ShopRefusesAnUnknownEntryAndAnExchangeTheGemsDoNotCover()
        {
            // 100 gold and 10 gems: too few gems for any exchange of 5000 gold.
            SetBalance(100, 1000, 0, 10);
            // Building count before the refused commands, to prove none of them placed anything.
            int buildings = Player.Map.Buildings.Count;

            // 5999 is not a shop entry, so nothing is built.
            GameFixture.Run("g_buildBuilding 5999 20 20");
            // 5000 gold at the last tier's rate (1000 : 10) costs 50 gems.
            GameFixture.Run("g_buyResources 1 5000");
            // The same uncovered exchange, now coupled with a build: the build is refused along
            // with it.
            GameFixture.Run("g_buyCurrencyAndBuildBuilding 1 5000 5003 20 20");

            // None of the three commands changed the map, the gold or the gems.
            Assert.Equal(buildings, Player.Map.Buildings.Count);
            Assert.Equal(100, Balance(CurrencyType.Soft1));
            Assert.Equal(10, Balance(CurrencyType.Hard1));

            // A small exchange the gems do cover: 100 gold for 1 gem, so gold goes 100 → 200 and
            // gems 10 → 9.
            GameFixture.Run("g_buyResources 1 100");
            Assert.Equal(200, Balance(CurrencyType.Soft1));
            Assert.Equal(9, Balance(CurrencyType.Hard1));
        }

        [Fact]
        public void UnpaidStoreBuysNothingAndTheVerifierIsNeverAsked()
        {
            SetBalance(1000, 1000, 0, 100);

            // Collects log lines around a direct call rather than a console line, so LogOf cannot
            // be used here.
            List<string> log = new List<string>();
            Application.LogCallback collect = (text, stack, type) => { lock (log) log.Add(text); };
            Application.logMessageReceivedThreaded += collect;
            try
            {
                // AndroidPayments.Paid is false here (the paid test resets it in finally), and the
                // logged failure shows the store refusing the purchase.
                Payments.GetInstance().BuyItem(PhoenixGame.InAppProductDataManager.FindDataByName("gems_pouch"));
                GameFixture.Run("d_printStatus");
            }
            finally
            {
                Application.logMessageReceivedThreaded -= collect;
            }

            // The purchase fails while the payment is being set up, before anything is sent to
            // verification.
            Assert.Contains("Failed to initialize payment for gems_pouch", log);
            // None of the verifier's log lines appear, so no transaction left the game.
            Assert.DoesNotContain(log, l => l.Contains("Send Transaction") || l.Contains("verifypayment") || l.Contains("before servers lists init"));
            // A failed purchase leaves the gems as they were.
            Assert.Equal(100, Balance(CurrencyType.Hard1));
        }

        [Fact]
        public void PaidStoreAnswerGoesOnToTheVerifierAndTheProductTheServerGrantsIsAnnounced()
        {
            SetBalance(1000, 1000, 0, 100);
            // Kept so the cleanup can report this product's store id as consumed.
            InAppProductData pouch = PhoenixGame.InAppProductDataManager.FindDataByName("gems_pouch");
            List<string> log = new List<string>();
            Application.LogCallback collect = (text, stack, type) => { lock (log) log.Add(text); };
            Application.logMessageReceivedThreaded += collect;
            // Makes the store accept the purchase; reset in finally so later tests see an unpaid
            // store again.
            DalviVan.MultiplatformSDK.AndroidPayments.Paid = true;
            try
            {
                Payments.GetInstance().BuyItem(pouch);
                // The transaction goes to the verifier (the toster of the server lists), which refuses it: no gems.
                Assert.True(GameFixture.RunUntil(() => { lock (log) return log.Exists(l => l.StartsWith("Send Transaction end: ") && l.EndsWith("VerificationFailed")); }, 10));
            }
            finally
            {
                // The store reports the purchase consumed, so the pending transaction (never verified) is dropped.
                StorePayments.OnPurchaseConsumed(pouch.GoogleProductID);
                // Set back to false even when the wait above fails.
                DalviVan.MultiplatformSDK.AndroidPayments.Paid = false;
                Application.logMessageReceivedThreaded -= collect;
            }
            // The refused verification grants nothing: gems stay at 100.
            Assert.Equal(100, Balance(CurrencyType.Hard1));

            // What the server sends once the payment is verified.
            List<string> bought = new List<string>();
            // Collects the product ids the game announces once the server grants them.
            PhoenixGame.GameProductBoughtDelegate onBought = id => bought.Add(id);
            Game.GameProductBought += onBought;
            try
            {
                uint account = NetworkManager.Singleton.AccountId;
                // The fixture's server sends the grant message straight to the game's account, as
                // it would after a verified payment.
                Assert.True(GameFixture.Server.SendToAccount(account, EMessageType.eServer_ProductRecived, new CServer_ProductRecived { ProductId = "gems_pouch" }));
                Assert.True(GameFixture.RunUntil(() => bought.Count > 0, 10));
            }
            finally
            {
                Game.GameProductBought -= onBought;
            }
            // The announced id is exactly the one the server sent.
            Assert.Equal(new[] { "gems_pouch" }, bought);
        }

        [Fact]
        public void ServerLinesWithoutAProductOrWithABadAmountChangeNothing()
        {
            SetBalance(1000, 1000, 0, 100);
            List<string> bought = new List<string>();
            PhoenixGame.GameProductBoughtDelegate onBought = id => bought.Add(id);
            Game.GameProductBought += onBought;
            List<string> log;
            try
            {
                // Three lines: a product line with no id, a balance whose gems field ("lots") is
                // not a number, and a product id no data entry has.
                log = LogOf("g_recivedProductFromServer", "g_setResourcesFromServer 5 5 5 5 lots", "g_recivedProductFromServer no_such_pack");
            }
            finally
            {
                Game.GameProductBought -= onBought;
            }

            // The event fires for any id that is present, known or not; the line with no id raises
            // nothing.
            Assert.Equal(new[] { "no_such_pack" }, bought);
            Assert.Contains("Recived invalid product id from server", log);
            // Gold is still 1000, so the bad balance line was dropped whole, its four valid
            // numbers included.
            Assert.Equal(1000, Balance(CurrencyType.Soft1));
            Assert.Equal(100, Balance(CurrencyType.Hard1));
        }

        /// <summary>
        /// The server's draws for the chest need the game data: it reads it as the start program's server does
        /// (--data); its tables stand in this process's statics, so the game's own are put back.
        /// </summary>
        internal static void ServerReadsTheGameData()
        {
            // The server loads the data once per process; later calls return straight away.
            if (GameFixture.Server.GameDataLoaded)
                return;
            // Loading into the server overwrites these same statics, so each one is captured first
            // to be written back.
            IFileSystem fileSystem = GameBase.FileSystem;
            var runes = PhoenixGame.RuneManager;
            var runeEntities = PhoenixGame.RuneEntityManager;
            var unitEntities = PhoenixGame.UnitEntityManager;
            var soloMaps = PhoenixGame.SoloMapsManager;
            var chests = PhoenixGame.ChestDataManager;
            var lootTables = PhoenixGame.RunesGatchaMachineLootTablesManager;
            var machines = PhoenixGame.RunesGatchaMachinesManager;
            var gameData = PhoenixGame.GameDataManager;
            PhoenixGameData current = PhoenixGame.CurrentGameData;
            RunesGatchaMachineCache cache = PhoenixGame.RunesGatchaMachines;
            try
            {
                // Reads the data from the same asset bundles path the launcher uses.
                Assert.True(GameFixture.Server.LoadGameData(LauncherBehaviour.GetAssetBundlesPath()));
            }
            finally
            {
                // Written back in finally, so the game gets its own tables again even if the load
                // fails.
                GameBase.FileSystem = fileSystem;
                PhoenixGame.RuneManager = runes;
                PhoenixGame.RuneEntityManager = runeEntities;
                PhoenixGame.UnitEntityManager = unitEntities;
                PhoenixGame.SoloMapsManager = soloMaps;
                PhoenixGame.ChestDataManager = chests;
                PhoenixGame.RunesGatchaMachineLootTablesManager = lootTables;
                PhoenixGame.RunesGatchaMachinesManager = machines;
                PhoenixGame.GameDataManager = gameData;
                PhoenixGame.CurrentGameData = current;
                PhoenixGame.RunesGatchaMachines = cache;
            }
        }

        private static List<int> RunesFromChest(string line)
        {
            List<int> runes = null;
            // Copies the drawn ids when the game announces the chest's runes.
            PhoenixGame.RunesFromChestReceivedDelegate onRunes = (chest, ids) => runes = new List<int>(ids);
            Game.RunesFromChestReceived += onRunes;
            try
            {
                // Runs the line through GameBoot.Execute directly instead of GameFixture.Run, then
                // waits up to 10 for the server's answer.
                PhoenixStart.GameBoot.Execute(line);
                Assert.True(GameFixture.RunUntil(() => runes != null, 10));
            }
            finally
            {
                // The handler comes off even if the wait fails; a null list never comes back,
                // because the assert fails first.
                Game.RunesFromChestReceived -= onRunes;
            }
            return runes;
        }

        [Fact]
        public void ChestDrawsFromItsLootTableAndOpensWithTheKeyOnceThenWithGems()
        {
            // The draws come from the server, so it needs the game data loaded.
            ServerReadsTheGameData();
            SetBalance(1000, 1000, 0, 100);
            int runesBefore = Player.Inventory.Runes.Count;

            // Chest 5001's loot table holds only might (5001) and swiftness (5002).
            List<int> drawn = RunesFromChest("g_getRunesFromChest 5001 3");
            Assert.Equal(3, drawn.Count);
            Assert.All(drawn, id => Assert.Contains(id, new[] { 5001, 5002 }));

            // As the rune shop does with a multi-chest answer: the runes, then the chest (key first, else gems).
            GameFixture.Run("g_itemAdd 1");
            GameFixture.Run("g_runeAddMultiple " + string.Join(" ", drawn) + " 20");
            // The first opening uses the key: the key is gone and the gems stay at 100.
            GameFixture.Run("g_openRuneShopChest 5001");

            // The three drawn runes were added to the inventory.
            Assert.Equal(runesBefore + 3, Player.Inventory.Runes.Count);
            Assert.Null(Player.FindItemOfType(1));
            Assert.Equal(100, Balance(CurrencyType.Hard1));

            // With no key left the chest costs 20 gems: 100 → 80.
            GameFixture.Run("g_openRuneShopChest 5001");
            Assert.Equal(80, Balance(CurrencyType.Hard1));

            // The gold chest's machine draws by rarity from all runes.
            Assert.All(RunesFromChest("g_getRunesFromChest 5002 3"), id => Assert.Contains(id, new[] { 5001, 5002, 5003 }));
        }

        [Fact]
        public void ChestWithoutKeyOrGemsOrAnUnknownChestOpensNothingAndTheTimeChestOpensOncePerCooldown()
        {
            ServerReadsTheGameData();
            // 10 gems: less than chest 5002's 60, and there is no gold key.
            SetBalance(1000, 1000, 0, 10);

            // An unknown chest gets an empty draw from the server.
            Assert.Empty(RunesFromChest("g_getRunesFromChest 5999 3"));
            // Chest 5002 fails for want of key and gems; 5999 has no data.
            List<string> log = LogOf("g_openRuneShopChest 5002", "g_openRuneShopChest 5999");
            Assert.Contains("Opening chest failed: no key and not enough gems!", log);
            Assert.Contains("Chest data not found!", log);
            // Neither failure charged any gems.
            Assert.Equal(10, Balance(CurrencyType.Hard1));

            // The time chest's id comes from the current game data.
            Chest timeChest = Player.FindChest(PhoenixGame.CurrentGameData.TimeChest);
            // The chest was made with the player (stamped then): an hour has passed.
            ServerSecurityCheck.IsPlayerDataInitializing = true;
            try
            {
                timeChest.Timestamp = RealTime.UnixTimestamp - 3600;
            }
            finally
            {
                ServerSecurityCheck.IsPlayerDataInitializing = false;
            }
            List<Chest> opened = new List<Chest>();
            // Counts successful openings of the time chest.
            PhoenixGame.RuneShopChestOpenedDelegate onOpened = chest => opened.Add(chest);
            Game.RuneShopChestOpened += onOpened;
            try
            {
                log = LogOf("g_openRuneShopChest 1", "g_openRuneShopChest 1");
            }
            finally
            {
                Game.RuneShopChestOpened -= onOpened;
            }
            // Two openings in a row: the first succeeds, and the second meets the cooldown the
            // first one started.
            Assert.Single(opened);
            Assert.Contains("Opening chest failed: cooldown time hasn't passed!", log);
        }

        // The rune shop's time chest panel, as its prefab holds it: the regular chest while counting, the ready one after.
        [Fact]
        public void TimeChestPanelShowsTheReadyChestOnceTheCooldownHasPassed()
        {
            Chest timeChest = Player.FindChest(PhoenixGame.CurrentGameData.TimeChest);
            // The real stamp is kept so finally can put it back for later tests.
            long stamp = timeChest.Timestamp;
            GameObject panel = new GameObject("FreeTimeChest");
            // Kept inactive while it is being built, so the component does not run its activation
            // callbacks until its fields are set.
            panel.SetActive(false);
            FreeTimeChestBehaviour behaviour = panel.AddComponent<FreeTimeChestBehaviour>();
            // The four children the behaviour drives, standing where the prefab has them.
            GameObject timer = new GameObject("Timer"), regular = new GameObject("RegularChest"), ready = new GameObject("ReadyChest"), notifier = new GameObject("Notifier");
            foreach (GameObject part in new[] { timer, regular, ready, notifier })
                part.transform.SetParent(panel.transform);
            // The ready chest starts hidden, so seeing it shown proves the behaviour switched it
            // on.
            ready.SetActive(false);
            // Fills the private serialized fields as the prefab would hold them.
            EngineLoop.SetSerializedField(behaviour, "m_timer", timer.AddComponent<UnityEngine.UI.Text>());
            EngineLoop.SetSerializedField(behaviour, "m_regularChest", regular);
            EngineLoop.SetSerializedField(behaviour, "m_readyChest", ready);
            EngineLoop.SetSerializedField(behaviour, "m_notifier", notifier);
            // Wraps the timestamp write in the same initialization flag the chest test uses.
            Action<long> stampChest = time =>
            {
                ServerSecurityCheck.IsPlayerDataInitializing = true;
                timeChest.Timestamp = time;
                ServerSecurityCheck.IsPlayerDataInitializing = false;
            };
            stampChest(RealTime.UnixTimestamp - 3600);   // the time machine's cooldown has passed
            try
            {
                // Activation starts the behaviour, which then picks which chest to show.
                panel.SetActive(true);
                // Waits up to 2 for the ready chest to show, then checks that the counting one is
                // hidden.
                Assert.True(GameFixture.RunUntil(() => ready.activeSelf, 2));
                Assert.False(regular.activeSelf);
            }
            finally
            {
                // Puts back the real stamp and removes the panel.
                stampChest(stamp);
                UnityEngine.Object.Destroy(panel);
            }
        }

        [Fact]
        public void RuneEquippedOnAUnitChangesItsStatsAsTheDataSaysBoostSpendsDustAndDisenchantGivesDust()
        {
            SetBalance(1000, 1000, 0, 100);
            // Adds a rune of might (5001); the command's other arguments are passed as it takes
            // them.
            GameFixture.Run("g_runeAdd 5001 bought Gems 20");
            int rune = NewestRune();
            Rune added = Player.GetRuneByInventoryId(rune);
            Assert.Equal(5001, added.DatabaseID);
            // A freshly added rune is flagged New until its status is set.
            Assert.True(added.New);

            GameFixture.Run("g_runeSetNewStatus " + rune + " false");
            Assert.False(added.New);

            // Equips the rune on unit entity 1; the unlock then records the rune's inventory id.
            GameFixture.Run("g_runeEquip unit 1 " + rune);
            UnlockEntity unlock;
            UnitEntityData unitEntity;
            UnitData unit;
            Assert.True(Player.GetUnitDatasFromUnitEntityID(1, out unlock, out unitEntity, out unit));
            Assert.Equal(rune, unlock.Rune);
            Rune equipped;
            RuneEntityData runeEntity;
            RuneData runeData;
            Assert.True(Player.GetRuneDatasFromInventoryID(unlock.Rune, out equipped, out runeEntity, out runeData, true));
            UnitData withRune = runeData.GetAdjustedUnitData(unit);
            // Tier 5001 at 0 xp: with the unit's 100 health, 100 × 1.5 + 10 = 160.
            Assert.Equal(unit.Health * 1.5f + 10f, withRune.Health);
            // The rune changes only health, so movement speed is the unit's own.
            Assert.Equal(unit.MovementSpeed, withRune.MovementSpeed);

            // 30 dust buys 60 xp (RuneDustXpEnhanceMul 2) for 2 elixir an xp (BoostCost of tier 1).
            GameFixture.Run("g_setMinRuneDust 50");
            Assert.Equal(50, Balance(CurrencyType.Soft3));
            GameFixture.Run("g_runeBoost " + rune + " 30");
            // Dust 50 − 30 = 20, and elixir 1000 − 60 × 2 = 880.
            Assert.Equal(20, Balance(CurrencyType.Soft3));
            Assert.Equal(1000 - 120, Balance(CurrencyType.Soft2));
            Assert.Equal(60, added.Xp);

            // The enhanced rune's pop-up shows the health bonus at the new xp: 60 of 100 xp to tier 2 gives HpMod 1.8,
            // HpAdd 16, so +96 on the unit's 100 health.
            GameFixture.Run("g_appendPopUp runeEnhanced " + rune + " 60");
            // On failure the message is the whole pop-up description, so the shown health text can
            // be read.
            Assert.True(GameFixture.RunUntil(() => PhoenixStart.UiPrefabs.Describe().Contains("healthText: 96"), 5), PhoenixStart.UiPrefabs.Describe());
            // Clears the pop-up before the next boost.
            GameFixture.Run("g_popAllPopUps");

            // 60 more xp reach tier 2 (MinXp 100): HpMod 2, HpAdd 20 at 120 xp.
            GameFixture.Run("g_setMinRuneDust 30");
            GameFixture.Run("g_runeBoost " + rune + " 30");
            Assert.Equal(120, added.Xp);
            Assert.True(Player.GetRuneDatasFromInventoryID(rune, out equipped, out runeEntity, out runeData, true));
            // At 120 xp the tier is 5002: 100 × 2 + 20 = 220.
            Assert.Equal(unit.Health * 2f + 20f, runeData.GetAdjustedUnitData(unit).Health);

            // Dust back: (120 xp + 40 sacrifice xp) * 1.5 (tier 2 bonus) * 0.5 = 120.
            int dust = Balance(CurrencyType.Soft3);
            // The command is spelled Disenchance; the rune leaves the inventory.
            GameFixture.Run("g_runeDisenchance " + rune);
            Assert.Null(Player.GetRuneByInventoryId(rune));
            // Adds the 120 dust worked out above to whatever was held before.
            Assert.Equal(dust + 120, Balance(CurrencyType.Soft3));
        }

        [Fact]
        public void RuneCommandsTurnDownWhatTheyCannotPayOrFind()
        {
            // 10 dust, too little for a 20-dust boost.
            SetBalance(1000, 1000, 10, 100);
            // A flame rune (5003), to be boosted and equipped below.
            GameFixture.Run("g_runeAdd 5003");
            int rune = NewestRune();
            Rune added = Player.GetRuneByInventoryId(rune);

            // Every line here must fail; the asserts below match each one to its log message.
            List<string> log = LogOf(
                "g_runeBoost " + rune + " 20",      // 10 dust held
                "g_runeBoost 99999 5",
                "g_runeAdd 5999",
                "g_runeEquip spell 1",
                "g_runeDisenchance 99999",
                "g_runeSetNewStatus 99999 false",
                "g_runeSetNewStatus " + rune,
                "g_setMinRuneDust 5");

            // From the first boost: 20 dust asked, 10 held.
            Assert.Contains("Cannot charge player 20 rune dust.", log);
            // Boosting inventory id 99999, which holds no rune.
            Assert.Contains("Cannot get rune datas!", log);
            // Adding rune 5999, which has no data.
            Assert.Contains("Error: Rune Entity id not found in database!", log);
            // Equipping a spell with no rune id given.
            Assert.Contains("Error: Invalid argument count!", log);
            // Disenchanting a rune that does not exist.
            Assert.Contains("RuneDisenchance: rune data error", log);
            // Setting the New flag on inventory id 99999.
            Assert.Contains("Rune with invID 99999 not found!", log);
            Assert.Equal(0, added.Xp);
            // The flag line without a value left New as it was.
            Assert.True(added.New);
            // Dust stays 10, so a minimum of 5 does not lower a larger balance.
            Assert.Equal(10, Balance(CurrencyType.Soft3));
            Assert.Equal(1000, Balance(CurrencyType.Soft2));

            // A boost whose elixir is missing (20 dust buy 40 xp, 160 elixir for flame) gives the dust back.
            SetBalance(1000, 10, 100, 100);
            // Flame costs 4 elixir per xp: 40 × 4 = 160, more than the 10 held.
            Assert.Contains("Cannot charge player 160 elixir.", LogOf("g_runeBoost " + rune + " 20"));
            // The boost is undone: dust is back at 100 and the rune gained no xp.
            Assert.Equal(100, Balance(CurrencyType.Soft3));
            Assert.Equal(0, added.Xp);

            // A spell takes the rune through its unlock.
            GameFixture.Run("g_runeEquip spell 1 " + rune);
            // The spell's unlock now points at the rune.
            Assert.Equal(rune, Player.GetSpellEntityByDatabaseID(1).Rune);
        }

        [Fact]
        public void KeyIsConsumedOnce()
        {
            // Adds item 2 (the gold key, as chest 5002 takes it).
            GameFixture.Run("g_itemAdd 2 2");
            int key = NewestItem(2);
            // Key count before consuming, so exactly one removal can be checked.
            int keys = Player.Inventory.Items.Count(i => i.DatabaseID == 2);

            GameFixture.Run("g_itemConsume " + key);
            // The second consume targets an id already gone; "x" is not an id and logs the
            // argument error.
            List<string> log = LogOf("g_itemConsume " + key, "g_itemConsume x");

            // Only the first consume removed a key.
            Assert.Equal(keys - 1, Player.Inventory.Items.Count(i => i.DatabaseID == 2));
            Assert.Null(Player.Inventory.Items.FirstOrDefault(i => i.InventoryID == key));
            Assert.Contains("Error: Invalid arguments for command!", log);
        }
    }
}
