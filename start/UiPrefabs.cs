// The engine's part for the game's UI prefabs (not game code): what Unity's deserializer hands the game when it
// loads a UI prefab, and a text view of the open screens in place of a picture.
// A UI prefab path is "UI/[folders/]<name>": the prefab carries the game behaviour that <name> names (the folders
// tell apart prefabs that share a behaviour), plus what its row in s_prefabs adds ("[folders/]<name>", else <name>).
// Each serialized reference of a game behaviour in it (public or [SerializeField], left empty unless s_unset says so)
// is then set as the prefab's own object would set it:
// a blank object of the field's kind (Text, Button, Image, Slider, InputField, ScrollRect, GameObject, Transform, the
// game's own behaviours, filled in turn) named after the field, in HOLDERS nested holders of that name (the code
// hides a label, a bar or a stat row through its parents, as the prefab's groups let it); arrays and lists of
// s_arrayLengths' length (else DEFAULT_ARRAY_LENGTH); a reference whose field name ends in "Prefab(s)" is a prefab
// asset of its own; a reference to a game behaviour that the prefab already holds (an enclosing object's, or for a
// single reference any) is that one. Art, sound and animation stay blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace PhoenixStart
{
    public static class UiPrefabs
    {
        private const int DEFAULT_ARRAY_LENGTH = 4;
        private const int MAX_DEPTH = 4;
        private const int HOLDERS = 3;

        // What a prefab (by name) or the object of a serialized reference ("Type.m_field") holds beyond its behaviour
        // or kind: more behaviours, or objects that the code looks up by name.
        private static readonly Dictionary<string, Action<GameObject>> s_prefabs = new Dictionary<string, Action<GameObject>>
        {
            // The pop-up template: the first child ("Window") holds MainPanel (the content goes under it, Background
            // in it) and the title bar, whose buttons pop the pop-up as the template's saved calls do.
            { "PopUpWindow", go =>
                {
                    Transform window = Child(go, "Window").transform;
                    Child(Child(window.gameObject, "MainPanel"), "Background");
                    GameObject titleBar = Child(window.gameObject, "TitleBar");
                    Child(Child(titleBar, "Image"), "Text").AddComponent<Text>();
                    foreach (string name in new[] { "BackButton", "CloseButton" })
                    {
                        GameObject button = Child(titleBar, name);
                        button.AddComponent<Button>().onClick.AddPersistentListener(button.AddComponent<UIExecuteConsoleCommandBehaviour>(), "ExecuteCommand", "g_popPopUp");
                    }
                } },
            // The shop: its items panel is the child "Panel" (UIBehaviour.OnShowShopUI); its close button hides it.
            { "Shop", go =>
                {
                    Child(go, "Panel").AddComponent<UIShopItemsPanelBehaviour>();
                    Calls(Child(go, "Close"), "g_showShopUI false");
                } },
            // The building canvas: a world-space canvas (BuildingActorBehaviour.CreateBuildingCanvas).
            { "BuildingCanvas", go => go.AddComponent<Canvas>() },
            // The context menu's buttons (a building's ContextButtonPrefabPaths), each opening its pop-up; an upgrade
            // button shows the next level's price (the town hall's opens the castle upgrade).
            { "Upgrade", go => ContextButton(go, true, "g_pushPopUp buildingUpgrade") },
            { "CastleUpgrade", go => ContextButton(go, true, "g_pushPopUp castleUpgrade") },
            { "ArmyCamp", go => ContextButton(go, false, "g_pushPopUp armyCamp") },
            { "MagicSchool", go => ContextButton(go, false, "g_pushPopUp spellGrid") },
            // The bunker's button: its waves, for the selected bunker.
            { "Bunker", go => ContextButton(go, false, "g_pushPopUp bunker") },
            { "ManageDeck", go => ContextButton(go, false, "g_pushPopUp manageDeck") },
            { "SummonersCamp", go => ContextButton(go, false, "g_pushPopUp summonersCamp") },
            // The speed-up button (its behaviour adds its call: the selection's action sped up), the obstacle's
            // remove button (its gold price) and the move button (move mode).
            { "Accelerate", go => ContextButton(go, false).AddComponent<UICircularContextMenuAccelerateBehaviour>() },
            { "Remove", go => ContextButton(go, false, "g_removeSelection").AddComponent<UICircularContextMenuRemoveBehaviour>() },
            { "Move", go => ContextButton(go, false).GetComponent<Button>().onClick.AddPersistentListener(go.AddComponent<UICircularContextMenuMoveModeBehaviour>(), "OnClick") },
            // The army camp's and magic school's grids: three rows of tiles (m_icons), each a name and its BGButton.
            { "UIArmyCampPopUpBehaviour", go => Grid(go, "m_icons") },
            { "UIMagicSchoolPopUpBehaviour", go => Grid(go, "m_icons") },
            // The camp upgrade's unit slot (each camp shows its first unit): name, icon spot, squads bar and numbers.
            { "UIRecruitmentUpgradePopUpBehaviour", go => Set(go, "m_unitsSlots", new[] { Holding(go, "unitsSlots[0]", "Text:Text", "Icon2D", "Squads/Bar/Slider:Slider", "Squads/Bar/Numbers/Value:Text") }) },
            // The troop switch's tabs (one a camp), a slot for each of its units (MenuOrderX), found by their children.
            { "UISwitchTroopsPopUpBehaviour", go => Set(go, "m_tab", Tabs(go, "Text:Text", "background:Image", "LevelImage/LevelText:Text", "InfoBtn:Button", "Icon2D", "SelectButton:Button")) },
            // The spell picker's tabs (one a spell category), four spell slots each.
            { "UISelectSpellPopUpBehaviour", go => Set(go, "m_tab", Tabs(go, ":UICampSpellPrepareBehaviour")) },
            // The spell deck: five slots, each a button with its label.
            { "UIManageSpellsPopUpBehaviour", go => Set(go, "m_deck", Slots(Holding(go, "deck"), 5, ":Button", "Text:Text").transform) },
            // The preparation's unit slot: a unit's name, amount, icon and buttons in its active content, the empty or
            // locked slot's text in its empty content (the slot shows one of the two).
            { "UIPreparationPopUpBehaviour.m_prepUnitSlotPrefab", go =>
                {
                    Transform active = Holding(go, "activeContent", "name:Text", "amount:Text", "iconParent", "prepBtn:Button", "cancelBtn:Button").transform;
                    Set(go, "m_activeContent", active.gameObject);
                    Set(go, "m_emptyContent", Holding(go, "emptyContent", "infoText:Text"));
                    Set(go, "m_infoText", go.transform.Find("emptyContent/infoText").GetComponent<Text>());
                    foreach (string text in new[] { "name", "amount" })
                        Set(go, "m_" + text, active.Find(text).GetComponent<Text>());
                    Set(go, "m_iconParent", active.Find("iconParent"));
                    foreach (string button in new[] { "prepBtn", "cancelBtn" })
                        Set(go, "m_" + button, active.Find(button).GetComponent<Button>());
                } },
            // The settings: a flag a language of the game's texts (Localization.db: en, de), each with its label; a flag is
            // a button that calls LanguageButtonClicked(flag).
            { "UISettingsPopUpBehaviour", go =>
                {
                    Type buttonType = typeof(UISettingsPopUpBehaviour).GetNestedType("LanguageButton", BindingFlags.NonPublic);
                    string[] languages = { "en", "de" };
                    Array buttons = Array.CreateInstance(buttonType, languages.Length);
                    for (int i = 0; i < languages.Length; i++)
                    {
                        object button = Activator.CreateInstance(buttonType, true);
                        GameObject flag = Child(Child(go, "flag_" + languages[i]), "flag_" + languages[i]);
                        Child(flag, "Label").AddComponent<Text>().text = languages[i];
                        flag.AddComponent<Button>().onClick.AddPersistentListener(go.GetComponent<UISettingsPopUpBehaviour>(), "LanguageButtonClicked", flag.transform);
                        EngineLoop.SetSerializedField(button, "m_flag", flag.transform);
                        EngineLoop.SetSerializedField(button, "m_language", languages[i]);
                        buttons.SetValue(button, i);
                    }
                    Set(go, "m_languageButtons", buttons);
                } },
            // The edit screen's HUD panel of the player's power (it keeps the player's total) and level (it pushes levelUp),
            // and its missions button (UISoloTaskButtonBehaviour: the tasks list, the PvP unlocked message).
            { "UIEditModeBehaviour", go =>
                {
                    GameObject hud = Child(go, "PlayerLevel");
                    hud.AddComponent<PowerIndicatorBehaviour>();
                    hud.AddComponent<PlayerProgressBehaviour>();
                    Child(go, "SoloTaskButton").AddComponent<UISoloTaskButtonBehaviour>();
                } },
            // The edit screen's confirm of the shop building's ghost: it builds where the ghost stands.
            { "UIEditModeBehaviour.m_confirmBuildButton", go => go.AddComponent<Button>().onClick.AddPersistentListener(go.GetComponentInParent<UIEditModeBehaviour>(), "ConfirmBuilding") },
            // A PvP progress stage row's collect button collects its stage's reward.
            { "UIProgressStageItem.m_collectButton", go => go.AddComponent<Button>().onClick.AddPersistentListener(go.GetComponentInParent<UIProgressStageItem>(), "OnCollect") },
            // The summoners camp: the texts of the training sit in the panels that it hides when none trains.
            { "UISCRecruitmentPopUpBehaviour", go =>
                {
                    InPanel(go, "m_inProduction", "m_unitInTraining");
                    InPanel(go, "m_totalTimeLeftPanel", "m_totalTimeLeftText");
                    InPanel(go, "m_recruitmentPanel", "m_recruitmentTimeLeft", "m_recruitmentCooldown");
                } },
            // The old device's merge pop-up (UILinkDeviceChooseDevicePopUpBehaviour.OnOldDevice) asks for its code at once.
            { "LinkDevice3/UIMergeAccountsPopUpBehaviour", go => Set(go, "m_autoObtainCode", true) },
            // The warm-up screen is saved inactive: its OnEnable clears the input receivers, which the edit screen it
            // replaces gives back only when it is destroyed at the end of that frame.
            { "UIWarmUpBehaviour", go => go.SetActive(false) },
            { "UIBattleBehaviour.m_spellsSlots", go => Slots<SpellSlotsBehaviour, SpellSlotBehaviour>(go, "SpellSlot", true) },
            { "UIBattleBehaviour.m_unitsSlots", go => Slots<UnitSlotsBehaviour, UnitSlotBehaviour>(go, "UnitSlot", false) },
            // The town preview: a back button that goes home.
            { "PlayerPreview", go => Calls(Child(go, "BackButton"), "g_switchMode edit") },
            // The shop's category tabs (a label, a counter) and their item lists (the list behaviour in "ItemList").
            { "UIShopItemsPanelBehaviour.m_listButtons", go =>
                {
                    go.AddComponent<UIShopCategoryBehaviour>();
                    Child(go, "Text").AddComponent<Text>();
                    Child(Child(go, "counter"), "Text").AddComponent<Text>();
                } },
            { "UIShopItemsPanelBehaviour.m_shopItemListPrefabs", go => Child(go, "ItemList").AddComponent<UIShopItemListBehaviour>() },
            // A shop item: a button (its image tinted while selected) that calls its OnClick, its name and description (a
            // product's amount and price).
            { "UIShopItemListBehaviour.m_shopItemPrefab", go =>
                {
                    go.AddComponent<Image>();
                    go.AddComponent<Button>().onClick.AddPersistentListener(go.AddComponent<UIShopItemBehaviour>(), "OnClick");
                    Child(go, "Name").AddComponent<Text>();
                    Child(go, "Description").AddComponent<Text>();
                } },
            // Guild creation: the scroll stops of its five panels, and of the edit mode's panels.
            { "UIGuildsCreatePopUpBehaviour", go =>
                {
                    Set(go, "m_panelPositions", new[] { 0f, 0.25f, 0.5f, 0.75f, 1f });
                    Set(go, "m_editPanelPositions", new[] { 0f, 400f, 800f });
                } },
            // The guild application: its message is the text of the input field the player types it in.
            { "UIGuildApplicationPopUpBehaviour", go => Set(go, "m_message", InputFieldOf(Child(go, "message")).textComponent) },
            // A chat panel's send button sits in its input field (hidden with it while the chat is not connected).
            { "UIChatPanelBehaviour.m_inputField", go => Child(go, "SendButton").AddComponent<Button>().onClick.AddPersistentListener(go.GetComponentInParent<UIChatPanelBehaviour>(), "SendChatMessage") },
            // The guild window: its tabs are prefabs it instantiates; buttons open the options and the guild's edit.
            { "UIGuildMultiPanelPopUpBehaviour", go =>
                {
                    foreach (string tab in new[] { "m_guildWarsPanel", "m_guildMembersPanel", "m_guildLevelingPanel", "m_guildChestPanel" })
                    {
                        FieldInfo field = typeof(UIGuildMultiPanelPopUpBehaviour).GetField(tab, BindingFlags.Instance | BindingFlags.NonPublic);
                        field.SetValue(go.GetComponent<UIGuildMultiPanelPopUpBehaviour>(), Build("UI/" + field.FieldType.Name).GetComponent(field.FieldType));
                    }
                    Calls(Child(go, "OptionsButton"), "g_pushPopUp guildOptions");
                    Calls(Child(go, "EditButton"), "g_pushPopUp createGuild true");
                } },
            // The guild search for a player in no guild: its create button.
            { "GuildSearch", go =>
                {
                    go.AddComponent<UIPopUpWindowBehaviour>();
                    Calls(Child(go, "CreateButton"), "g_pushPopUp createGuild");
                } },
            // The guild's disband and leave confirmations: yes sends it and closes the guild's windows, no closes.
            { "GuildDisbandConfirm", go => Confirm(go, "g_guildDisband", "g_popAllPopUps") },
            { "GuildLeaveConfirm", go => Confirm(go, "g_guildLeave", "g_popAllPopUps") },
            // A donation to a guild task (gold, elixir, rune dust), then the tasks again.
            { "GuildTaskDonate", go =>
                {
                    go.AddComponent<UIConfirmPopUpBehaviour>();
                    Calls(Child(go, "DonateGold"), "g_guildDonateTask 2 100 0 0", "g_getGuildTasks", "g_popPopUp");
                    Calls(Child(go, "DonateElixir"), "g_guildDonateTask 3 0 100 0", "g_getGuildTasks", "g_popPopUp");
                    Calls(Child(go, "DonateRuneDust"), "g_guildDonateTask 5 0 0 100", "g_getGuildTasks", "g_popPopUp");
                    Calls(Child(go, "CloseButton"), "g_popPopUp");
                } },
            // The inbox: its tabs (attack log, defence log, mail), each holding its list.
            { "UIInboxPopUpBehaviour", go =>
                {
                    string[] lists = { "m_attackLogRoot", "m_defenseLogRoot", "m_messagesLogRoot" };
                    GameObject holder = Child(go, "tabs");
                    GameObject[] tabs = new GameObject[lists.Length];
                    for (int i = 0; i < lists.Length; i++)
                    {
                        tabs[i] = Child(holder, "tabs[" + i + "]");
                        Set(go, lists[i], Child(tabs[i], lists[i].Substring(2)).transform);
                    }
                    Set(go, "m_tabs", tabs);
                } },
            // The protection shop: an item per ProtectionShop record, its name set in the inspector.
            { "UIProtectionPopUp", go =>
                {
                    foreach (string item in new[] { "Protection1h", "Protection7d" })
                        EngineLoop.SetSerializedField(Child(go, item).AddComponent<UIProtectionItemBehaviour>(), "m_itemName", item);
                } },
            // The league lists: the height of a row (a list adds rows until its view's height is covered).
            { "UILeaguesViewPopUpBehaviour.m_leaguePanel", go => EngineLoop.SetSerializedField(go.AddComponent<UILeaguePanelBehaviour>(), "m_itemHeight", 100f) },
            { "UILeaguesViewPopUpBehaviour.m_previousLeaguePanel", go => EngineLoop.SetSerializedField(go.AddComponent<UILeaguePanelBehaviour>(), "m_itemHeight", 100f) },
            { "UILeaguesViewPopUpBehaviour.m_globalPlayerPanel", go => EngineLoop.SetSerializedField(go.AddComponent<UILeagueGlobalPlayerBehaviour>(), "m_itemHeight", 100f) },
            // A league's rewards panel: the amounts, found by name.
            { "UILeagueInfoPopUpBehaviour.m_rewardPanels", go =>
                {
                    foreach (string reward in new[] { "Gold", "Elixir", "Gems", "Dust", "SilverKey", "GoldKey" })
                        Child(Child(go, reward), "Amount").AddComponent<Text>();
                } },
            // The play menu: its PvP button prepares a battle (UIShowAdventureButtonBehaviour), its chapter panel opens
            // the solo chapters, its adventure button closes it for the adventure preview.
            { "UIPlayPopUpBehaviour", go =>
                {
                    GameObject pvp = Child(go, "PvPButton");
                    pvp.AddComponent<Button>().onClick.AddPersistentListener(pvp.AddComponent(BehaviourTypes()["UIShowAdventureButtonBehaviour"]), "ShowPreparation");
                    Calls(Child(go, "ChapterButton"), "g_pushPopUp soloMode");
                    Calls(Child(go, "AdventureButton"), "g_popPopUp", "g_pushPopUp adventurePreview");
                } },
            // The solo chapters: one child per chapter under "Chapters".
            { "UISoloModePopUpBehaviour", go => Child(Child(go, "Chapters"), "Chapter1") },
            // The adventure map: its animation on the same object (both scroll the map's and the chapter's views), a
            // button back from a chapter to the map and one home to the base.
            { "UIAdventurePopUpBehaviour", go =>
                {
                    GameObject back = Child(go, "BackButton");
                    back.AddComponent<Button>().onClick.AddPersistentListener(back.AddComponent(BehaviourTypes()["UIAdventureBackButton"]), "Back");
                    GameObject home = Child(go, "HomeButton");
                    home.AddComponent<Button>().onClick.AddPersistentListener(home.AddComponent(BehaviourTypes()["UIShowAdventureButtonBehaviour"]), "ShowAdventure", false);
                    Component animation = go.AddComponent(BehaviourTypes()["AdventureAnimation"]);
                    foreach (string scroll in new[] { "adventureScroll", "chapterScroll" })
                    {
                        ScrollRect rect = Child(Child(go, scroll), scroll).AddComponent<ScrollRect>();
                        rect.content = Child(rect.gameObject, "Content").GetComponent<RectTransform>();
                        Set(go, "m_" + scroll, rect);
                        EngineLoop.SetSerializedField(animation, "m_" + scroll + "Rect", rect);
                    }
                } },
            // The adventure map's picture: a button per chapter (chapter 1, id 0).
            { "UIAdventurePopUpBehaviour.m_adventureMapPrefab", go =>
                {
                    GameObject chapter = Child(go, "Chapter1Button");
                    Component button = chapter.AddComponent(BehaviourTypes()["UIChapterButton"]);
                    EngineLoop.SetSerializedField(button, "m_chapterId", 0);
                    EngineLoop.SetSerializedField(button, "m_chapterIndex", 0);
                    chapter.AddComponent<Button>().onClick.AddPersistentListener(button, "Click");
                } },
            // Chapter 1's map: its missions' buttons, each with a button for the mission's brief.
            { "Chapter1/UIChapterBehaviour", go =>
                {
                    foreach (int mission in new[] { 30, 31 })
                    {
                        GameObject button = Child(go, "MissionButton" + mission);
                        button.AddComponent<Image>();
                        button.AddComponent<Button>();
                        EngineLoop.SetSerializedField(button.AddComponent<UISoloModeButtonBehaviour>(), "m_missionID", mission);
                        Calls(Child(button, "BriefButton"), "g_pushPopUp missionBrief " + mission);
                    }
                } },
            // A chapter's chests (ids 1..5, as SoloChapterData counts them) over the storage-full label (the first
            // child of "Canvas2D").
            { "UIAdventurePopUpBehaviour.m_chestsPanelPrefab", go =>
                {
                    Child(Child(go, "Canvas2D"), "StorageFull");
                    for (int id = 1; id <= 5; id++)
                    {
                        GameObject chest = Child(go, "Chest" + id);
                        chest.AddComponent<Button>();
                        EngineLoop.SetSerializedField(chest.AddComponent<UIChapterChestBehaviour>(), "m_chestID", id);
                    }
                } },
            // The rune shop: a panel per chest of the game data (silver 5001 and gold 5002 by key or gems, the time
            // chest 1 by its cooldown) and the soldier's runes (one from 5001 or several from 5002, by gems).
            { "UIRuneShopPopUpBehaviour", go =>
                {
                    int[] chests = { 5001, 5002, 1, 5001 };
                    UIRuneShopPanelBehaviour.ChestType[] types = { UIRuneShopPanelBehaviour.ChestType.Standard, UIRuneShopPanelBehaviour.ChestType.Standard,
                        UIRuneShopPanelBehaviour.ChestType.TimeBased, UIRuneShopPanelBehaviour.ChestType.UnitBased };
                    UIRuneShopPanelBehaviour[] panels = new UIRuneShopPanelBehaviour[chests.Length];
                    for (int i = 0; i < chests.Length; i++)
                    {
                        panels[i] = Child(go, types[i] + "Chest" + chests[i]).AddComponent<UIRuneShopPanelBehaviour>();
                        EngineLoop.SetSerializedField(panels[i], "m_chestDatabaseID", chests[i]);
                        EngineLoop.SetSerializedField(panels[i], "m_chestType", types[i]);
                    }
                    EngineLoop.SetSerializedField(panels[3], "m_unitEntityId", 1);
                    EngineLoop.SetSerializedField(panels[3], "m_multiChestDatabaseId", 5002);
                    Set(go, "m_panels", panels);
                } },
            // A discovered rune's chest opens by its animator (whose parameters the pop-up sets). Its stats' rows, and
            // the rune pop-ups' bars', are hidden through the row the label or bar sits in. The enhanced rune's OK
            // closes it.
            { "UIRuneDiscoveredPopUpBehaviour", go =>
                {
                    go.AddComponent<Animator>();
                    InRows(go, 3, "^m_(health|damage|aps|armor|evade)$");
                } },
            { "UIRuneLabPopUpBehaviour.m_unitWithRunePanelPrefab", go => InRows(go, 3, "^m_(health|damage|aps|armor|evade)$") },
            { "UIRuneBoostPopUpBehaviour", go => InRows(go, 2, "^m_upgrade.*Slider$") },
            { "UIRuneEnhanceAnimationPopUpBehaviour", go =>
                {
                    OkCloses(go);
                    InRows(go, 2, "^m_upgrade.*Slider$");
                } },
            { "UIRuneInfoPopUpBehaviour", go => InRows(go, 2, "^m_upgrade.*Slider$") },
            // A category's tab of the rune's unit or spell choice: five slots.
            { "UIUnitToEquipRuneBehaviour.m_tab", EquipSlots },
            { "UISpellToEquipRuneBehaviour.m_tab", EquipSlots },
            // A mission's key (its item reward) shows only where the mission gives one.
            { "UISoloModeButtonBehaviour.m_keyIco", go => go.SetActive(false) },
            // A chest's model: a child per chest type, animated.
            { "UIChapterChestBehaviour.m_chest3d", go =>
                {
                    for (int type = 0; type < 3; type++)
                        Child(go, "Type" + type);
                    go.AddComponent<Animator>();
                } },
            // Messages that hide their title bar and close button: their button closes them.
            { "UIOpponentNotFoundPopUpBehaviour", OkCloses }, { "UIManyRunesDiscoveredPopUpBehaviour", OkCloses },
            { "UIGemsBoughtPopUpBehaviour", OkCloses },
            // The retreat question: yes retreats, no stays.
            { "UIRetreatPopUpBehaviour", go =>
                {
                    Calls(Child(go, "YesButton"), "g_retreatFromBattle", "g_popPopUp");
                    Calls(Child(go, "NoButton"), "g_popPopUp");
                } },
            // The victory screen plays its loot sound on its own source; the win/loss content fades its "glow" first.
            { "UIVictoryScreenBehaviour", go => go.AddComponent<AudioSource>() },
            { "UIVictoryScreenBehaviour.m_winContent", go => Child(go, "glow") },
            { "UIVictoryScreenBehaviour.m_looseContent", go => Child(go, "glow") },
        };

        // The battle screen's slot bars: a slot a deck place (at most 6), each a button with the parts its code finds by
        // name; the spell bar shows the slots it has spells for ("SpellSlot<i>", saved hidden).
        private static void Slots<TBar, TSlot>(GameObject bar, string name, bool hidden) where TBar : Component where TSlot : Component
        {
            bar.AddComponent<TBar>();
            for (int i = 0; i < 6; i++)
            {
                GameObject slot = Child(bar, name + i);
                slot.SetActive(!hidden);
                slot.AddComponent<Image>();
                slot.AddComponent<Button>();
                slot.AddComponent<Animator>();
                EngineLoop.SetSerializedField(slot.AddComponent<TSlot>(), "m_slotIndex", i);
                foreach (string label in new[] { "Label", "Cost", "Supply" })
                    Child(slot, label).AddComponent<Text>();
                Child(slot, "Icon").AddComponent<Image>();
            }
        }

        // Buttons whose saved calls run console commands (UIExecuteConsoleCommandBehaviour.ExecuteCommand):
        // "Type.field" -> the command lines, in order.
        private static readonly Dictionary<string, string[]> s_commands = new Dictionary<string, string[]>
        {
            { "UICircularContextMenuBehaviour.m_infoButton", new[] { "g_pushPopUp buildingInfo" } },
            { "UIUpgradePopUpBehaviour.m_upgradeButton", new[] { "g_upgradeSelection", "g_popPopUp" } },
            // The edit screen's inbox, leagues, protection shop and PvP progress buttons.
            { "UIEditModeBehaviour.m_inboxButton", new[] { "g_pushPopUp inbox" } },
            { "UIEditModeBehaviour.m_leaguesButton", new[] { "g_pushPopUp leaguesView" } },
            { "UIEditModeBehaviour.m_protectionButton", new[] { "g_pushPopUp protection" } },
            { "UIEditModeBehaviour.m_rewardsButton", new[] { "g_pushPopUp rewardsScreen" } },
            { "UIEditModeBehaviour.m_playButton", new[] { "g_pushPopUp play" } },
            { "UIEditModeBehaviour.m_shopButton", new[] { "g_showShopUI true" } },
            { "UIBattleBehaviour.m_retreatButton", new[] { "g_pushPopUp retreat" } },
            { "UIRuneDiscoveredPopUpBehaviour.m_button", new[] { "g_popPopUp" } },
            { "UIEditModeBehaviour.m_runeShopButton", new[] { "g_pushPopUp runeShop" } },
            { "UIRecruitmentUpgradePopUpBehaviour.m_upgradeButton", new[] { "g_upgradeSelection", "g_popPopUp" } },
            // The edit screen's buy buttons on the gold and elixir counters refill the container.
            { "UIEditModeBehaviour.m_buyCapacityGold", new[] { "g_pushPopUp refillContainer 1" } },
            { "UIEditModeBehaviour.m_buyCapacityElixir", new[] { "g_pushPopUp refillContainer 2" } },
            { "UIEditModeBehaviour.m_optionsButton", new[] { "g_pushPopUp settings" } },
        };

        // Arrays that the code indexes past DEFAULT_ARRAY_LENGTH, or that must match a table: "Type.field" -> length.
        private static readonly Dictionary<string, int> s_arrayLengths = new Dictionary<string, int>
        {
            // The currency counters, indexed by CurrencyType: gems, gold, elixir.
            { "UIEditModeBehaviour.m_resourceCounters", 3 }, { "UIEditModeBehaviour.m_resourceText", 3 }, { "UIEditModeBehaviour.m_resourceBarEffect", 3 },
            // The guild chest's five fame levels (GuildChestData) and their rewards.
            { "UIGuildChestPanelBehaviour.m_guildFameLevels", 5 }, { "UIGuildChestPanelBehaviour.m_guildRewardLevels", 5 },
            // A rewards panel a league after "no league" (Leagues.db).
            { "UILeagueInfoPopUpBehaviour.m_rewardPanels", 1 },
            // A mission's icon: locked, unfinished, boss (0..5); a chapter's place on the adventure map (5 chapters).
            { "UIAdventurePopUpBehaviour.m_missionIcons", 6 }, { "AdventureAnimation.m_chapterRoots", 5 },
            // The recruitment slot greys no images (their kind, Graphic, has no blank form of its own).
            { "UIRecruitmentCampUnitSlotBehaviour.m_imagesToGrayForLocked", 0 }, { "UIRecruitmentCampUnitSlotBehaviour.m_imagesToGrayForQueueFull", 0 },
        };

        // What the object of a serialized reference holds beyond its field's kind, where the code looks it up:
        // "Type.field" -> components (a game behaviour among them is filled in turn).
        private static readonly Dictionary<string, Type[]> s_holds = new Dictionary<string, Type[]>
        {
            { "UIEditModeBehaviour.m_resourceCounters", new[] { typeof(Slider) } },
            // Buttons whose target graphic the guild creation greys out; its edit buttons are buttons.
            { "UIGuildsCreatePopUpBehaviour.m_buttons", new[] { typeof(Image) } }, { "UIGuildsCreatePopUpBehaviour.m_messageButton", new[] { typeof(Image) } },
            { "UIGuildsCreatePopUpBehaviour.m_nameButton", new[] { typeof(Image) } }, { "UIGuildsCreatePopUpBehaviour.m_editButtons", new[] { typeof(Button) } },
            // The rows of the guild's lists: the behaviour each row prefab carries; a member's call to arms button shows its state.
            { "UIGuildMembersPanelBehaviour.m_memberBarPrefab", new[] { typeof(UIGuildMemberBarBehaviour) } },
            { "UIGuildMembersPanelBehaviour.m_memberPendingBarPrefab", new[] { typeof(UIGuildPendingMemberBarBehaviour) } },
            { "UIGuildMemberBarBehaviour.m_grantCTAButton", new[] { typeof(Text) } },
            { "UIGuildOptionsPopUpBehaviour.m_memberPrefab", new[] { typeof(UIGuildOptionsMemberBarBehaviour) } },
            { "UIGuildContribPopUpBehaviour.m_memberPrefab", new[] { typeof(UIGuildContribMemberBarBehaviour) } },
            // The PvP progress screen's title and stage rows (instantiated, then their behaviour is looked up).
            { "UIRewardsScreenPopUpBehaviour.m_progressTitlePrefab", new[] { typeof(UIProgressTitleItem) } },
            { "UIRewardsScreenPopUpBehaviour.m_progressStagePrefab", new[] { typeof(UIProgressStageItem) } },
            // A stage row's gem reward shows its amount (the gem item's first label).
            { "UIProgressStageItem.m_gemItem", new[] { typeof(Text) } },
            // The preparation's slots.
            { "UIPreparationPopUpBehaviour.m_prepUnitSlotPrefab", new[] { typeof(UICampUnitPrepareBehaviour) } },
            { "UIPreparationPopUpBehaviour.m_prepSpellSlotPrefab", new[] { typeof(UICampSpellPrepareBehaviour) } },
            // The mission brief's start button, labelled.
            { "UIMissionBriefPopUpBehaviour.m_actionButton", new[] { typeof(Text) } },
            // The rune lab's notifications animate; a rune's icon shows it and opens its info.
            { "UIRuneLabPopUpBehaviour.m_chestAvailableNotification", new[] { typeof(Animator) } },
            { "UIRuneLabPopUpBehaviour.m_newRunesNotification", new[] { typeof(Animator) } },
            { "UIRuneLabPopUpBehaviour.m_runeIconPrefab", new[] { typeof(UIRuneIconBehaviour), typeof(UIRuneBuilderBehaviour), typeof(Button) } },
            { "UIRuneSelectionPopUpBehaviour.m_runeIconPrefab", new[] { typeof(UIRuneIconBehaviour), typeof(UIRuneBuilderBehaviour), typeof(Button) } },
            // A unit's card on the rune lab's equipped tab.
            { "UIRuneLabPopUpBehaviour.m_unitWithRunePanelPrefab", new[] { typeof(RuneLabUnitShowcaseBehaviour) } },
            // The rune info's rune icon, and its equip button's label.
            { "UIRuneInfoPopUpBehaviour.m_runePrefab", new[] { typeof(UIRuneIconBehaviour), typeof(UIRuneBuilderBehaviour) } },
            { "UIRuneInfoPopUpBehaviour.m_equipBtn", new[] { typeof(Text) } },
            // A used troop's icon on the victory screen.
            { "UIVictoryScreenBehaviour.m_unitBg", new[] { typeof(UIVictoryScreenUnitIconBehaviour) } },
            // The bunker's wave panels.
            { "UIBunkerPopUpBehaviour.m_wavePrefab", new[] { typeof(UIBunkerWavePanelBehaviour) } },
            // The shop building's ghost.
            { "UIEditModeBehaviour.m_shopBuildingVisualPrefab", new[] { typeof(UIShopBuildingVisualBehaviour) } },
            // The castle upgrade pop-ups list the buildings the level unlocks as shop items.
            { "UICastleUpgradePopUpBehaviour.m_shopItemPrefab", new[] { typeof(UIShopItemBehaviour) } },
            { "UICastleUpgradedPopUpBehaviour.m_shopItemPrefab", new[] { typeof(UIShopItemBehaviour) } },
        };

        // References the prefab leaves empty (the code fills them at run time): "Type.field".
        private static readonly HashSet<string> s_unset = new HashSet<string>
        {
            "UIAdventurePopUpBehaviour.m_chestPanel",   // made from m_chestsPanelPrefab when a chapter shows
            "UIChapterBehaviour.m_missionButtons",      // the chapter's mission buttons, found under it
        };

        private static Dictionary<string, Type> s_behaviourTypes;
        // The names of the UI prefabs built: their instances are the screens (not the tutorial's arrow, say).
        private static readonly HashSet<string> s_built = new HashSet<string>();

        static UiPrefabs()
        {
            // The recruitment camps' context buttons: recruit and upgrade, their saved calls naming the camp.
            foreach (string camp in new[] { "Infantry", "Mounted", "Machines" })
            {
                s_prefabs.Add("Recruit" + camp, go => ContextButton(go, false, "g_pushPopUp recruitmentCamp " + camp));
                s_prefabs.Add("UpgradeCamp" + camp, go => ContextButton(go, true, "g_pushPopUp recruitmentUpgrade " + camp));
            }
        }

        /// <summary>The prefab of a UI path (see the top of this file), as an asset.</summary>
        public static GameObject Build(string path)
        {
            string[] parts = path.Replace('\\', '/').Split('/');
            string name = parts.Last();
            bool wasCreatingAssets = EngineLoop.CreatingAssets;
            EngineLoop.CreatingAssets = true;
            try
            {
                GameObject prefab = NewObject(name, null);
                lock (s_built)
                    s_built.Add(name);
                Type behaviour;
                if (BehaviourTypes().TryGetValue(name, out behaviour))
                    prefab.AddComponent(behaviour);
                Action<GameObject> extra;
                if (s_prefabs.TryGetValue(string.Join("/", parts.Skip(1)), out extra) || s_prefabs.TryGetValue(name, out extra))
                    extra(prefab);
                FillTree(prefab, 0);
                return prefab;
            }
            finally
            {
                EngineLoop.CreatingAssets = wasCreatingAssets;
            }
        }

        private static Dictionary<string, Type> BehaviourTypes()
        {
            if (s_behaviourTypes == null)
            {
                s_behaviourTypes = new Dictionary<string, Type>();
                foreach (Type type in new[] { typeof(global::UIBehaviour), typeof(Phoenix.PhoenixGame) }.Select(t => t.Assembly).Distinct().SelectMany(a => a.GetTypes()))
                {
                    if (IsGameBehaviour(type) && !type.IsAbstract && !type.IsGenericType)
                        s_behaviourTypes[type.Name] = type;
                }
            }
            return s_behaviourTypes;
        }

        private static bool IsGameBehaviour(Type type)
        {
            return typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(MonoBehaviour).Assembly;
        }

        private static GameObject NewObject(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<RectTransform>();
            if (parent != null)
                go.transform.SetParent(parent, false);
            return go;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            return NewObject(name, parent.transform);
        }

        // The slots of a rune's unit or spell choice, by the names the code looks up: name, level, info button, icon.
        private static void EquipSlots(GameObject tab)
        {
            for (int i = 0; i < 5; i++)
            {
                GameObject slot = Child(tab, "Slot" + i);
                Child(slot, "Text").AddComponent<Text>();
                Child(Child(slot, "LevelImage"), "LevelText").AddComponent<Text>();
                Child(slot, "InfoBtn").AddComponent<Button>();
                Child(slot, "Icon2D");
                Child(slot, "backgrund").AddComponent<Image>();
            }
        }

        // The serialized references (matching the pattern) of the game behaviour on go whose objects sit in a row of
        // their own, levels up (the code hides the row through the object's parents), in their holders.
        private static void InRows(GameObject go, int levels, string pattern)
        {
            MonoBehaviour owner = Behaviour(go);
            foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => Regex.IsMatch(f.Name, pattern)))
            {
                GameObject at = go;
                for (int i = 1; i < levels; i++)
                    at = Child(at, field.Name.Substring(2) + "Row");
                GameObject made = Child(Child(at, field.Name.Substring(2)), field.Name.Substring(2));
                field.SetValue(owner, made.AddComponent(field.FieldType));
            }
        }

        // The serialized references of the game behaviour on go (the fields) that sit in its panel (a field too).
        private static void InPanel(GameObject go, string panel, params string[] fields)
        {
            GameObject at = Child(go, panel.Substring(2));
            Set(go, panel, at);
            foreach (string field in fields)
                Set(go, field, Child(at, field.Substring(2)).AddComponent(Behaviour(go).GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).FieldType));
        }

        // A message's OK button: it closes the pop-up.
        private static void OkCloses(GameObject go)
        {
            Calls(Child(go, "OkButton"), "g_popPopUp");
        }

        // A button whose saved calls queue the command lines (as the game's buttons do).
        private static void Calls(GameObject go, params string[] commands)
        {
            Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
            UIExecuteConsoleCommandBehaviour execute = go.AddComponent<UIExecuteConsoleCommandBehaviour>();
            foreach (string command in commands)
                button.onClick.AddPersistentListener(execute, "ExecuteCommand", command);
        }

        // A confirmation pop-up: its yes button runs the commands, its no button closes it.
        private static void Confirm(GameObject go, params string[] commands)
        {
            go.AddComponent<UIConfirmPopUpBehaviour>();
            Calls(Child(go, "YesButton"), commands);
            Calls(Child(go, "NoButton"), "g_popPopUp");
        }

        // A context menu button whose saved calls run the commands; an upgrade button shows the next level's price and
        // hides while a speed-up shows (the building is busy).
        private static GameObject ContextButton(GameObject go, bool upgrade, params string[] commands)
        {
            if (upgrade)
                go.AddComponent<UICircularContextMenuUpgradeBehaviour>();
            go.AddComponent<UICircularContextMenuItemBehaviour>().m_showDuringUpdate = !upgrade;
            if (commands.Length > 0)
                Calls(go, commands);
            else
                go.AddComponent<Button>();
            return go;
        }

        private static MonoBehaviour Behaviour(GameObject go)
        {
            return go.GetComponents<MonoBehaviour>().First(b => IsGameBehaviour(b.GetType()));
        }

        // Sets the serialized field of the prefab's behaviour.
        private static void Set(GameObject go, string field, object value)
        {
            EngineLoop.SetSerializedField(Behaviour(go), field, value);
        }

        // A grid of the behaviour's serializable class field: rows (row0..) of tiles, each a name label and a BGButton.
        private static void Grid(GameObject go, string field)
        {
            object grid = Behaviour(go).GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Behaviour(go));
            foreach (FieldInfo row in grid.GetType().GetFields())
            {
                GameObject[] tiles = (GameObject[])row.GetValue(grid);
                for (int i = 0; i < tiles.Length; i++)
                    tiles[i] = Holding(go, row.Name + "[" + i + "]", "Name:Text", "BGButton:Button");
            }
        }

        // DEFAULT_ARRAY_LENGTH tabs (tab[0]..) of as many slots.
        private static GameObject[] Tabs(GameObject go, params string[] slot)
        {
            GameObject[] tabs = new GameObject[DEFAULT_ARRAY_LENGTH];
            for (int i = 0; i < tabs.Length; i++)
                tabs[i] = Slots(Holding(go, "tab[" + i + "]"), DEFAULT_ARRAY_LENGTH, slot);
            return tabs;
        }

        // Slots (slot0..) under the parent, each holding what the paths give; the parent.
        private static GameObject Slots(GameObject parent, int count, params string[] paths)
        {
            for (int i = 0; i < count; i++)
                Holding(parent, "slot" + i, paths);
            return parent;
        }

        // A child of that name holding what the paths give: "A/B:Type" is a child B of A (made where missing) holding
        // a Type (an engine UI type or a game behaviour), ":Type" is on the child itself.
        private static GameObject Holding(GameObject parent, string name, params string[] paths)
        {
            GameObject made = Child(parent, name);
            foreach (string path in paths)
            {
                string[] parts = path.Split(':');
                Transform at = made.transform;
                foreach (string step in parts[0].Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    at = at.Find(step) ?? NewObject(step, at).transform;
                Type type;
                if (parts.Length > 1)
                    at.gameObject.AddComponent(BehaviourTypes().TryGetValue(parts[1], out type) ? type : typeof(Text).Assembly.GetType("UnityEngine.UI." + parts[1]));
            }
            return made;
        }

        private static void FillTree(GameObject go, int depth)
        {
            FillOwn(go, depth);
            for (int i = 0; i < go.transform.childCount; i++)
                FillTree(go.transform.GetChild(i).gameObject, depth);
        }

        private static void FillOwn(GameObject go, int depth)
        {
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                if (IsGameBehaviour(behaviour.GetType()))
                    FillFields(behaviour, depth);
            }
        }

        private static void FillFields(MonoBehaviour owner, int depth)
        {
            for (Type t = owner.GetType(); IsGameBehaviour(t); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!field.IsPublic && !field.IsDefined(typeof(SerializeField), false)) || field.IsInitOnly || (field.Attributes & FieldAttributes.NotSerialized) != 0)
                        continue;
                    Type type = field.FieldType;
                    bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
                    Type element = type.IsArray ? type.GetElementType() : list ? type.GetGenericArguments()[0] : type;
                    if (!typeof(UnityEngine.Object).IsAssignableFrom(element) || s_unset.Contains(t.Name + "." + field.Name))
                        continue;
                    object current = field.GetValue(owner);
                    // An array the code sized but left empty (new Text[3]) is the prefab's to fill, at that length.
                    if (type.IsArray || list ? current != null && ((IEnumerable)current).Cast<object>().Any(e => e as UnityEngine.Object != null) : current as UnityEngine.Object != null)
                        continue;
                    string name = field.Name.StartsWith("m_") ? field.Name.Substring(2) : field.Name.TrimStart('_');
                    string key = t.Name + "." + field.Name;
                    if (!type.IsArray && !list)
                    {
                        field.SetValue(owner, Make(element, name, key, owner, depth));
                        continue;
                    }
                    int length;
                    if (!s_arrayLengths.TryGetValue(key, out length))
                        length = current != null && ((ICollection)current).Count > 0 ? ((ICollection)current).Count : DEFAULT_ARRAY_LENGTH;
                    Array array = Array.CreateInstance(element, length);
                    for (int i = 0; i < length; i++)
                        array.SetValue(Make(element, name + "[" + i + "]", key, owner, depth), i);
                    field.SetValue(owner, list ? Activator.CreateInstance(type, array) : array);
                }
            }
        }

        // A blank object of the field's kind: under the owner's object, or an asset of its own for a prefab field.
        private static UnityEngine.Object Make(Type type, string name, string key, MonoBehaviour owner, int depth)
        {
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                // Art, sound, materials and the like: a blank asset where the engine type can be made.
                ConstructorInfo blank = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (type.IsAbstract || blank == null || type.Assembly != typeof(MonoBehaviour).Assembly)
                    return null;
                UnityEngine.Object asset = (UnityEngine.Object)blank.Invoke(null);
                asset.name = name;
                return asset;
            }
            if (IsGameBehaviour(type))
            {
                Transform root = owner.transform;
                for (Transform up = owner.transform; up != null; up = up.parent)
                {
                    root = up;
                    Component enclosing = up.gameObject.GetComponent(type);
                    if (enclosing != null)
                        return enclosing;
                }
                // A single reference to a behaviour that the prefab already holds elsewhere is that one (unless its
                // own object has a row).
                MonoBehaviour held = name.EndsWith("]") || s_prefabs.ContainsKey(key) ? null : root.gameObject.GetComponentsInChildren<MonoBehaviour>(true).FirstOrDefault(type.IsInstanceOfType);
                if (held != null)
                    return held;
            }
            if (type.IsAbstract || depth >= MAX_DEPTH)
                return null;
            bool prefab = key.EndsWith("Prefab", StringComparison.OrdinalIgnoreCase) || key.EndsWith("Prefabs", StringComparison.OrdinalIgnoreCase);
            Transform holder = owner.transform;
            for (int i = 0; i < HOLDERS && !prefab; i++)
                holder = NewObject(name, holder).transform;
            GameObject go = NewObject(name, prefab ? null : holder);
            Type[] holds;
            foreach (Type held in s_holds.TryGetValue(key, out holds) ? holds : Type.EmptyTypes)
                go.AddComponent(held);
            if (type == typeof(Button))
                go.AddComponent<Image>();   // a UI button draws (and greys) through its image, its target graphic
            string[] commands;
            if (s_commands.TryGetValue(key, out commands))
                Calls(go, commands);
            Action<GameObject> extra;
            if (s_prefabs.TryGetValue(key, out extra))
                extra(go);
            UnityEngine.Object made = type == typeof(GameObject) ? go : type == typeof(Transform) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
            if (made is InputField)
                InputFieldOf(go);
            FillTree(go, depth + 1);
            return made;
        }

        // An input field on go that draws its text with its own Text child (its textComponent), as Unity's input field object.
        private static InputField InputFieldOf(GameObject go)
        {
            InputField field = go.GetComponent<InputField>() ?? go.AddComponent<InputField>();
            field.textComponent = Child(go, "Text").AddComponent<Text>();
            return field;
        }

        // ---- the text view and the user's hand (start program lines "screens", "press", "type", "say") ----

        // The screens open now, bottom first: every active instance of a UI prefab (built here) under the game's UI.
        public static List<GameObject> OpenScreens()
        {
            List<GameObject> screens = new List<GameObject>();
            if (global::UIBehaviour.Instance != null)
                CollectScreens(global::UIBehaviour.Instance.transform, screens);
            // The pop-ups stand over the other screens.
            return screens.OrderBy(screen => PopUpContent(screen) != null).ToList();
        }

        private static void CollectScreens(Transform at, List<GameObject> screens)
        {
            for (int i = 0; i < at.childCount; i++)
            {
                GameObject child = at.GetChild(i).gameObject;
                if (!child.activeInHierarchy)
                    continue;
                bool built;
                lock (s_built)
                    built = s_built.Contains(child.name.Replace("(Clone)", ""));
                if (child.name.EndsWith("(Clone)") && built && child.GetComponentsInChildren<MonoBehaviour>().Any(b => IsGameBehaviour(b.GetType())))
                    screens.Add(child);
                else
                    CollectScreens(child.transform, screens);
            }
        }

        // The content of a pop-up (the template's MainPanel holds it), or null for another screen.
        private static MonoBehaviour PopUpContent(GameObject screen)
        {
            return screen.GetComponentsInChildren<MonoBehaviour>().FirstOrDefault(b => b is UIPopUpWindowBehaviour && b.gameObject != screen);
        }

        private static string ScreenName(GameObject screen)
        {
            MonoBehaviour content = PopUpContent(screen);
            return (content != null ? content.gameObject : screen).name.Replace("(Clone)", "");
        }

        /// <summary>"screens": the open screens (top last), then the texts that the game has set on the top one.</summary>
        public static string Describe()
        {
            List<GameObject> screens = OpenScreens();
            StringBuilder text = new StringBuilder("Screens: " + string.Join(", ", screens.Select(ScreenName)));
            if (screens.Count > 0)
            {
                foreach (Text label in screens.Last().GetComponentsInChildren<Text>())
                {
                    if (!string.IsNullOrEmpty(label.text))
                        text.Append("\n  " + label.gameObject.name + ": " + label.text.Replace("\n", " | "));
                }
            }
            return text.ToString();
        }

        // The screens a user's hand reaches, top first: the top pop-up, else every screen (a building's menu is no pop-up:
        // the edit screen under it stays reachable).
        private static List<GameObject> Reachable()
        {
            List<GameObject> screens = OpenScreens();
            screens.Reverse();
            return screens.Count > 0 && PopUpContent(screens[0]) != null ? screens.GetRange(0, 1) : screens;
        }

        // Why a user can't use it (hidden, or disabled: not interactable), else null.
        private static string Unusable(Selectable control)
        {
            return !control.gameObject.activeInHierarchy ? "hidden" : !control.enabled || !control.IsInteractable() ? "disabled" : null;
        }

        /// <summary>
        /// "press &lt;name&gt; [row] [args]": on the screens a user reaches, the button of that name (the row-th one, from 0)
        /// runs its calls; else the public method of that name (of the row-th behaviour that has it) runs, as a prefab's
        /// button would call it, with the words after the row as its arguments. A hidden or disabled button does nothing,
        /// nor does a method that only such buttons call.
        /// </summary>
        public static string Press(string name, int row, string[] args)
        {
            return Press(Reachable(), name, row, args);
        }

        private static string Press(List<GameObject> screens, string name, int row, string[] args)
        {
            if (screens.Count == 0)
                return "No screen is open.";
            List<Button> buttons = screens.SelectMany(screen => screen.GetComponentsInChildren<Button>(true)).ToList();
            Button button = buttons.Where(b => b.gameObject.name.Replace("(Clone)", "") == name && b.onClick.listenerCount > 0)
                .OrderBy(b => !b.gameObject.activeInHierarchy).Skip(row).FirstOrDefault();
            if (button != null)
            {
                if (Unusable(button) != null)
                    return name + " is " + Unusable(button) + ": nothing happens.";
                Click(() => button.onClick.Invoke());
                return "Pressed " + name + ".";
            }
            foreach (MonoBehaviour behaviour in screens.SelectMany(screen => screen.GetComponentsInChildren<MonoBehaviour>()))
            {
                MethodInfo method = behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method == null || row-- > 0)
                    continue;
                List<Button> callers = buttons.Where(b => Enumerable.Range(0, b.onClick.GetPersistentEventCount())
                    .Any(i => b.onClick.GetPersistentTarget(i) == behaviour && b.onClick.GetPersistentMethodName(i) == name)).ToList();
                if (callers.Count > 0 && callers.All(b => Unusable(b) != null))
                    return name + ": its button is " + Unusable(callers[0]) + ", nothing happens.";
                object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray();
                Click(() => method.Invoke(behaviour, values));
                return "Pressed " + name + " (" + behaviour.GetType().Name + "." + name + ").";
            }
            return "No button " + name + " on " + ScreenName(screens[0]) + ".";
        }

        // A click whose handler throws: the exception is logged, as the engine's event system does, and the program runs on.
        private static void Click(Action click)
        {
            try
            {
                click();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
            }
        }

        /// <summary>"type &lt;field&gt; &lt;text&gt;": types the text into the input field of that name on the screens a user reaches.</summary>
        public static string TypeText(string name, string text)
        {
            return TypeText(Reachable(), name, text);
        }

        private static string TypeText(List<GameObject> screens, string name, string text)
        {
            InputField field = screens.SelectMany(screen => screen.GetComponentsInChildren<InputField>(true)).Where(f => f.gameObject.name == name)
                .OrderBy(f => !f.gameObject.activeInHierarchy).FirstOrDefault();
            if (field == null)
                return "No input field " + name + ".";
            if (Unusable(field) != null)
                return name + " is " + Unusable(field) + ": nothing is typed.";
            field.text = text;
            return name + ": " + field.text;
        }

        /// <summary>"say &lt;room&gt; &lt;text&gt;": types the text into that room's chat panel (Chat/&lt;room&gt; of the game scene) and presses its send button.</summary>
        public static string Say(ChatRoom room, string text)
        {
            GameObject panel = GameObject.Find("Chat/" + room);
            if (panel == null)
                return "No chat panel " + room + ".";
            List<GameObject> screens = new List<GameObject> { panel };
            return TypeText(screens, "inputField", text) + "\n" + Press(screens, "SendButton", 0, new string[0]);
        }

        private static readonly Dictionary<Text, string> s_chatShown = new Dictionary<Text, string>();

        /// <summary>What the chat panels' rows show that they did not before: "[chat &lt;room&gt;] &lt;text&gt;" (rich text tags left out).</summary>
        public static List<string> NewChatLines()
        {
            List<string> lines = new List<string>();
            GameObject chat = GameObject.Find("Chat");
            foreach (UIChatItemBehaviour row in chat != null ? chat.GetComponentsInChildren<UIChatItemBehaviour>() : new UIChatItemBehaviour[0])
            {
                Text text = row.GetComponentInChildren<Text>();
                string shown;
                if (text == null || string.IsNullOrEmpty(text.text) || s_chatShown.TryGetValue(text, out shown) && shown == text.text)
                    continue;
                s_chatShown[text] = text.text;
                lines.Add("[chat " + row.GetComponentInParent<UIChatPanelBehaviour>().name + "] " + Regex.Replace(text.text, "</?color[^>]*>", ""));
            }
            return lines;
        }
    }
}
