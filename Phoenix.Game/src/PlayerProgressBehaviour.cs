/*
 * Shows the player's PvP rank (a localized title and a large icon chosen from the star count) and
 * a level with percentage progress derived from total power. It redraws when the game raises its
 * power-updated event and re-localizes the title when the language changes. Start seeds the cached
 * star and power values so the first UpdatePlayerProgress always redraws, then sets m_initialized
 * so that only later level changes queue a level-up pop-up. The level comes from scanning the
 * progress table for the highest threshold already reached and the lowest one not yet reached.
 * Rank icons load in coroutines, and each one replaces the previous icon only once the new prefab
 * exists.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerProgressBehaviour : MonoBehaviour
{
    /// <summary>
    /// Last displayed level, one-based (table level + 1); it is written only when the level text
    /// field is assigned.
    /// </summary>
    public static int Level { get; set; }

    [SerializeField]
    private Text m_playerRank;
    [SerializeField]
    private Text m_level;
    [SerializeField]
    private Text m_xpProgress;
    [SerializeField]
    private Image m_progressFill;
    [SerializeField]
    private Transform m_rankIconParent;
    [SerializeField]
    private int m_fontSizeSmall = 30;
    [SerializeField]
    private int m_fontSizeNormal = 35;

    private PvPProgressData m_progressData;
    private GameObject m_rankIcon;
    private int m_lastStarCount;
    private int m_lastPower;
    private int m_lastLevel;
    private bool m_initialized = false;

    private void Start()
    {
        // Both are seeded with -1 so the first UpdatePlayerProgress call sees a change and redraws
        // both the rank and the level.
        m_lastStarCount = -1;
        m_lastPower = -1;
        UpdatePlayerProgress();
        // Set only after the first update, so the starting level is recorded in m_lastLevel
        // without queuing a level-up pop-up.
        m_initialized = true;
    }

    private void OnEnable()
    {
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if ( pGameInstance == null )
            return;

        // The subscriptions are made only if the game instance exists at enable time; OnDisable
        // removes them with new delegates, which C# matches by target and method.
        pGameInstance.PowerUpdated += new PhoenixGame.PlayerPowerUpdatedDelegate( UpdatePlayerProgress );
        pGameInstance.LanguageChanged += new PhoenixGame.LanguageChangedDelegate( OnLanguageChanged );
    }

    private void OnDisable()
    {
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if ( pGameInstance == null )
            return;

        pGameInstance.PowerUpdated -= new PhoenixGame.PlayerPowerUpdatedDelegate( UpdatePlayerProgress );
        pGameInstance.LanguageChanged -= new PhoenixGame.LanguageChangedDelegate( OnLanguageChanged );
    }

    private void OnLanguageChanged( string language )
    {
        if ( m_playerRank != null && m_progressData != null )
            m_playerRank.text = LocalizationKit.Loc._( m_progressData.TitleId );
    }

    private void UpdatePlayerProgress()
    {
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if ( pGameInstance == null || pGameInstance.Player == null || pGameInstance.Player.PvPManager == null )
            return;

        // The rank is recomputed when the star count has changed or when no rank data has been
        // loaded yet; the diff output is not used here.
        if ( m_lastStarCount != pGameInstance.Player.PvPManager.PvPStarCount || m_progressData == null )
        {
            int diff = 0;

            m_lastStarCount = pGameInstance.Player.PvPManager.PvPStarCount;

            UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor( out m_progressData, out diff, m_lastStarCount );

            if ( m_playerRank != null )
                m_playerRank.text = LocalizationKit.Loc._( m_progressData.TitleId );

            // Each star change starts a new load; when that load returns, the coroutine destroys
            // the previously stored icon.
            if ( m_rankIconParent != null )
                StartCoroutine( SetupIconCoroutine( m_progressData.BigIconPath, m_rankIconParent ) );
        }

        if ( m_lastPower != pGameInstance.Player.TotalPower )
        {
            PlayerProgressData currentProgressData;
            PlayerProgressData nextProgressData;
            float progress = 1.0f;

            m_lastPower = pGameInstance.Player.TotalPower;

            // Example: 1234 power with a multiplier of 0.5 gives an xp of 617 after flooring.
            int xp = Mathf.FloorToInt( pGameInstance.Player.TotalPower * PhoenixGame.CurrentGameData.PlayerProgressPowerMultiplier );

            currentProgressData = GetCurrentProgressLevelData( xp );
            nextProgressData = GetNextProgressLevelData( xp );

            // m_lastPower has already been updated, so if no level matches, this power value is
            // not retried until power changes.
            if ( currentProgressData == null )
                return;

            // At the top level there is no higher threshold; reusing the current entry makes the
            // IDs equal, which leaves progress at 1.0 and shows 100%.
            if ( nextProgressData == null )
                nextProgressData = currentProgressData;

            // play notification that I leveled up.
            if ( m_initialized == true && currentProgressData.Level != m_lastLevel && string.IsNullOrEmpty( pGameInstance.Player.SoloMode.TutorialSequence ) )
                 pGameInstance.CommandsManager.QueueCommandLine( "g_pushPopUp levelUp " + ( currentProgressData.Level + 1 ).ToString() );

            // The level-up pop-up above fires only after Start and outside a solo tutorial
            // sequence, and it receives the one-based level. Storing the level here lets the next
            // update compare against it.
            m_lastLevel = currentProgressData.Level;

            if ( m_level != null )
            {
                m_level.text = ( currentProgressData.Level + 1 ).ToString();
                PlayerProgressBehaviour.Level = currentProgressData.Level + 1;

                // Table levels below 100 (shown as up to 100) use the normal font; higher levels
                // use the smaller size.
                if ( currentProgressData.Level < 100 )
                    m_level.fontSize = m_fontSizeNormal;
                else
                    m_level.fontSize = m_fontSizeSmall;
            }

            // Progress is the fraction of the way between thresholds: xp 150 with a current
            // threshold of 100 and a next of 200 gives 50/100 = 0.5, shown as "50%" and a
            // half-filled bar.
            if ( currentProgressData.ID != nextProgressData.ID )
                progress = ( ( float ) xp - ( float ) currentProgressData.XpRequired ) / ( ( float ) nextProgressData.XpRequired - ( float ) currentProgressData.XpRequired );

            if ( m_xpProgress != null )
                m_xpProgress.text = Mathf.FloorToInt( progress * 100.0f ).ToString() + "%";

            if ( m_progressFill != null )
                m_progressFill.fillAmount = progress;
        }
    }

    /// <summary>
    /// Returns the entry with the highest XpRequired not above xp, skipping null entries and ID 0;
    /// on a tie the first entry found is kept. Starting from -1 lets a zero threshold match. With
    /// thresholds 0, 100 and 250 and an xp of 180, it picks the 100 entry; it returns null when no
    /// entry qualifies.
    /// </summary>
    private PlayerProgressData GetCurrentProgressLevelData( int xp )
    {
        int specificLevel = 0;
        int xpRequired = -1;

        for ( int i = 0; i < PhoenixGame.PlayerProgressDataManager.ItemsCount; i++ )
        {
            PlayerProgressData playerProgressData = PhoenixGame.PlayerProgressDataManager.GetDataByIndex( i );

            if ( playerProgressData == null || playerProgressData.ID == 0 )
                continue;

            if ( playerProgressData.XpRequired <= xp && playerProgressData.XpRequired > xpRequired )
            {
                xpRequired = playerProgressData.XpRequired;
                specificLevel = playerProgressData.ID;
            }
        }

        if ( specificLevel == 0 )
            return null;

        return PhoenixGame.PlayerProgressDataManager.FindDataByID( specificLevel );
    }

    /// <summary>
    /// Mirrors the search above, taking the lowest XpRequired strictly above xp. For the same
    /// thresholds and an xp of 180 it picks 250, and it returns null once xp reaches the top
    /// threshold.
    /// </summary>
    private PlayerProgressData GetNextProgressLevelData( int xp )
    {
        int specificLevel = 0;
        int nextXp = int.MaxValue;

        for ( int i = 0; i < PhoenixGame.PlayerProgressDataManager.ItemsCount; i++ )
        {
            PlayerProgressData playerProgressData = PhoenixGame.PlayerProgressDataManager.GetDataByIndex( i );

            if ( playerProgressData == null || playerProgressData.ID == 0 )
                continue;

            if ( playerProgressData.XpRequired > xp && playerProgressData.XpRequired < nextXp )
            {
                nextXp = playerProgressData.XpRequired;
                specificLevel = playerProgressData.ID;
            }
        }

        if ( specificLevel == 0 )
            return null;

        return PhoenixGame.PlayerProgressDataManager.FindDataByID( specificLevel );
    }

    /// <summary>Returns a new coroutine to set up the rank icon.</summary>
    /// <para>Use StartCoroutine when calling this function.</para>
    private IEnumerator SetupIconCoroutine( DalviVan.AssetPath assetPath, Transform iconContainer )
    {
        PhoenixGameFramworkBehavior gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

		AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();

        // Waits for the framework's prefab coroutine to finish filling result before touching the
        // icon.
        yield return StartCoroutine( gameFramework.CreatePrefabCoroutine( assetPath, iconContainer, result ) );

		// The old icon is kept until the new one exists, so the slot is not left empty while the
		// load runs.
		if(m_rankIcon != null)
		{
			GameObject.Destroy(m_rankIcon);
		}

		m_rankIcon = result.asset;
    }
}
