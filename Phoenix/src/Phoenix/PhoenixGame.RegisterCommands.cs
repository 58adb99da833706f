/*
 * Registers the game's console commands with CommandsManager. Each command name, prefixed g_, d_
 * or s_, is bound to an ExecuteCommand_ handler of PhoenixGame, together with help text that
 * documents its arguments. Most registrations also pass an OR-combined set of
 * EngineConsoleCommandFlags (Client, Server, Replay); some pass none and take whatever default
 * RegisterCommand applies. RegisterCommands covers account, army, deck, mission, battle, replay,
 * building, selection, stash, resource, mail and merge commands. It then hands off to five further
 * registration methods of this partial class for the remaining command groups.
 */
using System.Linq;
using System.Xml.Serialization;

using ProtoBuf;
using DalviVan;
using DalviVan.GameFramework;
using UnityEngine;

namespace Phoenix
{
    public partial class PhoenixGame : Game<PhoenixGame>
    {
        /// <summary>
        /// Binds every command in one pass, so a command name can be resolved to its handler only
        /// after this method has run. Each call takes the command name, a method group for the
        /// handler, a verbatim help string and, optionally, flags. Because the help strings are
        /// verbatim literals, their line breaks and leading tabs become part of the help text as
        /// written.
        /// </summary>
        private void RegisterCommands()
        {
            // Registered without a flags argument, like several debug, replay and UI commands
            // below. These commands carry whatever flag set RegisterCommand uses by default rather
            // than an explicit Client or Server marking.
            CommandsManager.RegisterCommand("g_toggle",
                ExecuteCommand_Toggle,
                @"Open/Close console window
");

            // Client | Server is the flag pair used by most commands here that change persistent
            // player state: language, units, deck, factory, missions, buildings and resources.
            // Purely local or request-only commands carry Client alone or no flags.
            CommandsManager.RegisterCommand("g_setLanguage",
                ExecuteCommand_SetLanguage,
                @"Change language to <lang>
Example: g_setLanguage <lang>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes two positional arguments, a unit entity id and an amount. The army-level add
            // differs from g_addUnitsToDeck, whose help text takes only the id and adds a single
            // squad per call.
            CommandsManager.RegisterCommand("g_addUnits",
                ExecuteCommand_AddUnits,
                @"Adds specified amount of units directly to the army
	Example:
			g_addUnits <ueid> <amount>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The handler method is named ExecuteCommand_AddUnitsTDeck, which does not follow the
            // command name word for word. Search by the handler name, not the command name, when
            // tracing this command.
            CommandsManager.RegisterCommand("g_addUnitsToDeck",
                ExecuteCommand_AddUnitsTDeck,
                @"Adds 1 squad to deck
	Example:
			g_addUnitsToDeck <ueid>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Mirrors g_addUnitsToDeck with the same single ueid argument and the same flag pair.
            // Add and remove therefore stay symmetric in both arguments and sides.
            CommandsManager.RegisterCommand("g_removeUnitsFromDeck",
                ExecuteCommand_RemoveUnitsFromDeck,
                @"Remove 1 squad from deck
	Example:
			g_removeUnitsFromDeck <ueid>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The factory queue commands work in pairs. g_addUnitsToFactory enqueues by ueid and
            // amount, and g_removeUnitsFromFactory removes by a queue type and queue id instead of
            // by unit id.
            CommandsManager.RegisterCommand("g_addUnitsToFactory",
                ExecuteCommand_AddUnitsToFactory,
                @"Adds specified amount of units to factory queue
	Example:
			g_addUnitsToFactory <ueid> <amount>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes four positional arguments. The first two are a resource index and amount, in
            // the same shape as g_buyResources. The last two are a ueid and amount, in the same
            // shape as g_addUnitsToFactory, so the command combines an exchange with an enqueue.
            CommandsManager.RegisterCommand("g_buyCurrencyAndAddUnits",
                ExecuteCommand_BuyCurrencyAndAddUnits,
                @"Adds specified amount of units to factory queue
	Example:
			g_buyCurrencyAndAddUnits <resIndex> <resAmount> <ueid> <amount>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The argument order in the help text is <type> then <qid>. The handler must read them
            // in that order.
            CommandsManager.RegisterCommand("g_removeUnitsFromFactory",
                ExecuteCommand_RemoveUnitsFromFactory,
                @"Remove squad from <qid> queue of <type>
	Example:
			g_removeUnitsFromFactory <type> <qid>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Carries only the Client flag, unlike the unit and deck commands around it.
            CommandsManager.RegisterCommand("g_openFirstCamp",
                ExecuteCommand_OpenFirstCamp,
                @"Opens first existing recruitment camp
", EngineConsoleCommandFlags.Client);

            // Registered with no flags. g_finishCurrentMission, which records the result, is
            // marked Client | Server.
            CommandsManager.RegisterCommand("g_startMission",
                ExecuteCommand_StartMission,
                @"Starts specified mission if possible
    Usage:
        g_startMission <id>
");

            // Takes a mission id and a star count.
            CommandsManager.RegisterCommand("g_finishCurrentMission",
                ExecuteCommand_FinishCurrentMission,
                @"Register specified mission (if set) as finished with stars score as a param
    Usage:
        g_finishCurrentMission <missionID> <stars>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes a mission id plus a word choosing between a task reward and a mission reward.
            // g_collectPvpReward takes only a stage id.
            CommandsManager.RegisterCommand("g_collectMissionReward",
                ExecuteCommand_CollectMissionReward,
                @"Collects
    Usage:
        g_collectMissionReward <mID> <task/mission>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_collectPvpReward",
                ExecuteCommand_CollectPvpReward,
                @"Collects
    Usage:
        g_collectPvpReward <stageID>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes no arguments. The result command below carries the battle id and the outcome.
            CommandsManager.RegisterCommand("g_registerPvPBattle",
                ExecuteCommand_RegisterPvPBattle,
                @"Registers start of pvp battle
	Example:
		g_registerPvPBattle
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The help text lists eleven positional arguments. These are the battle id, a won/lost
            // word, the defender id, three attacker values (stars, gold, elixir), three defender
            // values in the same order, and an isGhost value.
            CommandsManager.RegisterCommand("g_registerPvPBattleResult",
                ExecuteCommand_RegisterPvPBattleResult,
                @"Registers end of pvp battle with result
	Example:
		g_registerPvPBattleResult battleId won defenderId attackerStars attackerGold attackerElixir defenderStars defenderGold defenderElixir isGhost
		g_registerPvPBattleResult battleId lost defenderId attackerStars attackerGold attackerElixir defenderStars defenderGold defenderElixir isGhost
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Addresses a bunker by its building unique id. g_setBunkerUnit uses that same unique
            // id and adds a wave and a unit entity id.
            CommandsManager.RegisterCommand("g_clearBunker",
                ExecuteCommand_ClearBunker,
                @"Clear bunker
	Example:
		g_clearBunker <buildingUniqueId>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Flagged Client | Replay instead of Client | Server. The same Replay flag appears on
            // the slot-use commands and on g_useCallToArmsAt, which act during battle.
            CommandsManager.RegisterCommand("g_retreatFromBattle",
                ExecuteCommand_RetreatFromBattle,
                @"Command ends battle without saving results.
	Example:
		g_retreatFromBattle
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Replay);

            // Takes one word selecting the winner: attacker, defender or draw. It carries only the
            // Client flag.
            CommandsManager.RegisterCommand("g_endBattle",
                ExecuteCommand_EndBattle,
                @"Command ends battle.
	Example:
		g_endBattle attacker
		g_endBattle defender
		g_endBattle draw
", EngineConsoleCommandFlags.Client);


            // The handler is ExecuteCommand_CollectResourcesAfterBattle, and the help string is
            // the same text as g_endBattle's. Read the handler rather than the help to learn the
            // command's arguments.
            CommandsManager.RegisterCommand("g_collectLootAfterBattle",
                ExecuteCommand_CollectResourcesAfterBattle,
                @"Command ends battle.
	Example:
		g_endBattle attacker
		g_endBattle defender
		g_endBattle draw
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes a single attacker name argument and has no trailing newline in its help
            // string, unlike its neighbours.
            CommandsManager.RegisterCommand("g_loadBattle",
                ExecuteCommand_LoadBattle,
                @"Command loads battle.
	Example:
		g_loadBattle attackerName");

            // The three g_warmUp commands act on the same warm-up phase. g_warmUpStop and
            // g_warmUpNextEnemy take no arguments and carry no flags.
            CommandsManager.RegisterCommand("g_warmUpStop",
                ExecuteCommand_WarmUpStop,
                @"Stops WarmUp counter if running.
	Example:
		g_warmUpStop
");

            CommandsManager.RegisterCommand("g_warmUpNextEnemy",
                ExecuteCommand_WarmUpNextEnemy,
                @"Command chooses next enemy.
	Example:
		g_warmUpNextEnemy
");

            // Takes a solo mission id and is the only warm-up command flagged Client | Server.
            CommandsManager.RegisterCommand("g_warmUpFinish",
                ExecuteCommand_WarmUpFinish,
                @"Command ends warmup and starts the battle
	Example:
		g_warmUpFinish <soloMissionId>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Accepts either no arguments or three: a battle id, a replay storage id and an
            // asAttacker value. The handler must tell these two forms apart by argument count.
            CommandsManager.RegisterCommand("g_playReplay",
                ExecuteCommand_PlayReplay,
                @"Play replay
	Example:
		g_playReplay
        g_playReplay <battleId> <replayStorageId> <asAttacker>
");
            // Loads replay data from a path given as the only argument. g_playReplay instead
            // identifies a replay by battle id and storage id.
            CommandsManager.RegisterCommand("g_playReplayFromFile",
                ExecuteCommand_PlayReplayFromFile,
                @"Play replay fromfile
	Example:
		g_playReplayFromFile <file-path>
");

            CommandsManager.RegisterCommand("g_endReplay",
                ExecuteCommand_EndReplay,
                @"Ends replay
	Example:
		g_endReplay
");

            CommandsManager.RegisterCommand("g_sendReplayToServer",
                ExecuteCommand_SendReplayToServer,
                @"Sends replay data to server
	Example:
		g_sendReplayToServer
");

            CommandsManager.RegisterCommand("g_pvpRequestLogs",
                ExecuteCommand_PvPRequestLogs,
                @"Request pvp logs from server
    Example:
        g_requestPvPLogs
");

            CommandsManager.RegisterCommand("g_pvpBattleOpponent",
                ExecuteCommand_PvPBattleOpponent,
                @"Request pvp battle with specified opponent
    Example:
        g_requestPvPBattle <battleId>
");

            // Takes a bunker unique id, a wave number and a unit entity id, in that order.
            CommandsManager.RegisterCommand("g_setBunkerUnit",
                ExecuteCommand_SetBunkerUnit,
                @"Sets specified (by unique id) bunker cooldown value in seconds
	Example:
		g_setBunkerUnit <uniqueID> <wave> <unitEntityID>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes a building id followed by x and y grid coordinates.
            CommandsManager.RegisterCommand("g_buildBuilding",
                ExecuteCommand_BuildBuilding,
                @"Command tries to build a building in given spot
	Example:
		g_buildBuilding id x y
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Prepends a currency type and amount to g_buildBuilding's id, x and y, for five
            // positional arguments in all.
            CommandsManager.RegisterCommand("g_buyCurrencyAndBuildBuilding",
                ExecuteCommand_BuyCurrencyAndBuildBuilding,
                @"Command tries to build a building in given spot after cash exchange
	Example:
		g_buildBuilding currencyType currencyAmount id x y
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_debugUnits",
                ExecuteCommand_DebugUnits,
                @"asdasdasffsa
	Example:
		asdsadasds
");
            // Identifies the building by the unique id shown in the example. It is one of the few
            // building commands flagged Client | Server, alongside g_moveSelection and
            // g_rotateSelection.
            CommandsManager.RegisterCommand("g_moveBuilding",
                ExecuteCommand_MoveBuilding,
                @"Moves building with giveb ID
	Example:
		g_moveBuilding 6
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);
            // Selection is a list that later commands read and change. g_selectBuilding and
            // g_unselectBuilding edit it, g_debugSelection prints it, g_clearSelection empties it,
            // and g_stashSelection and g_upgradeSelection act on its contents.
            CommandsManager.RegisterCommand("g_selectBuilding",
                ExecuteCommand_SelectBuilding,
                @"Adds building to selection list
	Example:
		g_selectBuilding 6
");
            CommandsManager.RegisterCommand("g_unselectBuilding",
                ExecuteCommand_UnselectBuilding,
                @"Removes building to selection list
	Example:
		g_unselectBuilding 6
");
            CommandsManager.RegisterCommand("g_debugBuilding",
                ExecuteCommand_DebugBuilding,
                @"Prints building name & coors
	Example:
		g_debugBuilding 10
");
            // The help text is only a line break.
            CommandsManager.RegisterCommand("g_checkBuildingRequirements",
                ExecuteCommand_CheckBuildingRequirements,
                "\r\n");
            CommandsManager.RegisterCommand("g_debugSelection",
                ExecuteCommand_DebugSelection,
                @"Prints selection list elements
	Example:
		g_debugSelection
");
            CommandsManager.RegisterCommand("g_clearSelection",
                ExecuteCommand_ClearSelection,
                @"Clears selection list
	Example:
		g_clearSelection
");
            // The first two arguments are the target x and y, and any number of building ids
            // follow.
            CommandsManager.RegisterCommand("g_moveSelection",
                ExecuteCommand_MoveSelection,
                @"Moves given list of buildings to given coords on grid
If any of selected buildings will have invalid position, all action is rolled back
	Example:
		g_moveSelection 10 71 <bid1> <bid2> <bid3> ...
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);
            // Takes the same argument layout as g_moveSelection: two numbers followed by any
            // number of building ids.
            CommandsManager.RegisterCommand("g_rotateSelection",
                ExecuteCommand_RotateSelection,
                @"Rotates given list of buildings around first building
If any of selected buildings will have invalid position, all action is rolled back
	Example:
		g_rotateSelection 10 71 <bid1> <bid2> <bid3> ...
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);
            // The stash commands form a cycle. g_stashAll and g_stashSelection fill the stash,
            // g_debugStash prints its ids, and g_buildFromStash places one stashed building by id.
            CommandsManager.RegisterCommand("g_stashAll",
                ExecuteCommand_StashAll,
                @"Moves all buildings to temporary stash
	Example:
		g_stashAll
");
            CommandsManager.RegisterCommand("g_buildFromStash",
                ExecuteCommand_BuildFromStash,
                @"Builds a building with given ID from stash
	Example:
		g_buildFromStash 22
");
            CommandsManager.RegisterCommand("g_debugStash",
                ExecuteCommand_DebugStash,
                @"Prints all stashed buildings IDs
	Example:
		g_debugStash
");
            CommandsManager.RegisterCommand("g_stashSelection",
                ExecuteCommand_StashSelection,
                @"Adds all selected buildings to stash
	Example:
		g_stashSelection
");
            // Flagged Client, Server and Replay together, the only command here with all three.
            // Its arguments are a slot index and x, y coordinates.
            CommandsManager.RegisterCommand("g_useUnitSlotAt",
                ExecuteCommand_UseUnitSlotAt,
                @"Uses unit slot at given location
	Example:
		g_useUnitSlotAt <slotIndex> <x> <y>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server | EngineConsoleCommandFlags.Replay);

            // Uses the same slotIndex, x, y layout as g_useUnitSlotAt, but its flags are only
            // Client | Replay, without Server.
            CommandsManager.RegisterCommand("g_useSpellSlotAt",
                ExecuteCommand_UseSpellSlotAt,
                @"Uses spell slot at given location
	Examples:
		g_useSpellSlotAt <slotIndex> <x> <y>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Replay);

            // Takes a building id, a unit id and a wave id, in that order.
            CommandsManager.RegisterCommand("g_switchTroop",
                ExecuteCommand_SwitchTroop,
                @"Switch troop in <bid> building to <uid> unit
	Example:
		g_switchTroop <bid> <uid> <waveId>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);
            // Takes one word naming the target mode: edit, attack, replay or preview.
            CommandsManager.RegisterCommand("g_switchMode",
                ExecuteCommand_SwitchToMode,
                @"Switch game to given mode
	Example:
		g_switchMode edit
		g_switchMode attack
		g_switchMode replay
		g_switchMode preview
");
            // Takes a boolean word that decides between refreshing and showing the shop and hiding
            // it.
            CommandsManager.RegisterCommand("g_showShopUI",
                ExecuteCommand_ShowShopUI,
                @"Updates shop and shows it\'s UI or hides it
	Example:
		g_showShopUI true
");
            // According to its help text, it acts through g_performBuildingAction rather than
            // changing the building itself.
            CommandsManager.RegisterCommand("g_upgradeSelection",
                ExecuteCommand_UpgradeSelection,
                @"Performs upgrade action on selected building with uniqueid equal to (will call g_performBuildingAction)
	Example:
		g_upgradeSelection
");

            // Bound to the same ExecuteCommand_UpgradeSelection method as g_upgradeSelection. Any
            // change to that handler affects both command names, and the handler sees the optional
            // <id> only when it comes through this name.
            CommandsManager.RegisterCommand("g_upgradeBuilding",
                ExecuteCommand_UpgradeSelection,
                @"Performs upgrade action on building with uniqueid equal to <id> (will call g_performBuildingAction command)
	Example:
		g_upgradeSelection <id>
");

            // Carries no flags, and its help text describes it as client-side only.
            CommandsManager.RegisterCommand("g_removeSelection",
                ExecuteCommand_RemoveSelection,
                @"Client Side Only: Removes selected building
	Example:
		g_removeSelection
");
            CommandsManager.RegisterCommand("g_accelerateActionOnSelection",
                ExecuteCommand_AccelerateSelection,
                @"Performs accelerate action on selected building (will call g_performBuildingAction command)
	Example:
		g_accelerateActionOnSelection
");
            // Takes a unit type identifying the recruitment camp and is flagged Client | Server.
            // g_accelerateActionOnSelection carries no flags and works on the current selection.
            CommandsManager.RegisterCommand("g_accelerateRecruitment",
                ExecuteCommand_AccelerateRecruitment,
                @"Performs accelerate action on specified recruitment camp
	Example:
		g_accelerateRecruitment <unitType>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_recruitBuilder",
                ExecuteCommand_RecruitBuilder,
                @"Recuits a builder for a hard currency if max workers count is not reached
	Example:
		g_recruitBuilder <unitType>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The first argument is the building unique id and the second is an action word:
            // upgrade, accelerate, upgradeTroop, upgradeSpell or remove. The troop and spell
            // upgrades take a further index as a third argument.
            CommandsManager.RegisterCommand("g_performBuildingAction",
                ExecuteCommand_PerformBuildingAction,
                @"Performs action on building - first parameter is UniqueID in PlayerMapBuilding
	Example:
		g_performBuildingAction 0 upgrade
		g_performBuildingAction 0 accelerate
		g_performBuildingAction 0 upgradeTroop 0
		g_performBuildingAction 0 upgradeSpell 0
		g_performBuildingAction 0 remove
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes a file name as its only argument.
            CommandsManager.RegisterCommand("g_loadPlayer",
                ExecuteCommand_LoadPlayer,
                @"Loads current player
	Example:
		g_loadPlayer filename
");

            // Takes the building unique id as its first argument, in the same form as
            // g_performBuildingAction.
            CommandsManager.RegisterCommand("g_collectResources",
                ExecuteCommand_CollectResources,
                @"Collects resources from building - first parameter is UniqueID in PlayerMapBuilding
	Example:
		g_collectResources 0
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_upgradeSpell",
                ExecuteCommand_UpgradeSpell,
                @"Upgrades spell with given ID
	Example:
		g_upgradeSpell 6
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes a spell entity id and a slot id. g_addSpellToDeck and g_removeSpellFromDeck
            // take only the spell entity id.
            CommandsManager.RegisterCommand("g_setSpellInDeck",
                ExecuteCommand_SetSpellInDeck,
                @"Sets specific spell entity in current deck
Example: g_setSpellInDeck <spellEntId> <slotId>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_addSpellToDeck",
                ExecuteCommand_AddSpellToDeck,
                @"Adds spell to deck
Example: g_addSpellToDeck <spellEntId>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_removeSpellFromDeck",
                ExecuteCommand_RemoveSpellFromDeck,
                @"Removes spell from deck
Example: g_removeSpellFromDeck <spellEntId>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_collectChest",
                ExecuteCommand_CollectChest,
                @"Collect specified chest from chapter.
	Example:
		g_collectChest <chapter> <chestID>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The add and consume commands use different ids. Adding takes a database id, while
            // consuming takes an inventory id for an item already held.
            CommandsManager.RegisterCommand("g_itemAdd",
                ExecuteCommand_AddItem,
                @"Adds item of given database id to the inventory.
	Example:
		g_itemAdd 0
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_itemConsume",
                ExecuteCommand_ConsumeItem,
                @"Removes item of given inventory id from the inventory.
	Example:
		g_itemConsume 0
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes no arguments and carries no flags.
            CommandsManager.RegisterCommand("g_playerBytesLoaded",
                ExecuteCommand_PlayerBytesLoaded,
                @"Notifies game about player bytes loading finished
	Example:
		g_playerBytesLoaded
");

            // Pairs with g_replayBytesLoaded's replay commands in the same way g_playerBytesLoaded
            // pairs with g_loadPlayer.
            CommandsManager.RegisterCommand("g_replayBytesLoaded",
                ExecuteCommand_ReplayBytesLoaded,
                @"Notifies game about player bytes loading finished
	Example:
		g_replayBytesLoaded
");

            // The command name is g_sendAnalyticEvent, without the s of the g_sendAnalyticsEvent
            // spelling in its help text. The handler is ExecuteCommand_SendAnalyticsEvent, and the
            // help allows an event name with optional parameters.
            CommandsManager.RegisterCommand("g_sendAnalyticEvent",
                ExecuteCommand_SendAnalyticsEvent,
                @"Sends analytics event.
	Example:
	g_sendAnalyticsEvent <eventName>
	g_sendAnalyticsEvent <eventName> <eventparameters>
", EngineConsoleCommandFlags.Client);

            // Takes no arguments and is flagged Client | Server.
            CommandsManager.RegisterCommand("g_pvpOpenentSwitched",
                ExecuteCommand_PvpPlayerSwitched,
                @"Informs game about the fact that the next oponent was delivered.
	Example:
		g_pvpOpenentSwitched
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_buyProtection",
                ExecuteCommand_BuyProtection,
                @"Buys protection.
	Example:
		g_buyProtection <DataId>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_markAllMissionsSeen",
                ExecuteCommand_MarkMissionsSeen,
                @"Removes missions from new
	Example:
		g_markAllMissionsSeen
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The two summoners camp commands share one help string and both carry only the Client
            // flag. The second is bound to ExecuteCommand_SummonersCampRecruit.
            CommandsManager.RegisterCommand("g_getSCDetails",
                ExecuteCommand_GetSummonersCampDetails,
                @"Send get summoners camp details request.", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_scRecruit",
                ExecuteCommand_SummonersCampRecruit,
                @"Send get summoners camp details request.", EngineConsoleCommandFlags.Client);

            // Prefixed d_ and registered without flags.
            CommandsManager.RegisterCommand("d_printStatus",
                ExecuteCommand_PrintStatus,
                @"Prints status of current game to the console -> DEBUG ONLY <-
	Example:
		d_printStatus
");

            // The only command in this method flagged Server alone.
            CommandsManager.RegisterCommand("s_forceActivity",
                ExecuteCommand_ForceActivity,
                @"Force server to refresh player activity time.",
                EngineConsoleCommandFlags.Server);

            // Prefixed s_ like s_forceActivity, but flagged Client | Server.
            CommandsManager.RegisterCommand("s_serverDebug",
                ExecuteCommand_serverDebug,
                @"Debug, test server client communication.",
                EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes a tutorial index followed by a second value named frommission.
            CommandsManager.RegisterCommand("g_setTutorialProgress",
                ExecuteCommand_SetTutorialProgress,
                @"Sets tutorial progress to specified value
Example: g_setTutorialProgress <tutorialIdx> <frommission>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            CommandsManager.RegisterCommand("g_setPlayerName",
                ExecuteCommand_SetPlayerName,
                @"Sets player name
Example: g_setPlayerName playerName
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes the same resIndex and resAmount pair that the two buyCurrency commands use as
            // their leading arguments.
            CommandsManager.RegisterCommand("g_buyResources",
                ExecuteCommand_BuyResources,
                @"Exchanges gems for other resource
Example: g_buyResources <resIndex> <resAmount>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The call-to-arms commands split by flag. Requesting the status and sending a gift
            // are Client only, while using the gift at a slot and position is Client | Replay.
            CommandsManager.RegisterCommand("g_getCallToArmsStatus",
                ExecuteCommand_GetCallToArmsStatus,
                @"Requests current call to arms data from server
Example: g_getCallToArmsStatus
", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_sendCallToArms",
                ExecuteCommand_SendCallToArms,
                @"Grants call to arms gift to other player
Example: g_sendCallToArms <playerId>
", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_useCallToArmsAt",
                ExecuteCommand_UseCallToArms,
                @"Grants call to arms gift to other player
Example: g_useCallToArmsAt <playerId> <slotId> <x> <y>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Replay);

            // Takes five positional values: four soft resource amounts and one hard amount, in
            // that order. It is flagged Client only, like the other FromServer updates.
            CommandsManager.RegisterCommand("g_setResourcesFromServer",
                ExecuteCommand_SetResourcesFromServer,
                @"Update resources received from server
Example: g_setResourcesFromServer <soft1> <soft2> <soft3> <soft4> <hard>
", EngineConsoleCommandFlags.Client);

            // Takes a single protection end time value.
            CommandsManager.RegisterCommand("g_setPvpProtectionTimeEndFromServer",
                ExecuteCommand_SetPvpProtectionTimeEndFromServer,
                @"Update pvp protection time received from server
Example: g_setPvpProtectionTimeEndFromServer <pvpProttectionEndTime>
", EngineConsoleCommandFlags.Client);

            // The handler is ExecuteCommand_RecivedProductFromServer, with the command spelled the
            // same way. It takes a pack id.
            CommandsManager.RegisterCommand("g_recivedProductFromServer",
                ExecuteCommand_RecivedProductFromServer,
                @"Notify game product bought from server
Example: g_setResourcesFromServer <packId>
", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_setLastRewardSeen",
                ExecuteCommand_SetLastRewardSeen,
                @"Used for changing the state of rewards seen by player
Example: g_setLastRewardSeen <rewardIndex>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The merge commands carry only the Client flag. They run in sequence:
            // g_getMergeAccountsCode requests a code, g_sendMergeCode submits one, and
            // g_mergeAccounts performs the merge request.
            CommandsManager.RegisterCommand("g_getMergeAccountsCode",
                ExecuteCommand_GetMergeAccountsCode,
                @"Sends request to get merge code
Example: g_getMergeAccountsCode
", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_sendMergeCode",
                ExecuteCommand_SendMergeAccountsCode,
                @"Sends merge accounts code to server
Example: g_sendMergeCode <code>
", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_mergeAccounts",
                ExecuteCommand_MergeAccounts,
                @"Merges accounts request
Example: g_sendMergeCode <code>
", EngineConsoleCommandFlags.Client);

            CommandsManager.RegisterCommand("g_requestMailList",
                ExecuteCommand_RequestMailList,
                @"Sends request to get mail list
Example: g_requestMailList
", EngineConsoleCommandFlags.Client);

            // Takes a mail id, presumably one of those listed by g_requestMailList, and is flagged
            // Client | Server.
            CommandsManager.RegisterCommand("g_consumeMailReward",
                ExecuteCommand_ConsumeMailReward,
                @"Consumes reward from mail
Example: g_consumeMailReward mailId
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The example shows four ids, so the handler must accept several ids in one call.
            CommandsManager.RegisterCommand("g_collectSocialReward",
                ExecuteCommand_CollectSocialReward,
                @"Collects reward and sends further
Example: g_collectSocialReward id1 id2 id3 di4
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // Takes a replay id and is flagged Client | Server.
            CommandsManager.RegisterCommand("g_setLastReplayWatched",
                ExecuteCommand_SetLastReplayWatched,
                @"Sets last replay watched by the user
Example: g_setLastReplayWatched <replayId>
", EngineConsoleCommandFlags.Client | EngineConsoleCommandFlags.Server);

            // The guild, chat, rune, league and social command groups are registered last. They
            // are called in this order after all the commands above.
            RegisterGuildCommands();
            RegisterChatCommands();
            RegisterRuneCommands();
            RegisterLeagueCommands();
            RegisterSocialCommands();
        }
    }
}
