/*
 * Action-bar slot for the guild's call-to-arms. A click selects the slot and sends the next map
 * click to a "g_useCallToArmsAt" command carrying the player's server ID. That map click clears
 * the selection, records the use time, shows the range circle and pops the click receiver. Each
 * frame in attack mode, Update draws the selection frame, a 15-second cooldown fill while charges
 * remain, and the owned-count label. It also drops the selection when any unit or spell slot
 * becomes active.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;
using DalviVan.GameFramework;
using UnityEngine.UI;

public class CallToArmsSlotBehaviour : ActionSlotBehaviour
{
    [SerializeField]
    private UnitSlotsBehaviour      m_unitSlots;
    [SerializeField]
    private SpellSlotsBehaviour     m_spellSlots;
    [SerializeField]
    private SpellRangeBehaviour     m_rangeBehaviour;
    [SerializeField]
    private GameObject              m_selectionFrame;
    [SerializeField]
    private Text m_number;

    private float                   m_cooldownTime = 15.0f;

    private float                   m_attackRange;
    private bool                    m_selected;
    private PhoenixGame             m_game;
    private float m_useTime;

    public override void OnClick()
    {
        m_selected = true;
        // The receiver pushed here is popped again in OnMapClick or OnDisable.
        InputSystemBehaviour.SetOnClickReceiver(new InputSystemBehaviour.InputEventDelegate(OnMapClick));
        RegisterToOnMapClick("g_useCallToArmsAt " + m_game.Player.ServerID);
        base.OnClick();
    }

    private void OnEnable()
    {
        // This runs on every enable, so the selection resets and the range is re-read from the
        // current game data each time the slot is shown.
        base.Initialize(-1);
        
        if (m_animator != null)
        {
            m_animator.SetBool("IsUp", false);
        }

        m_canUseOnMyTerritory = true;
        m_canUseOnEnemyTerritory = true;

        m_selected = false;

        m_game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        m_attackRange = PhoenixGame.CurrentGameData.CallToArmsRange;
    }

    private void Update()
    {
        if (m_game == null || m_game.GlobalGameState != PhoenixGame.GameState.AttackMode || m_game.Player == null)
            return;

        if (m_button != null)
        {
            if (m_selectionFrame != null && m_selectionFrame.activeInHierarchy != m_selected)
                m_selectionFrame.SetActive(m_selected);

            if (m_cooldown != null)
            {
                // Example: used 6 seconds ago gives t = 6 / 15 = 0.4, so the fill shows 0.6 of the
                // cooldown still remaining.
                float t = Mathf.Clamp((Time.time - m_useTime) / m_cooldownTime, 0, 1);
                // The cooldown lock applies only while charges remain. With none left, the else
                // branch disables the button through CanInteract.
                if (t < 1.0f && m_game.GuildManager?.CallToArms?.Owned > 0)
                {
                    m_button.interactable = false;
                    m_cooldown.gameObject.SetActive(true);
                    m_cooldown.fillAmount = 1.0f - t;
                }
                else
                {
                    m_button.interactable = CanInteract();
                    m_cooldown.gameObject.SetActive(false);
                }

                // With zero charges, the else branch above has just hidden the image, so it is
                // shown again fully filled as a depleted overlay. A null manager or entry makes
                // this comparison false.
                if (m_game.GuildManager?.CallToArms?.Owned == 0)
                {
                    if (!m_cooldown.gameObject.activeInHierarchy)
                    {
                        m_cooldown.gameObject.SetActive(true);
                        m_cooldown.fillAmount = 1.0f;
                    }
                }
            }
        }

        if (m_number != null)
        {
            // Shows the charge count, for example "x3".
            m_number.text = "x"+m_game.GuildManager.CallToArms.Owned;
        }

        if (m_selected)
        {
            // The selection survives only while neither slot group reports another active slot.
            m_selected = !m_unitSlots.IsAnyOtherSlotActive(null) &&
                            !m_spellSlots.IsAnyOtherSlotActive(null);
        }
    }

    private bool CanInteract()
    {
        return m_game.GuildManager.CallToArms.Owned > 0;
    }

    protected override bool IsEnabled(ActionSlot actionSlot)
    {
        return m_game.GuildManager.CallToArms.Owned>0;
    }

    protected override void OnMapClick()
    {
        m_selected = false; 
        // Starts the cooldown that Update measures against m_cooldownTime.
        m_useTime = Time.time;
        if (m_rangeBehaviour != null)
        {
            m_rangeBehaviour.DisplayRange(m_attackRange, 1.0f);
        }
        base.OnMapClick();
        if (IsInputConnected())
            InputSystemBehaviour.PopOnClick();
    }

    public bool IsSelected()
    {
        return m_selected;
    }

    protected override void UpdateSlotData(ActionSlot actionSlot)
    {
        // Interactability is set from the owned count before the base class updates the slot.
        m_button.interactable = IsEnabled(actionSlot);
        base.UpdateSlotData(actionSlot);
    }

    private void OnDisable()
    {
        if (IsInputConnected())
        {
            InputSystemBehaviour.PopOnClick();
        }
    }

    private void OnDestroy()
    {
        // Removes this slot's map-click handler from the input system when the object goes away.
        InputSystemBehaviour.RemoveClickReceiver(new InputSystemBehaviour.InputEventDelegate(OnMapClick));
    }
}
