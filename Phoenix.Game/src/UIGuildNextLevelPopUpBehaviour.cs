/*
 * Compares what a guild gets at its current level with the next level: member cap, call-to-arms
 * maximum and chest level. The current level arrives as the first init parameter. SetupValues
 * fills the texts from the guild manager's cached properties. When a level is not cached, it
 * queues a g_getGuildProperties request and stops, then runs again on GuildProperitesRecived.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIGuildNextLevelPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField] private Text m_titleLevel;
    [SerializeField] private Text m_levelUnlock;

    [SerializeField] private Text m_currentSize;
    [SerializeField] private Text m_currentCTA;
    [SerializeField] private Text m_currentChest;

    [SerializeField] private Text m_nextSize;
    [SerializeField] private Text m_nextCTA;
    [SerializeField] private Text m_nextChest;


    /// <summary>
    /// -1 means no level has been parsed yet, and SetupValues does nothing while it holds.
    /// </summary>
    private int m_currentLevel = -1;


    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
        {
            return false;
        }

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);


        if(popUpInitParams.Length ==0 || !int.TryParse(popUpInitParams[0], out m_currentLevel))
        {
            return false;
        }


        SetupValues();

        return true;
    }

    private void OnEnable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.GuildProperitesRecived += OnGuildPropertiesRecived;


        // Unity can call OnEnable before Initialize has set the level; the -1 check in SetupValues
        // then makes this call do nothing.
        SetupValues();
    }

    private void OnDisable()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        game.GuildProperitesRecived -= OnGuildPropertiesRecived;
    }

    private void OnGuildPropertiesRecived()
    {
        SetupValues();
    }


    /// <summary>
    /// Fills the texts in two steps. If level N is not cached, it requests N and returns. On the
    /// next properties event it fills the current column, and if N+1 is missing it requests that
    /// level and returns again. So a full display can take two rounds of requests.
    /// </summary>
    private void SetupValues()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
            return;

        if (m_currentLevel == -1)
        {
            return;
        }

        if(m_titleLevel != null)
        {
            m_titleLevel.text = string.Format(Loc._("Label_GuildIsOnLevel"), m_currentLevel);
        }
        if(m_levelUnlock != null)
        {
            m_levelUnlock.text = string.Format(Loc._("Label_GuildUnlockOnLevel", m_currentLevel+1));
        }


        GuildProperties currentProperites = game.GuildManager.GetGuildProperties(m_currentLevel);
        if (currentProperites == null)
        {
            game.CommandsManager.QueueCommandLine("g_getGuildProperties " + m_currentLevel, null);
            return;
        }

        if(m_currentSize != null)
        {
            m_currentSize.text = currentProperites.MaxMembers.ToString();
        }
        if (m_currentCTA != null)
        {
            // CallToArmsMaxOwned is indexed by level minus one: at level 3 the current value reads
            // index 2, and the next-level value below reads index 3.
            m_currentCTA.text = PhoenixGame.CurrentGameData.CallToArmsMaxOwned[m_currentLevel - 1].ToString();
        }
        if (m_currentChest != null)
        {
            m_currentChest.text = currentProperites.ChestLevel.ToString();
        }


        GuildProperties nextProperites = game.GuildManager.GetGuildProperties(m_currentLevel + 1);
        if (nextProperites == null)
        {
            game.CommandsManager.QueueCommandLine("g_getGuildProperties " + (m_currentLevel+1), null);
            return;
        }

        if (m_nextSize != null)
        {
            m_nextSize.text = nextProperites.MaxMembers.ToString();
        }
        if (m_nextCTA != null)
        {
            m_nextCTA.text = PhoenixGame.CurrentGameData.CallToArmsMaxOwned[m_currentLevel].ToString();
        }
        if (m_nextChest != null)
        {
            m_nextChest.text = nextProperites.ChestLevel.ToString();
        }
    }
}
