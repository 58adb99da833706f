/*
 * Keeps the battle HUD's winning or losing caption, the two percentage labels and the star
 * animator in step with the score. OnEnable hides the caption and subscribes OnBattleScoreChanged
 * to BattleScoreChanged. Start primes the animator with the current total score and records
 * whether this is a replay watched from the defending side. That flag decides which side counts as
 * the local player, which source feeds each percentage label, and the sign sent to the animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBattleProgressBehaviour : MonoBehaviour
{
	[SerializeField]
	private Text m_winLooseText;
	[SerializeField]
	private Animator m_starAnimator;
	[SerializeField]
	private Text m_attackerPercentage;
	[SerializeField]
	private Text m_defenderPercentage;
	[SerializeField]
	private AudioClip m_starLost;
	[SerializeField]
	private AudioClip m_starEarned;
	

	/// <summary>
	/// Total score at the last caption update; it starts at 0, so the caption first appears only
	/// once the total differs from 0.
	/// </summary>
	private int m_previousScore;
	private bool m_defenderReplay;

	private void Start()
	{
		Phoenix.PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null)
		{
			return;
		}

		if (m_starAnimator == null)
		{
			m_starAnimator = GetComponent<Animator>();
		}

		UpdateAnimator(phoenixGame.BattleManager.TotalScore);
		m_defenderReplay = (phoenixGame.GlobalGameState == Phoenix.PhoenixGame.GameState.ReplayMode && phoenixGame.ReplaysManager.IsDefending);
	}


	private void OnEnable()
	{
		Phoenix.PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null)
		{
			return;
		}

		m_winLooseText.gameObject.SetActive(false);

		phoenixGame.BattleScoreChanged += OnBattleScoreChanged;
	}

	private void OnDisable()
	{
		Phoenix.PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null)
		{
			return;
		}

		phoenixGame.BattleScoreChanged -= OnBattleScoreChanged;
	}

	private void OnBattleScoreChanged(int attackerScore, int defenderScore)
	{
		Phoenix.PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null || phoenixGame.BattleManager == null || m_winLooseText == null)
		{
			return;
		}

		// The caption and animator change only when the total score moves; the percentage labels
		// below are refreshed on every event.
		if (phoenixGame.BattleManager.TotalScore != m_previousScore)
		{
			int opponentScore = m_defenderReplay ? phoenixGame.BattleManager.TotalAttackerScore : phoenixGame.BattleManager.TotalDefenderScore;
			int localPlayerScore = m_defenderReplay ? phoenixGame.BattleManager.TotalDefenderScore : phoenixGame.BattleManager.TotalAttackerScore;
			// Equal scores fall through to the losing caption.
			if (localPlayerScore > opponentScore)
			{
				m_winLooseText.text = LocalizationKit.Loc._("Battle_Winning");
			}
			else
			{
				m_winLooseText.text = LocalizationKit.Loc._("Battle_Loosing");
			}
			m_winLooseText.gameObject.SetActive(true);
			m_previousScore = phoenixGame.BattleManager.TotalScore;
			UpdateAnimator(phoenixGame.BattleManager.TotalScore);
		}

		// Outside a defender replay the attacker label gets CalculateScore(true) and the defender
		// label CalculateScore(false); in a defender replay the two are swapped.
		UpdateBattleStatus(phoenixGame.BattleManager.CalculateScore(!m_defenderReplay), phoenixGame.BattleManager.CalculateScore(m_defenderReplay));
	}

	private void UpdateBattleStatus(int currentAttackerScore, int currentDefenderScore)
	{
		Phoenix.PhoenixGame phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;

		if (m_winLooseText == null || phoenixGame == null)
		{
			return;
		}

		if (m_attackerPercentage != null)
		{
			m_attackerPercentage.text = currentAttackerScore.ToString() + "%";
		}
		if (m_defenderPercentage != null)
		{
			m_defenderPercentage.text = currentDefenderScore.ToString() + "%";
		}
	}

	private void UpdateAnimator( int value)
	{
		if (m_starAnimator == null)
		{
			return;
		}

		// The status is negated in a defender replay, e.g. a total score of 2 is sent as -2.
		m_starAnimator.SetInteger("StarStatus", value * (m_defenderReplay ? -1 : 1));
	}

	public void PlayStarLost()
	{
		PlaySound(m_starLost);
	}

	public void PlayStarEarned()
	{
		PlaySound(m_starEarned);
	}

	/// <summary>
	/// Does nothing when the clip is unassigned; otherwise plays it at volume 1 through the shared
	/// UIBehaviour instance.
	/// </summary>
	private void PlaySound(AudioClip clip)
	{
		if (clip != null)
		{
			UIBehaviour.Instance.PlaySound(clip, 1f);
		}
	}
	
}
