/*
 * Drives a slider and its Value text to show the loot for one resource index for one side of a
 * battle. OnEnable caches the components and subscribes to the game's Ticked event. Each tick
 * before the battle runs fills the slider to that side's total and writes the number. The first
 * tick with the battle running or finishing sets the maximum and unsubscribes. After that, Update
 * animates the bar toward the loot collected so far and plays the coin effect on each change.
 * Start flips m_attacker when the player is watching a replay of a battle they defended.
 */
using DalviVan;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;

public class UILootCounterBehaviour : MonoBehaviour
{
    private Slider m_slider;
    public int m_resourceIndex;

    private Text m_value;

    /// <summary>
    /// Bar speed as a fraction of maxValue per second: with maxValue 1000 the bar moves by at most
    /// 500 a second.
    /// </summary>
    private const float m_barSpeed = 0.5f;

    private float m_currentValue;

    private int m_destinyValue;

    public bool m_attacker = true;

    /// <summary>
    /// Set only by OnTick. It stays true after the handler unsubscribes, which keeps Update
    /// animating.
    /// </summary>
    private bool m_battleRunning;

	public LootBarEffect m_coinEffect;

	/// <summary>
	/// Guards against removing the Ticked handler twice, once in OnTick and again in OnDisable.
	/// </summary>
	private bool m_eventsAttached = false;

    private void Start()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        if (game.GlobalGameState == PhoenixGame.GameState.ReplayMode && game.ReplaysManager.IsDefending)
        {
            // Toggling, rather than assigning, swaps whichever side this counter was set up for.
            m_attacker = !m_attacker;
        }
    }

    private void OnEnable()
    {
        m_slider = GetComponent<Slider>();

        Transform valueTransform = transform.Find("Value");
        if (valueTransform != null)
        {
            m_value = valueTransform.GetComponent<Text>();
        }

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game != null)
        {
            game.Ticked += OnTick;
			m_eventsAttached = true;
        }
    }

    private void OnDisable()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game != null)
        {
			if (m_eventsAttached)
			{
				game.Ticked -= OnTick;
				m_eventsAttached = false;
			}	
        }
    }

    private void OnTick()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game.Player == null || m_slider == null || game.BattleManager == null)
        {
            return;
        }

        // Finishing counts as running, so the bar keeps animating through the end of the battle.
        m_battleRunning = game.BattleManager.BattleState == BattleManager.State.Running || game.BattleManager.BattleState == BattleManager.State.Finishing;
        if (m_battleRunning)
        {
            if (m_attacker)
            {
                // The total is multiplied and then floored: 1234 with a 1.1 multiplier gives 1357.
                m_slider.maxValue = Mathf.FloorToInt(game.BattleManager.AttackerTotalLoot(m_resourceIndex) * GetLootMultiplier());
            }
            else
            {
                m_slider.maxValue = game.BattleManager.DefenderTotalLoot(m_resourceIndex);
            }

			if (m_eventsAttached)
			{
				game.Ticked -= OnTick;
				m_eventsAttached = false;
			}
        }
        else
        {
            if (m_attacker)
            {
                m_slider.maxValue = Mathf.FloorToInt(game.BattleManager.AttackerTotalLoot(m_resourceIndex) * GetLootMultiplier());
                m_slider.value = m_slider.maxValue;
            }
            else
            {
                m_slider.maxValue = game.BattleManager.DefenderTotalLoot(m_resourceIndex);
                m_slider.value = m_slider.maxValue;
            }

            if (m_value != null)
            {
                m_value.text = Mathf.Round(m_slider.value).ToString();
            }
        }
    }

    private void Update()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // A zero maximum means there is nothing to loot, so no animation runs.
        if (!m_battleRunning || game.BattleManager == null || m_slider == null || m_slider.maxValue == 0.0f)
        {
            return;
        }

        int loot = 0;

        if (m_attacker)
        {
            loot = Mathf.FloorToInt(game.BattleManager.LootCollectedByAttacker(m_resourceIndex) * GetLootMultiplier() );
        }
        else
        {
            loot = game.BattleManager.LootCollectedByDefender(m_resourceIndex);
        }

        // The first nonzero reading differs from the initial target of 0, so it also plays the
        // coin effect.
        if (loot != m_destinyValue)
        {
            AnimateCoin();
        }

        m_destinyValue = loot;

        float bonusSpeed = (m_slider.maxValue * m_barSpeed) * Time.deltaTime;

        // The value rises by at most bonusSpeed per frame but drops at once when the target is
        // below it. With max 1000 and deltaTime 0.02, a current value of 100 and a target of 150
        // give 110.
        float speed = Mathf.Min(m_destinyValue - m_currentValue, bonusSpeed);

        m_currentValue += speed;

        if (m_currentValue != m_slider.value && m_value != null)
        {
            m_value.text = Mathf.Round(m_currentValue).ToString();
            m_slider.value = m_currentValue;
        }

    }

	private void AnimateCoin()
	{
		if (m_coinEffect == null)
		{
			return;
		}
		m_coinEffect.PlayCollectAnimation();
	}

    private float GetLootMultiplier()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return 1.0f;
        }

        // -1 marks that no solo mission is running; the PvP bonus never applies inside one.
        if (game.CurrentSoloMission == -1)
        {
            // The bonus applies to m_attacker in attack mode, or in a replay the player did not
            // defend.
            if (( m_attacker && game.GlobalGameState == PhoenixGame.GameState.AttackMode ) || ( game.GlobalGameState == PhoenixGame.GameState.ReplayMode && !game.ReplaysManager.IsDefending))
            {
                return PhoenixGame.CurrentGameData.PvPAttackerMultiplierBonus;
            }
            else
            {
                return 1.0f;
            }
        }
        else
        {
            //bonus nie ma w misjach pvq
            return 1.0f;
        }
    }
}
