/*
 * Base behaviour for one button in a bar of action slots. Each frame, UpdateSlot fetches the
 * ActionSlot at m_slotIndex, and UpdateSlotData copies its state onto the button sprite, animator
 * bools, cooldown fill, cost and name labels and grey-out materials. Initialize must run first,
 * because it finds the button, animator and child widgets that later updates use. When a subclass
 * calls RegisterToOnMapClick, OnMapClick becomes the top map-click receiver, and the slot counts
 * as connected only while it stays on top. A map click raycasts to a grid cell, checks territory
 * visibility and queues a console command, then keeps this slot armed or hands selection on;
 * IsSlotSelected is static and shared by every slot.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;

public class ActionSlotBehaviour : MonoBehaviour
{
	//-- Protected Members

	protected bool m_canUseOnMyTerritory = true;
	protected bool m_canUseOnEnemyTerritory = false;

	protected Button	m_button;
	protected Image 	m_cooldown;
	protected Text  	m_cost;
	protected Text  	m_label;
	protected Text 		m_shortcutLabel;
	/// <summary>
	/// Sprite the button image had when Initialize ran; it is restored when the slot disconnects or
	/// becomes enabled again.
	/// </summary>
	protected Sprite	m_originalSprite;
	protected Animator 	m_animator;

	[SerializeField]
	protected int 	m_slotIndex;

	protected string 	m_consoleCommand;

	protected GameObject m_frameGlow = null;

	/// <summary>
	/// m_wasDisabled remembers a disabled frame, so the first enabled frame after it restores the
	/// sprite and counts as re-enabled; m_lastCooldown keeps the previous frame's cooldown factor
	/// so the ready trigger can fire on the rise to 1.0.
	/// </summary>
	private bool m_wasDisabled = false;
	private float m_lastCooldown;

    protected bool m_grayoutIcon = false;
    protected Image m_icon = null;
    [SerializeField]
    private Material m_grayOutMat;

    [SerializeField]
    protected Image m_frame;
    [SerializeField]
    private Image m_bg;
    
	[SerializeField]
	private Animator m_readyAnimator;

    [SerializeField]
    private KeyCode m_shortcutKey;

    /// <summary>
    /// One flag for all slots: any slot's click sets it, and a map click or the destruction of any
    /// slot clears it; SelectIfOnlyAvailableSlot does nothing while it is set.
    /// </summary>
    private static bool IsSlotSelected
    {
        get; set;
    }

	//-- Public Members

	public  virtual void	OnClick() 
	{ 
		// During warm-up the click only shows the prompt and leaves IsSlotSelected unchanged.
		if( UIWarmUpBehaviour.IsWarmup() )
		{
			UIWarmUpBehaviour.DisplayMessageToPressAttack();
			return;
		}

        IsSlotSelected = true;
    }

	public  bool			IsSelected(ActionSlot slot) 
	{ 
		// The subclass must report the slot usable, and this slot's OnMapClick must be the current
		// top click receiver.
		return IsEnabled(slot) && IsInputConnected(); 
	}

	//-- Protected Methods
	protected void Initialize(int shortcutKeyBindingOffset = -1)
	{
		// A non-negative offset derives the hotkey from the slot index, e.g. index 2 with offset 0
		// gives Alpha1 + 2, the 3 key; otherwise the serialized key is kept.
		if (shortcutKeyBindingOffset >= 0)
		{
			m_shortcutKey = (KeyCode)(((int)m_slotIndex) + shortcutKeyBindingOffset + (int)KeyCode.Alpha1);
		}

		Transform t = transform.FindChild("frameglow");
		if (t != null)
        	m_frameGlow = t.gameObject;
		
        if(m_frame == null)
        {
			t = transform.FindChild("frame");
			if(t != null)
				m_frame = t.GetComponent<Image>();
        }

		m_button = GetComponent<Button>();
		if (m_button != null && m_originalSprite == null) // Not the selected button (which can change sprite from this script).
		{
			m_originalSprite = m_button.GetComponent<Image>().sprite;
		}

		Transform labelTransform = transform.Find("Label");
		if (labelTransform != null)
		{
			m_label = labelTransform.GetComponent<Text>();
		}

		Transform cooldownTransform = transform.Find("Cooldown");
		if (cooldownTransform != null)
		{
			m_cooldown = cooldownTransform.GetComponent<Image>();
		}

		Transform costTransform = transform.Find("Cost");
		if (costTransform != null)
		{
			m_cost = costTransform.GetComponent<Text>();
		}

		Transform shortcutTransform = transform.Find("Shortcut");
		if (shortcutTransform != null)
		{
			m_shortcutLabel = shortcutTransform.GetComponent<Text>();
		}

		if (m_shortcutLabel != null)
		{
			m_shortcutLabel.gameObject.SetActive(false);
		}

		m_animator = GetComponent<Animator>();
	}

	protected void UpdateSlot(ActionSlotsManager slotsManager)
	{
		// Out-of-range indices, a missing button or manager, and null slots are skipped silently,
		// so the display keeps its last state.
		if (m_slotIndex >= 0 && m_button != null && slotsManager != null && m_slotIndex < slotsManager.Slots.Count)
		{
			ActionSlot slot =	slotsManager.Slots[m_slotIndex];
			if (slot != null)
			{
				UpdateSlotData(slot);
			}
		}
	}

	protected void CheckForShortcut()
	{
	}

	/// <summary>
	/// The base version returns false, so a subclass that doesn't override it always shows the
	/// disabled sprite.
	/// </summary>
	protected virtual bool	IsEnabled(ActionSlot slot) { return false; }

	protected virtual void	UpdateSlotData(ActionSlot slot)
	{
        // The icon is looked up lazily and only when icon grey-out is on; the ?. leaves m_icon
        // null when there is no Icon child.
        if(m_icon == null && m_grayoutIcon)
        {
            Transform t = transform.FindChild("Icon");
            m_icon = t?.GetComponentInChildren<Image>();
        }

		// The pressed sprite, IsActive and the frame glow show that this slot currently owns map
		// clicks.
		if (IsInputConnected())
		{
				m_button.GetComponent<Image>().sprite = m_button.spriteState.pressedSprite;
				m_animator.SetBool("IsActive", true);

				if (m_frameGlow != null && !m_frameGlow.activeInHierarchy)
                {
		           	m_frameGlow.SetActive(true);
                }
		}
		else
		{
		    m_button.GetComponent<Image>().sprite = m_originalSprite;
			m_animator.SetBool("IsActive", false);
			if (m_frameGlow != null && m_frameGlow.activeInHierarchy)
            {
            	m_frameGlow.SetActive(false);
            }
		}

		float  cooldownFactor =	slot.CooldownFactor();
		bool wasReEnabled = false;
		bool currentlyEnabled = IsEnabled(slot);
		// This check runs after the connection check, so the disabled sprite overrides the pressed
		// one on the same frame.
		if(!currentlyEnabled)
		{
            m_wasDisabled = true;
			m_button.GetComponent<Image>().sprite = m_button.spriteState.disabledSprite;
        }
		else if (m_wasDisabled)
		{
			m_wasDisabled = false;
			wasReEnabled = true;
			m_button.GetComponent<Image>().sprite = m_originalSprite;
		}

		if (m_cost)
        {
        	m_cost.text =  slot.ManaCost().ToString();
        }
	
		if (m_label != null)
		{
			m_label.text = slot.Name();
		}
        
		BattleManager manager =  DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.BattleManager;
		// Outside a running battle the slot is shown as up, with no cooldown overlay.
		if( manager != null && manager.BattleState == BattleManager.State.Running )
		{
            //Enable Up/Down animators
            if(m_button!=null&&m_animator!=null)
            {
                bool isUp = m_button.interactable && slot.Validate() || slot.CooldownFactor() >= 1.0f && currentlyEnabled;
                //Check if the ability is active
                m_animator.SetBool("IsUp", isUp);
            }

            // The ready trigger fires on a transition, e.g. last frame 0.8 and this frame 1.0
            // fires Activated once; while both stay at 1.0 it fires again only right after a
            // re-enable.
            if(wasReEnabled || m_lastCooldown<1.0f)
            {
				if(cooldownFactor >= 1.0f && m_readyAnimator != null)
				{
					//Trigger Ready anim
					m_readyAnimator.SetTrigger("Activated");
					m_readyAnimator.ResetTrigger("Deactivated");
				}
            }

			m_lastCooldown = cooldownFactor;
            // Validate chooses the look: a ready slot has the overlay and grey materials cleared,
            // otherwise they are applied.
            if (slot.Validate())
			{
				if (m_cooldown != null && m_cooldown.enabled)
				{
					m_cooldown.fillAmount = 0.0f;
					m_cooldown.enabled = false;
				}
                
				if(m_frame != null && m_frame.material != null)
                {
                    m_frame.material = null;
                }

				if(m_bg != null && m_bg.material != null)
				{
					m_bg.material = null;
				}

                if (m_grayoutIcon && m_icon != null)
				{
                    m_icon.material = null;
                }

			}
			else
			{			
				if (m_cooldown != null && !m_cooldown.enabled)
				{	
					m_cooldown.enabled = true;
					m_cooldown.fillAmount = 1.0f;
				}
                if(m_frame != null)
                {
    				m_frame.material = m_grayOutMat;
                }

                if(m_bg != null)
                {
    			    m_bg.material = m_grayOutMat;
                }

                if (m_grayoutIcon && m_icon != null)
				{
                    m_icon.material = m_grayOutMat;
                }

                // With no cooldown image, the rest of the frame is skipped; m_lastCooldown was
                // already stored above.
                if (m_cooldown == null)
				{
					return;
				}
				// The overlay shrinks as the cooldown progresses, e.g. factor 0.25 gives fill
				// 0.75.
				m_cooldown.fillAmount = 1.0f - cooldownFactor;
				if( (!currentlyEnabled || cooldownFactor < 1.0f) && m_readyAnimator != null ) //Don't show trigger animation on slots that are disabled 
				{
					m_readyAnimator.SetTrigger("Deactivated");
				}
			}
		}
		else
		{
			if (m_animator != null)
			{
				m_animator.SetBool("IsUp", true);
			}
			if (m_cooldown != null)
			{
				m_cooldown.enabled = false;
				m_cooldown.fillAmount = 1.0f;
			}
		}
	}

	protected void  RegisterToOnMapClick(string consoleCommand) 
	{
		// In replay mode no receiver is registered, so the slot cannot issue commands.
		if( DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.GlobalGameState == PhoenixGame.GameState.ReplayMode)
			return;
			
		m_consoleCommand = consoleCommand;	
		// This is the delegate that IsInputConnected compares against.
		InputSystemBehaviour.SetOnClickReceiver(OnMapClick);
	}

    protected virtual void OnMapClick()
    {
        // A map click during warm-up also triggers the warm-up start before the spawn attempt.
        if(DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance.BattleManager.BattleState == BattleManager.State.WarmUp && UIWarmUpBehaviour.Instance != null)
        {
            UIWarmUpBehaviour.Instance.OnClickStart();
        }

        TryToSpawnUnit();

        // TryToSpawnUnit pops the receiver for non-spell slots after a valid cell; once this slot
        // is no longer on top, selection passes on.
        if (!IsInputConnected())
           SelectNextAvailableSlot();

        IsSlotSelected = false;
    }

	private void BlinkInvalidArea()
	{
		PhoenixGameFramworkBehavior framework = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		if (framework.InvalidArea != null)
		{
			framework.InvalidArea.BlinkForAttackMode();
		}
	}

	protected void  TryToSpawnUnit()
	{
		Phoenix.PhoenixGame gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance.GameInstance;
		if (gameInstance.BattleManager == null || gameInstance.BattleManager.TerritoryBorder == null)
		{
			return;
		}

		Vector3 mousePos = Input.mousePosition;
		Ray ray = Camera.main.ScreenPointToRay(mousePos);
		RaycastHit hitInfo;

		// A miss, or a hit outside the grid, blinks the invalid area and queues nothing.
		if (!Physics.Raycast(ray, out hitInfo, Mathf.Infinity, int.MinValue))
		{
			BlinkInvalidArea();
			return;
		}

		Vector3 hit = ray.GetPoint(hitInfo.distance);
		// Cells come from truncating division, e.g. x 37.5 with cell size 10 gives column 3;
		// values between -1 and 0 truncate to 0 and pass the bounds check.
		int mapX = (int)(hit.x / gameInstance.Map.CellSize);
		int mapZ = (int)(hit.z / gameInstance.Map.CellSize);

		if (mapX < 0 || mapZ < 0 || mapX >= gameInstance.Map.Width || mapZ >= gameInstance.Map.Height)
		{
			BlinkInvalidArea();
			return;
		}

		bool isTileVisible = gameInstance.BattleManager.TerritoryBorder.IsVisible(mapX, mapZ);
        if ((m_canUseOnMyTerritory&&isTileVisible) || (m_canUseOnEnemyTerritory&&!isTileVisible))
        {
            //If it is spell, will be handled in spell class
            if ((this as SpellSlotBehaviour) == null)
            {
                InputSystemBehaviour.PopOnClick();
            }

            // The command line is the registered command, then the slot index and the cell,
            // separated by spaces, e.g. index 2 at cell 3,4 appends 2 3 4.
            gameInstance.CommandsManager.QueueCommandLine(m_consoleCommand + " " + m_slotIndex + " " + mapX + " " + mapZ);
        }
        else
        {
            BlinkInvalidArea();
        }
	}

	protected bool IsInputConnected()
    {
        // Delegate equality compares target and method, so a new delegate for this instance's
        // OnMapClick matches the one pushed by RegisterToOnMapClick.
        return InputSystemBehaviour.TopOnClickReceiver == new InputSystemBehaviour.InputEventDelegate(OnMapClick);
    }
    
    protected void SelectNextAvailableSlot()
    {
        ActionSlotsBehaviour slotsBehaviour = GetComponentInParent<ActionSlotsBehaviour>();
        if (slotsBehaviour != null)
        {
            // This slot is kept if its action still prevalidates; otherwise the parent bar
            // supplies the next one, which is clicked through OnClick and its button's onClick
            // listeners.
            ActionSlotBehaviour nextAvailableSlot = slotsBehaviour.GetActionSlot(m_slotIndex).PreValidate() ? this : slotsBehaviour.GetNextAvailableSlot(gameObject);

			if( nextAvailableSlot != null )
			{
				Button button = nextAvailableSlot.GetComponent<Button>();            
				nextAvailableSlot.OnClick();

				button.onClick.Invoke();
			}
        }
    }
    
    /// <summary>
    /// Auto-selects this slot only when no slot was picked by a click and the parent reports no
    /// other slot active.
    /// </summary>
    private void SelectIfOnlyAvailableSlot()
    {
        if (IsSlotSelected)
        {
            return;
        }

        ActionSlotsBehaviour slotsBehaviour = GetComponentInParent<ActionSlotsBehaviour>();
        if (slotsBehaviour != null)
        {
            if (slotsBehaviour.IsAnyOtherSlotActive(gameObject))
            {
                return;
            }
            
			OnClick();
            m_button.onClick.Invoke();
        }
    }

    /// <summary>
    /// Clears the shared flag and unregisters OnMapClick from the input system.
    /// </summary>
    private void OnDestroy()
    {
        IsSlotSelected = false;
        InputSystemBehaviour.RemoveClickReceiver(OnMapClick);
    }
}
