/*
 * Fills the guild leveling panel: level, member cap, call-to-arms maximum, chest level, XP within
 * the current level, and up to three guild tasks with action buttons. When enabled it subscribes
 * to guild data, properties and tasks events and runs the guild-data handler at once. Missing
 * guild data or level properties are requested by queuing commands, and drawing resumes when the
 * matching event fires. SetupValues reads the properties for this level and the previous one to
 * get the XP range, then calls SetupTasks. The public methods are button handlers that queue
 * pop-up commands, and ProcessSelection routes a task to the screen where it can be progressed.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

public class UIGuildLevelingPanelBehaviour : MonoBehaviour
{
    [SerializeField]
    Text m_currentLevel;

    [SerializeField]
    Text m_guildSize;

    [SerializeField]
    Text m_callToArms;

    [SerializeField]
    Text m_chestLevel;

    [SerializeField]
    Slider m_xpSlider;

    [SerializeField]
    Text m_xpDisplay;

    [SerializeField]
    GameObject m_nextLevelPerks;

    [SerializeField]
    Text[] m_taskDescriptions;

    [SerializeField]
    Text[] m_tasksProgress;

    [SerializeField]
    GameObject[] m_tasks;

    [SerializeField]
    Text[] m_buttonTexts;

    /// <summary>
    /// Holds the Time.time after which another guild-task request may be queued.
    /// </summary>
    float m_lastTaskFetchTime = 0f;

    GuildData m_guildData = null;
    UIGuildMultiPanelPopUpBehaviour m_parentPanel = null;

    public void Initialize(UIGuildMultiPanelPopUpBehaviour parent)
    {
        m_parentPanel = parent;
    }

    /// <summary>
    /// Appends the contributions pop-up over the current one; ShowThisLevelContributions differs
    /// only in passing "this" instead of "all".
    /// </summary>
    public void ShowTotalContributions()
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_appendPopUp guildContrib all xp");
    }

    public void ShowThisLevelContributions()
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_appendPopUp guildContrib this xp");
    }

    public void ShowPerks()
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null || m_guildData == null)
        {
            return;
        }

        // Passes the guild's current level, so the perks pop-up can show what the next level
        // brings.
        game.CommandsManager.QueueCommandLine("g_appendPopUp guildNextPerks " + m_guildData.Level.ToString());
    }

    void OnEnable()
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        game.GuildDataRecived           += OnGuildDataRecived;
        game.GuildProperitesRecived     += OnGuildPropertiesRecived;
        game.GuildTasksRecived          += OnGuildTasksRecived;
        // Runs at once so the panel draws from cached data, or requests it, without waiting for an
        // event.
        OnGuildDataRecived();
    }

    void OnDisable()
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        game.GuildDataRecived           -= OnGuildDataRecived;
        game.GuildProperitesRecived     -= OnGuildPropertiesRecived;
        game.GuildTasksRecived          -= OnGuildTasksRecived;
    }

    void OnGuildDataRecived()
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
        {
            return;
        }

        m_guildData = game?.GuildManager?.CurrentGuildData;

        if (m_guildData != null)
        {
            SetupValues();
        }
        else
        {
            // With no guild data cached, it requests it; the reply re-enters this handler through
            // GuildDataRecived.
            game.CommandsManager.QueueCommandLine("g_getGuildData");
        }
    }

    /// <summary>
    /// Draws without trying a refresh, so a task reply does not trigger another task request.
    /// </summary>
    void OnGuildTasksRecived()
    {
        SetupTasks(false);
    }

    void OnGuildPropertiesRecived()
    {
        SetupValues();
    }

    void SetupValues()
    {
        if (m_guildData == null)
        {
            return;
        }

        if (m_currentLevel != null)
        {
            m_currentLevel.text     = m_guildData.Level.ToString();
        }

        var game    = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
        {
            return;
        }

        // Properties are cached by level. If they are missing, it requests them and stops, and the
        // GuildProperitesRecived event calls SetupValues again.
        GuildProperties data   = game.GuildManager.GetGuildProperties(m_guildData.Level);

        if (data == null)
        {
            game.CommandsManager.QueueCommandLine("g_getGuildProperties " + m_guildData.Level.ToString());
            return;
        }

        if (m_guildSize != null)
        {
            m_guildSize.text        = data.MaxMembers.ToString();
        }

        if (m_callToArms != null)
        {
            m_callToArms.text       = game.GuildManager.CallToArms.GetCurrentMax().ToString();
        }

        if (m_chestLevel != null)
        {
            m_chestLevel.text       = data.ChestLevel.ToString();
        }

        // XP at the start of this level is the previous level's MaxXP, and level 1 starts at 0.
        uint minXP  = 0;

        if (m_guildData.Level > 1)
        {
            GuildProperties prevData    = game.GuildManager.GetGuildProperties(m_guildData.Level - 1);

            if (prevData == null)
            {
                game.CommandsManager.QueueCommandLine("g_getGuildProperties " + (m_guildData.Level - 1).ToString());
                // Stops here as well until the previous level's properties arrive, so no XP range
                // is drawn from a wrong base.
                return;
            }

            minXP                       = prevData.MaxXP;
        }

        if (m_xpSlider != null)
        {
            // Example: level 3 with previous MaxXP 1000, this MaxXP 2500 and guild XP 1600 gives
            // slider max 1500 and value 600. At the maximum guild level the slider is simply full
            // at 1/1.
            m_xpSlider.maxValue         = m_guildData.Level == PhoenixGame.CurrentGameData.MaxGuildLevels ? 1.0f : (data.MaxXP - minXP);
            m_xpSlider.value            = Mathf.Clamp(m_guildData.Level == PhoenixGame.CurrentGameData.MaxGuildLevels? 1.0f : (m_guildData.XP - minXP), 0f, m_xpSlider.maxValue);
        }

        if (m_xpDisplay != null)
        {
            // Shows the same in-level numbers as the slider, e.g. "600 / 1500" followed by the
            // localized XP icon text; at the maximum level the text is empty.
            m_xpDisplay.text        = m_guildData.Level == PhoenixGame.CurrentGameData.MaxGuildLevels ? "" : string.Format("{0} / {1} {2}", Mathf.Clamp((m_guildData.XP - minXP), 0, data.MaxXP - minXP), (data.MaxXP - minXP),  LocalizationKit.Loc._("Icon_Xp"));
        }

        if (m_nextLevelPerks != null)
        {
            // Shows the next-level perks only below the manager's maximum level, and only once
            // that maximum is known (non-zero).
            m_nextLevelPerks.SetActive(m_guildData.Level < game.GuildManager.MaxGuildLevels && game.GuildManager.MaxGuildLevels != 0);
        }

        SetupTasks();
    }

    void SetupTasks(bool tryRefresh = true)
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null || game.GuildManager == null)
        {
            return;
        }

        var guildTasks      = game.GuildManager.GuildTasks;

        // When refreshing, it requests tasks at most once per 10 s and leaves drawing to
        // OnGuildTasksRecived. Inside the window it draws the cached tasks at once.
        if (tryRefresh && m_lastTaskFetchTime < Time.time)
        {
            game.CommandsManager.QueueCommandLine("g_getGuildTasks");
            m_lastTaskFetchTime = Time.time + 10f;
            return;
        }

        // Requires three entries in each slot array. A slot is hidden when there is no task for
        // it, the guild is at maximum level, or the task type has no data.
        for (int i = 0; i < 3; ++i)
        {
            if (guildTasks.Count <= i || m_guildData.Level == PhoenixGame.CurrentGameData.MaxGuildLevels)
            {
                m_tasks[i].SetActive(false);
                continue;
            }

            GuildTaskData taskData      = null;

            taskData    = GuildTaskData.GetTaskByType(guildTasks[i].TaskType);

            if (taskData == null)
            {
                m_tasks[i].SetActive(false);
                continue;
            }

            string description = taskData.Description;

            if (string.IsNullOrEmpty(taskData.Description))
            {
                // The fallback still contains {0}, so the string.Format below always has a slot
                // for MaxValue.
                description     = "Missing Description {0}";
            }

            // The localized description is used as a format with the task's MaxValue, then the XP
            // reward is appended; example: MaxValue 5 and XP 20 give the text with 5 in place of
            // {0}, then "  (20 " and the XP icon text and ")".
            m_taskDescriptions[i].text      = string.Format(LocalizationKit.Loc._(description), guildTasks[i].MaxValue.ToString())
                                            + string.Format("  ({0} {1})", guildTasks[i].XP, LocalizationKit.Loc._("Icon_Xp"));

            // Clamps current progress, so an overshoot such as 7 of 5 shows "5 / 5".
            m_tasksProgress[i].text         = string.Format("{0} / {1}", Mathf.Clamp(guildTasks[i].CurrentValue, 0, guildTasks[i].MaxValue), guildTasks[i].MaxValue);
            m_buttonTexts[i].text           = GetButtonTextByType(guildTasks[i].TaskType);

            m_tasks[i].SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for task slot index; it ignores missing tasks, completed tasks and types
    /// without data. Donate tasks append the donate pop-up and return at once. Fight-like tasks
    /// open the adventure map, the adventure preview, or, when there are no units, show a message
    /// and select the infantry camp. Rune tasks go to the rune lab or rune shop when a rune-lab
    /// building exists, and to the shop UI otherwise.
    /// </summary>
    public void ProcessSelection(int index)
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null || game.GuildManager == null)
        {
            return;
        }

        var guildTasks      = game.GuildManager.GuildTasks;

        if (guildTasks.Count <= index)
        {
            return;
        }

        if (guildTasks[index].CurrentValue >= guildTasks[index].MaxValue)
        {
            return;
        }

        GuildTaskData data  = GuildTaskData.GetTaskByType(guildTasks[index].TaskType);
        if (data == null)
        {
            return;
        }

        GuildTaskType type = data.TaskType;

        var buildings       = new System.Collections.Generic.List<PhoenixActor>();
        game.Scene.GetBuildingsWithEntityID(PhoenixGame.CurrentGameData.RuneLabBuilding, buildings, true);
        // True when at least one rune-lab building is found in the scene; it picks between the
        // rune screens and the shop.
        bool haveMine       = buildings.Count > 0;

        string popUpToPush  = "";

        if (type == GuildTaskType.DonateRuneDust ||
            type == GuildTaskType.DonateElixir ||
            type == GuildTaskType.DonateGold)
        {
            // The task type is passed as its integer value, so the donate pop-up knows which
            // resource to offer.
            game.CommandsManager.QueueCommandLine("g_appendPopUp guildDonate " + (int) guildTasks[index].TaskType);
            return;
        }
        else if (type == GuildTaskType.Badges ||
                 type == GuildTaskType.PvP3StarFights ||
                 type == GuildTaskType.CollectRuneDust ||
                 (type >= GuildTaskType.UseUnit_Gunner && type <= GuildTaskType.UseUnit_Shaman) ||
                 type == GuildTaskType.ReachGuildChestLevel3 ||
                 type == GuildTaskType.ReachGuildChestLevel4 ||
                 type == GuildTaskType.ReachGuildChestLevel5 ||
                 type == GuildTaskType.Badges ||
                 type == GuildTaskType.PvP3StarFights)
        {
            if (game.Player.Army.HaveAnyUnits())
            {
                if (!game.Player.SoloManager.IsPvpEnabled())
                {
                    UIBehaviour.Instance.ShowAdventureMap(true);
                    // Returns before the pop-up commands below, so the current pop-up stays open
                    // under the adventure map.
                    return;
                }
                else
                {
                    popUpToPush     = "g_pushPopUp adventurePreview";
                }
            }
            else
            {
                UIEditModeBehaviour.Instance.PutMessage(LocalizationKit.Loc._("Msg_YouNeedUnits"));
                // Selecting the infantry camp lets the player train units after being told they
                // have none.
                int infantaCampId = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.Player.Game.GetBuildingIDFromEntityID(Phoenix.PhoenixGame.CurrentGameData.InfanteryCampBuilding);
                popUpToPush = "g_selectBuilding " + infantaCampId;
            }
        }
        else if (type == GuildTaskType.UseRuneDustToEnhance)
        {
            popUpToPush = haveMine ? "g_pushPopUp runeLab" : "g_showShopUI true 2";
        }
        else if (type == GuildTaskType.OpenTimeChest)
        {
            popUpToPush = haveMine ? "g_pushPopUp runeShop" : "g_showShopUI true 2";
        }

        // Pops the current pop-up first, so the chosen screen replaces this panel instead of
        // stacking over it.
        game.CommandsManager.QueueCommandLine("g_popPopUp");
        game.CommandsManager.QueueCommandLine(popUpToPush);
    }

    /// <summary>
    /// Uses the same type groups as ProcessSelection, so each button's label matches what pressing
    /// it does. Types outside these groups localize an empty key.
    /// </summary>
    string GetButtonTextByType(GuildTaskType type)
    {
        string textToBe     = "";

        if (type == GuildTaskType.Badges ||
            type == GuildTaskType.PvP3StarFights ||
            type == GuildTaskType.CollectRuneDust ||
            (type >= GuildTaskType.UseUnit_Gunner && type <= GuildTaskType.UseUnit_Shaman) ||
            type == GuildTaskType.ReachGuildChestLevel3 ||
            type == GuildTaskType.ReachGuildChestLevel4 ||
            type == GuildTaskType.ReachGuildChestLevel5 ||
            type == GuildTaskType.Badges ||
            type == GuildTaskType.PvP3StarFights)
        {
            textToBe    = "Button_Fight";
        }
        else if (type == GuildTaskType.DonateRuneDust ||
                 type == GuildTaskType.DonateElixir ||
                 type == GuildTaskType.DonateGold)
        {
            textToBe    = "UI_ButtonDonate";
        }
        else if (type == GuildTaskType.UseRuneDustToEnhance ||
                 type == GuildTaskType.OpenTimeChest)
        {
            textToBe    = "Button_ShowMe";
        }

        return LocalizationKit.Loc._(textToBe);
    }

    public void ShowCallToArms()
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null || m_guildData == null)
        {
            return;
        }
        // Passes the guild level, so the call-to-arms pop-up can show values for that level.
        game.CommandsManager.QueueCommandLine(string.Format("g_appendPopUp callToArms {0}", m_guildData.Level));
    }
}
