/*
 * Shows one entry of the battle log: opponent, loot, league points, star difference, result, and
 * how long ago the battle ended. It also offers replay and revenge actions. Initialize caches the
 * log entry and the game, and PlayReplay and Revenge read both later, so Initialize must run
 * first. Revenge chooses between a protection-loss popup, a solo-map tutorial, an immediate battle
 * and a preparation popup. Entries with battle id 0 take the solo-map path, which sets a saved
 * flag that RevengedMap reads when deciding whether to show the revenge button.
 */
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using Phoenix.NetProtocol;

public class UIInboxLogItemBehaviour : MonoBehaviour
{
	[SerializeField]
	private Text m_nameLabel;
	[SerializeField]
	private Text m_elixirLooted;
	[SerializeField]
	private Text m_goldLooted;
	[SerializeField]
	private Text m_leaguePoints;
	[SerializeField]
	private GameObject[] m_stars;
	/// <summary>
	/// Must be at least as long as m_stars, because both arrays are indexed with the same loop
	/// counter.
	/// </summary>
	[SerializeField]
	private GameObject[] m_negativeStars;
	[SerializeField]
	private GameObject m_victoryLabel;
	[SerializeField]
	private UnityEngine.Color m_victoryColor = Color.white;
	[SerializeField]
	private GameObject m_lostLabel;
	[SerializeField]
	private UnityEngine.Color m_lostColor = Color.red;
	[SerializeField]
	private Text m_timeLabel;
	[SerializeField]
	private Image m_shield;
	[SerializeField]
	private GameObject m_revengeButton;
	[SerializeField]
	private GameObject m_replayButton;
	[SerializeField]
	private GameObject m_newMarker;

	private CBattleLog m_logItem;
	private bool m_attackReplay;
	private PhoenixGame m_game;

	public void Initialize(CBattleLog logItem, bool isAttackLog = false)
	{
		m_game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (m_game == null)
			return;

		m_nameLabel.text = logItem.OpponentName;
		m_logItem = logItem;

		// When neither side scored, the loot labels show "0" instead of the logged amounts.
		if (logItem.OpponentScore == 0 && logItem.PlayerScore == 0)
		{
			m_goldLooted.text = "0";
			m_elixirLooted.text = "0";
		}
		else
		{
			m_goldLooted.text = logItem.PlayerGold.ToString();
			m_elixirLooted.text = logItem.PlayerElixir.ToString();
		}

		m_leaguePoints.text = logItem.LeaguePoints.ToString();
		// The league points row is shown only when leagues are unlocked, the battle has a real id,
		// and the points are non-zero.
		m_leaguePoints.transform.parent.gameObject.SetActive(
			m_game.Player.PvPManager.AreLeaguesUnlocked() &&
			logItem.BattleId > 0 &&
			logItem.LeaguePoints != 0);


		for (int i = 0; i < m_stars.Length; ++i)
		{
			// Stars show the score difference from the winner's side. For example, if the player
			// won 3 to 1, the first two positive stars are lit; if the player lost 0 to 2, the
			// first two negative stars are lit.
			m_stars[i].SetActive(logItem.PlayerWon && i < logItem.PlayerScore - logItem.OpponentScore);
			m_negativeStars[i].SetActive(!logItem.PlayerWon && i < logItem.OpponentScore - logItem.PlayerScore);
		}

		m_victoryLabel.SetActive(logItem.PlayerWon);
		m_lostLabel.SetActive(!logItem.PlayerWon);
		m_shield.color = logItem.PlayerWon ? m_victoryColor : m_lostColor;

		m_timeLabel.text = string.Format(LocalizationKit.Loc._("Label_TimeAgo"), GetTimeString(logItem.EndTime));

		// For defense logs, the button appears when a real battle has not been revenged yet, or
		// when the battle id is 0 and the saved flag checked by RevengedMap has not been set.
		m_revengeButton.SetActive(!isAttackLog && ((!logItem.Revenged && logItem.BattleId > 0) || !RevengedMap(logItem.BattleId)));
		m_attackReplay = isAttackLog;

		if (m_replayButton != null)
		{
			m_replayButton.SetActive(
				PhoenixGame.CurrentGameData.IsReplayCompatible(logItem.ReplayVersion) == true &&
				logItem.BattleId != 0);
		}

		// The new marker is only ever hidden here, for attack logs or for replays already watched;
		// otherwise it keeps its prefab state.
		if (isAttackLog || GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ReplaysManager.WasReplayWatched(logItem.BattleId))
			m_newMarker.SetActive(false);
	}

	private string GetTimeString(long timestamp)
	{
		// A negative difference, with the end time ahead of the local clock, is clamped so that it
		// shows as zero time ago.
		long diff = RealTime.UnixTimestamp - timestamp;
		return UIBehaviour.GetTimeString(diff < 0 ? 0 : diff);
	}

	public void PlayReplay()
	{
		m_game.CommandsManager.QueueCommandLine("g_clearSelection");
		m_game.CommandsManager.QueueCommandLine("g_switchMode preload");
		// The attack flag is appended as the bool's text form ("True" or "False"), and the
		// opponent name comes last.
		m_game.CommandsManager.QueueCommandLine("g_playReplay " + m_logItem.BattleId + " " + m_logItem.ReplayStorageId + " " + m_attackReplay + " " + m_logItem.OpponentName + "");
	}

	public void Revenge()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (game == null)
			return;

		// A player under protection is asked to confirm losing it before any attack starts.
		if (game.Player.HasProtection())
		{
			game.CommandsManager.QueueCommandLine(
				string.Format("g_pushPopUp " + "protectionLoss" + " " + m_logItem.BattleId));
			return;
		}

		// Handle when there is no actual logItem battleId
		if (m_logItem.BattleId == 0)
		{
			m_game.CommandsManager.QueueCommandLine("g_popPopUp");

			ShowAvailableSoloMap();

			return;
		}

		// If the army can be set up automatically, the battle starts at once and the preparation
		// popup is skipped.
		if (m_game.Player.IsArmyAutosetupPossible())
		{
			game.Player.Army.ApplyArmyAutoSetup();
			GameFrameworkBehavior<PhoenixGame>.Instance.StartBattle(m_logItem.BattleId);
			return;
		}


		game.CommandsManager.QueueCommandLine(
			string.Format("g_pushPopUp " + "preparation" + " " + "battle" + " " + m_logItem.BattleId));
	}

	private void ShowAvailableSoloMap()
	{
		// Setting this flag hides the revenge button on later entries with battle id 0, because
		// RevengedMap then returns true.
		DalviVan.GameFramework.GameBase.GameSettings.SetInt(Phoenix.SettingsKey.REPLAY_REVENGEDFAKEMAP, 1);

		// Clear the custom properties of the mission
		TutorialEngine.Instance.ClearCustomProperties();

		// Show solo map for Player
		SoloMapData missionData = PhoenixGame.SoloMapsManager.FindDataByID(PhoenixGame.CurrentGameData.LastMissionFromChapter1);

		// Walk up the mission tree while the parent mission is not finished
		while (missionData.ParentMission != 0 && m_game.Player.SoloManager.WasMissionFinished(missionData.ParentMission) == false)
		{
			// For example, suppose mission C has parent B, and B has parent A. If A is finished
			// and B is not, the walk moves from C to B and stops, so B is shown.
			missionData = PhoenixGame.SoloMapsManager.FindDataByID(missionData.ParentMission);
		}

		if (m_game.Player.SoloManager.IsAdventureEnabled() == true)
			TutorialEngine.Instance.CustomProperties.Add_Int("ChapterId", 1);

		TutorialEngine.Instance.CustomProperties.Add_Int("MissionId", missionData.ID);
		TutorialEngine.Instance.ActivateShowMe(7);
	}

	/// <summary>
	/// Returns true for any non-zero id. For id 0, it returns true only after ShowAvailableSoloMap
	/// has stored the flag.
	/// </summary>
	private bool RevengedMap(ulong id)
	{
		if (id == 0)
		{
			if (DalviVan.GameFramework.GameBase.GameSettings.GetInt(Phoenix.SettingsKey.REPLAY_REVENGEDFAKEMAP, 0) == 1)
				return true;
		}
		else
			return true;

		return false;
	}
}
