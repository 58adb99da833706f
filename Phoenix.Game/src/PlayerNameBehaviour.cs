/*
 * Fills the battle screen's name, guild and rank-icon fields for the local player and the opponent
 * from the current game instance. The fields are filled once on start and again each time the game
 * raises its battle warm-up event. The handler is subscribed in Start and removed in OnDestroy.
 * Rank icons are prefabs loaded by coroutine under the rank-icon parents, and the two parents are
 * swapped while the replay manager reports that the player is defending.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class PlayerNameBehaviour : MonoBehaviour
{
    [SerializeField]
    public Text m_playerName;
    [SerializeField]
    public Text m_enemyName;

    [SerializeField]
    public Text m_playerGuildName;
    [SerializeField]
    public Text m_enemyGuildName;

    [SerializeField]
    private Transform m_playerRankIconParent;
    [SerializeField]
    private Transform m_enemyRankIconParent;

    private void Start()
    {
        // Without a running game nothing is filled and no warm-up handler is subscribed.
        if (PhoenixGameFramworkBehavior.Instance == null || PhoenixGameFramworkBehavior.Instance.GameInstance == null)
            return;

        // Both name labels are required and their absence disables the component; guild and rank
        // fields are optional and are checked before each use.
        if (m_playerName == null || m_enemyName == null)
        {
            PhoenixLog.LogError("There is no text field for player name!");
            enabled = false;
            return;
        }

        UpdatePlayersNames();

        PhoenixGameFramworkBehavior.Instance.GameInstance.BattleWarmUpStart += OnWarmUpStart;
    }

    private void OnDestroy()
    {
        if (PhoenixGameFramworkBehavior.Instance == null || PhoenixGameFramworkBehavior.Instance.GameInstance == null)
            return;
        PhoenixGameFramworkBehavior.Instance.GameInstance.BattleWarmUpStart -= OnWarmUpStart;
    }

    void OnWarmUpStart()
    {
        UpdatePlayersNames();
    }

    void UpdatePlayersNames()
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;

        // Both players must exist; otherwise every field keeps its current content.
        if (game == null || game.Player == null || game.EnemyPlayer == null)
            return;

        if (m_playerName != null)
            m_playerName.text = game.Player.GetNameForUI();

        if (m_playerGuildName != null)
        {
            // A missing guild record leaves the label empty rather than keeping the old text.
            GuildData data = game.GuildManager.GetGuildDataFromPlayer(game.Player.GuildID);
            m_playerGuildName.text = data != null ? data.Name : "";
        }

        if (m_enemyName != null)
        {
            // On a solo map the opponent has no name of its own, so the localized title of the
            // current solo mission is shown. If that mission record is not found, the label keeps
            // its previous text.
            if (!game.EnemyPlayer.IsSoloMap)
            {
                m_enemyName.text = game.EnemyPlayer.Name;
            }
            else
            {
                SoloMapData soloMapData = PhoenixGame.SoloMapsManager.FindDataByID(game.CurrentSoloMission);
                if (soloMapData != null)
                    m_enemyName.text = LocalizationKit.Loc._(soloMapData.Name);
            }
        }

        if (m_enemyGuildName != null)
        {
            GuildData data = game.GuildManager.GetGuildDataFromPlayer(game.EnemyPlayer.GuildID);
            m_enemyGuildName.text = data != null ? data.Name : "";
        }

        if (m_playerRankIconParent != null)
        {
            PvPProgressData progress = null;
            // Without a PvP mode, the star count used to look up the progress entry is 0.
            int currentStar = game.Player.PvPManager.HasPvPMode() ? game.Player.PvPManager.PvPStarCount : 0;
            UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out progress, currentStar);

            // Only the first child is destroyed, which clears the icon left in this parent before
            // another is loaded.
            if (m_playerRankIconParent.childCount > 0)
                Destroy(m_playerRankIconParent.GetChild(0).gameObject);

            // While defending, the player's icon goes into the enemy parent, and the enemy block
            // below does the reverse.
            if (progress != null)
                StartCoroutine(SetupIconCoroutine(progress.BigIconPath, game.ReplaysManager.IsDefending ? m_enemyRankIconParent : m_playerRankIconParent));                
        }

        if (m_enemyRankIconParent != null)
        {
            PvPProgressData progress = null;
            int currentStar = game.EnemyPlayer.PvPManager.HasPvPMode() ? game.EnemyPlayer.PvPManager.PvPStarCount : 0;
            UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out progress, currentStar);

            if (m_enemyRankIconParent.childCount > 0)
                Destroy(m_enemyRankIconParent.GetChild(0).gameObject);

            if (progress != null)
                StartCoroutine(SetupIconCoroutine(progress.BigIconPath, game.ReplaysManager.IsDefending ? m_playerRankIconParent : m_enemyRankIconParent));                
        }
    }

    /// <summary>
    /// Waits for the framework's prefab loader to create the icon prefab under the given container.
    /// </summary>
    IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
    {
        var gameFramework = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult asyncLoadResult = new AsyncPrefabLoadResult();
        yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(assetPath, iconContainer, asyncLoadResult));
    }

}
