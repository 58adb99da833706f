/*
 * Fills the guild chest panel: guild fame against the chest's fame tiers, each tier's reward, a
 * tiered progress slider and a countdown to the chest's end. When enabled it subscribes to
 * guild-data and chest-state events and runs the guild-data handler at once. That handler shows or
 * hides the panel through the parent pop-up. It then either queues a chest-state request or draws
 * from the cached chest state. SetupValues needs both chest data and m_guildData, and ends by
 * starting the UpdateTimer coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

public class UIGuildChestPanelBehaviour : MonoBehaviour
{
    [SerializeField]
    GuildBannerComponent m_banner;

    [SerializeField]
    Text m_timer;

    [SerializeField]
    Text m_guildFame;

    [SerializeField]
    Text[] m_guildFameLevels;

    [SerializeField]
    UIGuildReward[] m_guildRewardLevels;

    [SerializeField]
    Slider m_guildFameProgress;

    [SerializeField]
    GameObject m_chestPanel;

    /// <summary>
    /// Holds the slider position for reaching each fame tier, with index i matching
    /// GuildFameLevels[i]. The slider runs linearly between these points, so tiers keep fixed
    /// visual spacing whatever their fame values.
    /// </summary>
    float[] m_sliderTargets     = new float[] { 0.1f, 0.3f, 0.5f, 0.8f, 1f };

    GuildData       m_guildData         = null;
    /// <summary>
    /// Holds the Time.time after which another chest-state request may be queued.
    /// </summary>
    float           m_chestFetchTime    = 0f;
    /// <summary>
    /// Set when the countdown expires and the refresh commands are queued, so expiry queues them
    /// only once.
    /// </summary>
    bool            m_refreshed         = false;
    UIGuildMultiPanelPopUpBehaviour m_parentPanel = null;

    public void Initialize(UIGuildMultiPanelPopUpBehaviour parent)
    {
        m_parentPanel = parent;
        // Keeps the chest panel hidden until guild data arrives and OnGuildDataRecived shows it.
        m_chestPanel.SetActive(false);
    }

    void OnEnable()
    {
        var game    = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        game.GuildDataRecived += OnGuildDataRecived;
        game.GuildChestStateReceived += OnChestStateRecived;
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

        game.GuildDataRecived                   -= OnGuildDataRecived;
        game.GuildChestStateReceived            -= OnChestStateRecived;
    }

    void OnChestStateRecived(GuildChestData chestData)
    {
        if (chestData == null)
        {
            return;
        }

        SetupValues(chestData);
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
            if (m_banner != null)
            {
                m_banner.SetProperties(m_guildData.Banner);
            }

            if (m_parentPanel != null)
            {
                m_parentPanel.DisableLoading();
                m_chestPanel.SetActive(true);
            }

            // Asks the server when no chest state is cached or the 20 s window has passed, and the
            // reply comes back through OnChestStateRecived; otherwise it draws the cached state
            // now.
            if (game.GuildManager.CurrentChestData == null || m_chestFetchTime < Time.time)
            {
                m_chestFetchTime    = Time.time + 20.0f;
                game.CommandsManager.QueueCommandLine("g_guildGetChestState");
            }
            else
            {
                SetupValues(game.GuildManager.CurrentChestData);
            }
        }
        else
        {
            // With no guild data, it requests the data and shows the parent's loading view; the
            // reply re-enters this handler through GuildDataRecived.
            game.CommandsManager.QueueCommandLine("g_getGuildData");

            if (m_parentPanel != null)
            {
                m_parentPanel.SetupLoading();
                m_chestPanel.SetActive(false);
            }
        }
    }

    void SetupValues(GuildChestData chestData)
    {
        if (chestData == null || m_guildData == null)
        {
            return;
        }

        // The last fame level is the top target; example: levels {100,300,600,1000,1500} with fame
        // 450 show "450 / 1500".
        int currentMaxFameTarget    = chestData.GuildFameLevels[chestData.GuildFameLevels.Length - 1];

        if (m_guildFame != null)
        {
            m_guildFame.text     = string.Format("{0} / {1}", m_guildData.Fame, currentMaxFameTarget);
        }

        // Requires GuildFameLevels to have at least as many entries as there are level labels and
        // reward slots.
        for (int i = 0; i < m_guildFameLevels.Length; ++i)
        {
            m_guildFameLevels[i].text  = chestData.GuildFameLevels[i].ToString();
        }

        for (int i = 0; i < m_guildRewardLevels.Length; ++i)
        {
            // Reward tiers are numbered from 1, so slot i shows tier i + 1 for the guild's level.
            GuildChestRewardsData data = GuildChestRewardsData.GetReward(m_guildData.Level, i + 1);
            if (data != null)
            {
                // A tier counts as unlocked once guild fame reaches that tier's fame level.
                m_guildRewardLevels[i].Setup(data, m_guildData.Fame >= chestData.GuildFameLevels[i]);
            }
        }

        UpdateSlider((int) m_guildData.Fame, chestData.GuildFameLevels);

        // Each call starts another countdown coroutine for the given end time.
        StartCoroutine(UpdateTimer(chestData.EndTimestamp));
    }

    /// <summary>
    /// Finds the first tier that fame has not reached, or else the last tier, and maps fame
    /// linearly between the previous and that tier onto the matching slider targets. Example: fame
    /// 450 with levels {100,300,600,1000,1500} picks i=2, so progress is (450-300)/(600-300)=0.5
    /// and the slider is 0.3+0.5*0.2=0.4. Fame above 1500 clamps to 1.
    /// </summary>
    void UpdateSlider(int currentFame, int[] fameLevels)
    {
        float maxValue      = 0f;
        float minValue      = 0f;

        float maxTarget     = 0f;
        float minTarget     = 0f;

        for (int i = 0; i < fameLevels.Length; ++i)
        {
            if (currentFame < fameLevels[i] || i == fameLevels.Length - 1)
            {
                maxTarget   = m_sliderTargets[i];
                minTarget   = i > 0 ? m_sliderTargets[i - 1] : 0f;

                minValue    = i > 0 ? fameLevels[i - 1] : 0f;
                maxValue    = fameLevels[i];

                break;
            }
        }

        if (m_guildFameProgress != null)
        {
            float progress  = (currentFame - minValue)/(maxValue - minValue);

            m_guildFameProgress.normalizedValue     = Mathf.Clamp(minTarget + progress * (maxTarget - minTarget), 0f, 1f);
        }
    }

    /// <summary>
    /// Waits one frame, then rewrites the countdown every frame until the end time. Once time runs
    /// out it shows "-" and, the first time only, queues requests for fresh guild data and chest
    /// state.
    /// </summary>
    IEnumerator UpdateTimer(long targetTime)
    {
        yield return null;

        PhoenixGame game     = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
        {
            yield break;
        }

        while (true)
        {
            long timeLeft   = targetTime - RealTime.UnixTimestamp;
            m_timer.text    = UIBehaviour.GetTimeString(timeLeft);

            if (timeLeft < 0L)
            {
                m_timer.text    = "-";

                if (!m_refreshed)
                {
                    m_refreshed = true;
                    game.CommandsManager.QueueCommandLine("g_getGuildData");
                    game.CommandsManager.QueueCommandLine("g_guildGetChestState");
                }
                yield break;
            }

            yield return null;
        }
    }
}
