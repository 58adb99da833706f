/*
 * Shows the attacker's and defender's league points during a battle as text and sliders, and
 * counts each number toward its latest value over about one second. Awake caches the game and
 * checks whether a PvP league battle is under way. If so, it lowers three buttons, and it shows or
 * hides the point panels to match; it also sets the slider ranges. OnEnable and OnDisable attach
 * UpdateLeaguePoints to BattleLeaguePointsUpdated; that handler only stores new targets, and
 * Update walks the shown numbers toward them. If Awake found no game or player, m_game stays null
 * and both UpdateLeaguePoints and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBattleLeaguePointsBehaviour : MonoBehaviour
{
	[SerializeField]
	private Text m_attackerLeaguePoints;

	[SerializeField]
	private Slider m_attackerLeaguePointsSlider;

	[SerializeField]
	private Text m_defenderLeaguePoints;

	[SerializeField]
	private Slider m_defenderLeaguePointsSlider;

	[SerializeField]
	private float m_buttonsHeightOffset = 85f;

	[SerializeField]
	private Transform m_retreatButton;

	[SerializeField]
	private Transform m_recordingButton;

	[SerializeField]
	private Transform m_fullscreenButton;

	[SerializeField]
	private GameObject m_attackeLeaguePointsObject;

	[SerializeField]
	private GameObject m_defenderLeaguePointsObject;

	/// <summary>
	/// Value the attacker count last settled on; it stays fixed while a count runs and is the start
	/// point of the interpolation.
	/// </summary>
	private int currentAttackerLeaguePoints;

	private int targetAttackerLeaguePoints;

	/// <summary>
	/// Seconds since the attacker count began, used directly as the interpolation factor and reset
	/// to 0 once the target is reached.
	/// </summary>
	private float attackerPointsTimer;

	private int currentDefenderLeaguePoints;

	private int targetDefenderLeaguePoints;

	private float defenderPointsTimer;

	private Phoenix.PhoenixGame m_game;

	private void Awake()
	{
		Phoenix.PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (gameInstance == null || gameInstance.Player == null)
		{
			return;
		}
		m_game = gameInstance;

		Transform t;
		// All three must hold: the battle is PvP, leagues are unlocked for the player, and a
		// league is running; otherwise the buttons keep their place and both panels are hidden.
		bool inPvpLeague = gameInstance.BattleManager.InPvp && gameInstance.Player.PvPManager.AreLeaguesUnlocked() && gameInstance.LeagueManager.IsLeagueInProgress();
		if (inPvpLeague)
		{
			if (m_retreatButton != null)
			{
				t = m_retreatButton.transform;
				t.position += Vector3.down * m_buttonsHeightOffset;
			}

			if (m_recordingButton != null)
			{
				t = m_recordingButton.transform;
				t.position += Vector3.down * m_buttonsHeightOffset;
			}

			if (m_fullscreenButton != null)
			{
				t = m_fullscreenButton.transform;
				t.position += Vector3.down * m_buttonsHeightOffset;
			}
		}

		if (m_attackeLeaguePointsObject != null)
		{
			m_attackeLeaguePointsObject.SetActive(inPvpLeague);
		}

		if (m_defenderLeaguePointsObject != null)
		{
			m_defenderLeaguePointsObject.SetActive(inPvpLeague);
		}

		if (m_attackerLeaguePointsSlider != null)
		{
			m_attackerLeaguePointsSlider.minValue = 0f;
			m_attackerLeaguePointsSlider.maxValue = (float)gameInstance.BattleManager.MaxAttackerLeaguePointsToWin;
		}

		if (m_defenderLeaguePointsSlider != null)
		{
			m_defenderLeaguePointsSlider.minValue = 0f;
			m_defenderLeaguePointsSlider.maxValue = (float)gameInstance.BattleManager.MaxAttackerLeaguePointsTolLoose;
		}

		// Seeds the targets at once so the counters start moving without waiting for the first
		// update event.
		UpdateLeaguePoints();
	}

	private void OnEnable()
	{
		Phoenix.PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (gameInstance == null)
		{
			return;
		}
		gameInstance.BattleLeaguePointsUpdated += UpdateLeaguePoints;
	}

	private void OnDisable()
	{
		Phoenix.PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (gameInstance == null)
		{
			return;
		}
		gameInstance.BattleLeaguePointsUpdated -= UpdateLeaguePoints;
	}

	private void UpdateLeaguePoints()
	{
		if (m_game == null)
		{
			return;
		}
		targetAttackerLeaguePoints = m_game.BattleManager.AttackerLeaguePoints;
		targetDefenderLeaguePoints = m_game.BattleManager.DefenderLeaguePoints;
	}

	private void Update()
	{
		if (m_game == null)
		{
			return;
		}

		//Attacker Leage Points
		if (currentAttackerLeaguePoints != targetAttackerLeaguePoints)
		{
			attackerPointsTimer += Time.deltaTime;

			// Mathf.Lerp clamps the factor to 0..1, so the shown value reaches the target after
			// about one second whatever the gap; e.g. from 0 to 30 at 0.5 s gives 15, and the int
			// cast truncates.
			int calculatedAttackerPoints = (int)Mathf.Lerp((float)currentAttackerLeaguePoints, (float)targetAttackerLeaguePoints, attackerPointsTimer);
			if (m_attackerLeaguePoints != null)
			{
				m_attackerLeaguePoints.text = calculatedAttackerPoints.ToString();
			}

			if (m_attackerLeaguePointsSlider != null)
			{
				m_attackerLeaguePointsSlider.value = (float)calculatedAttackerPoints;
			}

			// Only when the truncated value equals the target are the start point moved and the
			// timer cleared; a new target arriving before then keeps the old start point and the
			// running timer.
			if (calculatedAttackerPoints == targetAttackerLeaguePoints)
			{
				currentAttackerLeaguePoints = targetAttackerLeaguePoints;
				attackerPointsTimer = 0f;
			}
		}

		//Defender League Points
		if (currentDefenderLeaguePoints != targetDefenderLeaguePoints)
		{
			defenderPointsTimer += Time.deltaTime;

			int calculatedDefenderPoints = (int)Mathf.Lerp((float)currentDefenderLeaguePoints, (float)targetDefenderLeaguePoints, defenderPointsTimer);
			if (m_defenderLeaguePoints != null)
			{
				m_defenderLeaguePoints.text = calculatedDefenderPoints.ToString();
			}

			if (m_defenderLeaguePointsSlider != null)
			{
				m_defenderLeaguePointsSlider.value = (float)calculatedDefenderPoints;
			}

			if (calculatedDefenderPoints == targetDefenderLeaguePoints)
			{
				currentDefenderLeaguePoints = targetDefenderLeaguePoints;
				defenderPointsTimer = 0f;
			}
		}
	}
}
