/*
 * Drives the replay controls (play and pause, speed steps and the return button) by switching
 * button objects and setting Time.timeScale. OnEnable hooks four game events. Once the map prefabs
 * load, a coroutine waits a few frames and queues the warm-up finish command, and BattleStart then
 * reveals the controls. PlayReplay toggles pause and SpeedUp cycles the stored speed. Replay end
 * or retreat puts the controls into their final state.
 */
using Phoenix;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIBattleReplayBehaviour : MonoBehaviour
{	
	[SerializeField]
	private GameObject m_playButton;
	[SerializeField]
	private GameObject m_pauseButton;
	[SerializeField]
	private Text m_pauseText;
	[SerializeField]
	private GameObject m_speedUpButton;
	[SerializeField]
	private Text m_currentSpeed;
	[SerializeField]
	private GameObject m_returnButton;

	/// <summary>
	/// Speed chosen with SpeedUp; it is kept while paused so that resuming restores it.
	/// </summary>
	private float m_currentTimeScale = 1f;
	private bool m_replayStarted;
	private bool m_isPaused;

	private void Start()
	{
		m_pauseButton.SetActive(false);
		m_playButton.SetActive(false);
		m_speedUpButton.SetActive(false);
		m_returnButton.SetActive(false);

		m_pauseText.gameObject.SetActive(false);
		m_pauseText.text = LocalizationKit.Loc._("UI_ReplayPlaying");
	}

	private void OnEnable()
	{
		PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null)
		{
			return;
		}

		phoenixGame.BattleStart += OnBattleStart;
		phoenixGame.ReplayEnded += OnReplayEnded;
		phoenixGame.BattleRetreated += OnBattleRetreated;
		phoenixGame.MapLoadedPrefabs += OnMapLoaded;
	}

	private void OnDisable()
	{
		PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null)
		{
			return;
		}

		phoenixGame.BattleStart -= OnBattleStart;
		phoenixGame.ReplayEnded -= OnReplayEnded;
		phoenixGame.BattleRetreated -= OnBattleRetreated;
		phoenixGame.MapLoadedPrefabs -= OnMapLoaded;
	}

	private void OnMapLoaded()
	{
		StartCoroutine(BeginReplay());
	}

	private IEnumerator BeginReplay()
	{
		// Waits one frame, then fifteen end-of-frame points, before letting the replay leave
		// warm-up.
		yield return null;
		for (int counter = 15; counter > 0; counter--)
		{
			yield return new WaitForEndOfFrame();
		}
		PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		phoenixGame.CommandsManager.QueueCommandLine("g_warmUpFinish");
	}

	private void OnBattleStart()
	{
		m_replayStarted = true;
		m_speedUpButton.SetActive(true);
		m_pauseText.gameObject.SetActive(true);
		m_playButton.SetActive(false);
		m_pauseButton.SetActive(true);
		m_returnButton.SetActive(true);
	}

	public void PlayReplay()
	{
		// Before the battle has started, a press sends the warm-up finish command instead of
		// toggling, so the replay begins unpaused.
		if (!m_replayStarted)
		{
			PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
			phoenixGame.CommandsManager.QueueCommandLine("g_warmUpFinish");
			m_speedUpButton.SetActive(true);
		}
		else
		{
			m_isPaused = !m_isPaused;
		}

		Time.timeScale = m_isPaused ? 0 : m_currentTimeScale;

		m_pauseText.gameObject.SetActive(true);
		m_pauseText.text = m_isPaused? LocalizationKit.Loc._("UI_ReplayPaused") : LocalizationKit.Loc._("UI_ReplayPlaying");
		m_playButton.SetActive(m_isPaused);
		m_pauseButton.SetActive(!m_isPaused);

		m_replayStarted = true;
	}

	public void SpeedUp()
	{
		m_currentTimeScale = GetNextTimeScale();

		if (!m_isPaused)
		{
			Time.timeScale = m_currentTimeScale;
		}
		// The label truncates the scale to a whole number.
		m_currentSpeed.text = string.Format("{0}x", (int)m_currentTimeScale);
	}

	public void OnReplayEnded()
	{
		Time.timeScale = 1f;
		m_playButton.SetActive(false);
		m_pauseButton.SetActive(false);
		m_speedUpButton.SetActive(false);
		m_pauseText.gameObject.SetActive(false);
		m_returnButton.SetActive(true);
	}
	
	private float GetNextTimeScale()
	{
		// Speeds double from 1 until they reach MaxReplaySpeed, then wrap to 1; with a maximum of
		// 4 the sequence is 1, 2, 4, 1.
		if (m_currentTimeScale >= PhoenixGame.CurrentGameData.MaxReplaySpeed)
		{
			return 1f;
		}
		return (m_currentTimeScale * 2f);
	}

	public void EndReplay()
	{
		PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		phoenixGame.CommandsManager.QueueCommandLine("g_endReplay");
		Time.timeScale = 1f;
	}

	private void OnBattleRetreated()
	{
		OnReplayEnded();
		// Runs after OnReplayEnded, so this 0 overrides the 1 it set and leaves time frozen after
		// a retreat.
		Time.timeScale = 0;
	}
}
