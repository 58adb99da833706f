/*
 * Drives one unit button in the player's unit slot bar, using the game's tick, slot-ready and
 * rune-special events, which it subscribes to on enable and drops on disable. On enable it finds
 * its Highlight, Supply and Icon children and hides itself if its index is outside the army deck
 * or the slot list. It then loads the unit's icon prefab and, when the unit's rune has reached its
 * effect tier, tints the rune widgets by rarity. In AttackMode, each tick refreshes slot data and
 * pod count, and each frame checks the shortcut. Clicks on an exhausted slot pass selection to the
 * next available slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Phoenix;
using DalviVan.GameFramework.Unity;
using DalviVan;

/// <summary>
/// m_slotIndex, m_button, m_cooldown and m_animator come from ActionSlotBehaviour; m_slotIndex
/// indexes UnitSlotsManager.Slots throughout.
/// </summary>
public class UnitSlotBehaviour : ActionSlotBehaviour
{
	// Members
	[SerializeField] private GameObject m_runeActivationPanel;
	[SerializeField] private Slider m_runeChargeUpSlider;
	[SerializeField] private Image[] m_runeImagesToColorUp;
	[SerializeField] private Text m_runeChargeUpText;
	private Text m_supply = null;
	private RawImage m_highlight = null;
	/// <summary>
	/// Last AvailableUses seen by OnTick, so the pod widget is only touched when the count changes;
	/// starting at 0 means a first tick with 0 uses skips SetPodCount.
	/// </summary>
	private int m_lastUpdatePodCount;
	/// <summary>
	/// Seconds FillTheBar takes to go from 0 to full; while it is 0 the fill loop never runs and
	/// the bar jumps straight to 100%.
	/// </summary>
	private float m_specialRechargeTime = 0f;
	private Rune m_rune;
	private bool m_runeHasSpecial = false;

	public override void OnClick()
	{
		UnitActionSlot slot = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.UnitSlotsManager.Slots[m_slotIndex] as UnitActionSlot;
		// An empty slot or one with no uses left hands selection to another slot instead of arming
		// a map click.
		if(slot == null || slot.AvailableUses == 0)
		{
			SelectNextAvailableSlot();
			return;
		}
			
		// Arms the map click under this name, so the later map click goes through OnMapClick's
		// validation.
		RegisterToOnMapClick("g_useUnitSlotAt");
		base.OnClick();
	}

	private void OnEnable()
	{
		InitializeUnitSlot();
	}

	public void InitializeUnitSlot()
	{
		// Base setup runs before the game checks, so it happens even when the game is not yet
		// ready.
		Initialize(0);

		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if(game == null || game.Player == null || game.Player.Army == null || game.Player.UnitSlotsManager==null)
		{
			return;
		}
		Transform highlightTransform = transform.Find("Highlight");
		if(highlightTransform != null)
		{
			m_highlight = highlightTransform.GetComponent<RawImage>();
			m_highlight.gameObject.SetActive(false);
		}
		
		Transform supply = transform.Find("Supply");
		if(supply != null)
		{
			m_supply = supply.GetComponent<Text>();
		}
		// The index must fit both the army deck and the slot list; for example, with a deck of 4,
		// index 4 hides and disables this slot.
		if(
			m_slotIndex >= game.Player.Army.DeckCount ||
			m_slotIndex < 0 ||
			m_slotIndex >= game.Player.UnitSlotsManager.Slots.Count
		)
		{
			gameObject.SetActive(false);
			enabled = false;
			return;
		}
		
		// Only the first slot auto-selects itself when ready, outside the tutorial;
		// OnUnitSlotReady unsubscribes after its first match.
		if(m_slotIndex==0 && !TutorialEngine.Instance.IsTutorial)
		{
			game.ActionSlotReady += OnUnitSlotReady;
		}

		game.Ticked += OnTick;
		game.RuneSpecialActivated += OnRuneSpecialStart;

		UnitActionSlot slot = game.Player.UnitSlotsManager.Slots[m_slotIndex] as UnitActionSlot;

		if(slot == null)
			return;

		Transform iconTransform = transform.FindChild("Icon");
		UnitData unitData = slot.GetUnitData();
		// The childCount check stops a second icon prefab from being created when the slot is
		// enabled again.
		if( iconTransform != null && unitData != null && iconTransform.childCount == 0)
		{
			AssetPath iconPath = unitData.BattleIconPath;
			if(iconPath == null)
				iconPath = unitData.MainIconPath;
			
			StartCoroutine(SetupIconCoroutine(iconPath, iconTransform));
		}

		if(slot.GetUnitEntityData() != null)
		{
			UnlockEntity ue = slot.GetUnitUnlockEntity();
			if(ue != null && ue.Rune != -1)
			{
				RuneEntityData ed;
				RuneData rd;
				// Fills m_rune plus the rune's entity and data records from the inventory ID held
				// by the unit's unlock entity.
				if(game.Player.GetRuneDatasFromInventoryID(ue.Rune, out m_rune, out ed, out rd, true))
				{
					int tie = ed.GetTierForXp(m_rune.Xp, PhoenixGame.RuneManager);
					// The rune qualifies once its XP tier reaches EffectTier - 1; for example,
					// EffectTier 3 accepts tier 2 and above.
					if(tie >= ed.EffectTier - 1)
					{
						m_specialRechargeTime = rd.SpecialRechargeTime;
						m_runeHasSpecial = ed.SpecialBehaviour;
						// Rare is the default, so any rarity other than Common or Legendary keeps
						// it.
						Color col = PhoenixGame.CurrentGameData.RarityRare;
						if(ed.Rarity == RuneRarity.Common)
						{
							col = PhoenixGame.CurrentGameData.RarityCommon;
						}
						else if(ed.Rarity == RuneRarity.Legendary)
						{
							col = PhoenixGame.CurrentGameData.RarityLegendary;
						}

						for(int i=0; i<m_runeImagesToColorUp.Length; i++)
						{
							m_runeImagesToColorUp[i].color = col;
						}

						// ColorBlock is a struct, so it is copied, changed and assigned back for
						// the slider to pick up the color.
						ColorBlock cb = m_runeChargeUpSlider.colors;
						cb.normalColor = col;
						m_runeChargeUpSlider.colors = cb;
					}
				}
			}
		}

		if(m_runeActivationPanel != null)
		{
			m_runeActivationPanel.SetActive(m_runeHasSpecial);
		}

		if(m_runeHasSpecial)
		{
			// Starts the charge-up immediately on enable, not only when a special is activated.
			StartCoroutine(FillTheBar());
		}
	}
	IEnumerator SetupIconCoroutine(AssetPath iconPath, Transform parent)
	{
		PhoenixGameFramworkBehavior behavior = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

		AsyncPrefabLoadResult asyncLoad = new AsyncPrefabLoadResult();
		// Waits for the framework to create the icon prefab under the Icon transform; the load
		// result is not read here.
		yield return StartCoroutine(behavior.CreatePrefabCoroutine(iconPath, parent, asyncLoad));
	}

	private void OnTick()
	{
		PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if(phoenixGame==null || (phoenixGame.GlobalGameState != PhoenixGame.GameState.AttackMode && phoenixGame.GlobalGameState != PhoenixGame.GameState.AttackMode))
		{
			// Once the game leaves AttackMode, the tick handler removes itself. Only
			// OnEnable adds it again.
			if(phoenixGame != null)
				phoenixGame.Ticked -= OnTick;
			return;
		}

		if(phoenixGame.Player == null)
			return;
		
		Player player = phoenixGame.Player;
		if(player==null || player.UnitSlotsManager==null)
		{
			return;
		}

		UpdateSlot(player.UnitSlotsManager);

		UnitActionSlot slot = phoenixGame.Player.UnitSlotsManager.Slots[m_slotIndex] as UnitActionSlot;
		if(slot == null)
			return;

		if(slot.UnitEntity!=null)
		{
			int podCount = slot.AvailableUses;
			// The pod component is looked up only when the use count changes.
			if(m_lastUpdatePodCount!=podCount)
			{
				UIUnitSlotPodBehaviour pods = GetComponentInChildren<UIUnitSlotPodBehaviour>();
				if(pods != null)
				{
					pods.SetPodCount(podCount);
				}
			}

			// With no uses left, the cooldown overlay is shown full.
			if(m_cooldown && podCount==0)
			{
				m_cooldown.fillAmount = 1f;
			}

			m_lastUpdatePodCount = podCount;
		}
	}

	void Update()
	{
		PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if(phoenixGame==null || (phoenixGame.GlobalGameState != PhoenixGame.GameState.AttackMode && phoenixGame.GlobalGameState != PhoenixGame.GameState.AttackMode))
		{
			if(phoenixGame != null)
				phoenixGame.Ticked -= OnTick;
			return;
		}

		if(phoenixGame.Player == null)
			return;

		Player player = phoenixGame.Player;
		if(player==null || player.UnitSlotsManager==null)
		{
			return;
		}

		// The shortcut is only checked in AttackMode with a player and slot manager present.
		CheckForShortcut();
	}

	private void OnDisable()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if(game == null)
			return;

		// Removes all three handlers; removing a handler that was never added has no effect on a
		// C# event.
		game.ActionSlotReady -= OnUnitSlotReady;
		game.Ticked -= OnTick;
		game.RuneSpecialActivated -= OnRuneSpecialStart;
		
		// Releases the click handler this slot pushed onto the input system, if it still holds it.
		if(IsInputConnected())
		{
			InputSystemBehaviour.PopOnClick();
		}

		if(m_animator!=null)
		{
			// Lowers the slot so it does not stay raised when it is enabled again.
			m_animator.SetBool("IsUp", false);
		}
	}	

	private void OnUnitSlotReady(ActionSlot actionSlot)
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if(game.Player == null || game.Player.UnitSlotsManager.Slots.Count <= m_slotIndex)
		{
			return;
		}

		UnitActionSlot unitSlot = game.Player.UnitSlotsManager.Slots[m_slotIndex] as UnitActionSlot;
		// Reacts only when the ready slot is this exact slot instance.
		if(unitSlot == null || unitSlot != actionSlot)
		{
			return;
		}

		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ActionSlotReady -= OnUnitSlotReady;

		OnClick();
	}

	protected override void OnMapClick()
	{
		ActionSlot actionSlot = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.UnitSlotsManager.Slots[m_slotIndex];
		// An invalid slot with no uses left moves selection on; any other invalid slot just
		// ignores the click.
		if(!IsEnabled(actionSlot))
		{
			UnitActionSlot unitSlot = actionSlot as UnitActionSlot;
			if(unitSlot != null && unitSlot.AvailableUses == 0)
			{	
				SelectNextAvailableSlot();
			}
			return;
		}

		base.OnMapClick();
	}

	protected override bool IsEnabled(ActionSlot actionSlot)
	{
		UnitActionSlot slot = actionSlot as UnitActionSlot;

		if(slot == null)
			return false;

		return slot.Validate();
	}

	protected override void UpdateSlotData(ActionSlot actionSlot)
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// The button is clickable only while the player can pay the slot's mana cost.
		m_button.interactable = game.Player.ManaManager.HasEnoughMana(actionSlot.ManaCost());

		UnitActionSlot slot = actionSlot as UnitActionSlot;
		if(m_supply!=null && slot.UnitEntity!=null)
		{
			int podCount = slot.AvailableUses;
			// Shows remaining uses, for example "x3".
			m_supply.text = "x"+podCount;
		}

		if(game.BattleManager != null && game.BattleManager.BattleState == BattleManager.State.Running)
		{
			// Validate is called here only for its effect on the slot; its result is not used.
			slot.Validate();
		}

		base.UpdateSlotData(actionSlot);
	}

	void OnRuneSpecialStart(Rune rune)
	{
		// Only the special of this slot's own rune, matched by inventory ID, restarts the bar.
		if(m_rune == null || rune.InventoryID != m_rune.InventoryID)
			return;

		StartCoroutine(FillTheBar());
	}

	IEnumerator FillTheBar()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// Polls once per frame until the battle is running; if BattleManager is null, the loop
		// exits and the coroutine ends.
		while(game.BattleManager != null && game.BattleManager.BattleState != BattleManager.State.Running)
		{
			yield return new WaitForEndOfFrame();
		}

		if(game.BattleManager == null)
			yield break;

		float startTime = Time.time;
		while(Time.time - startTime < m_specialRechargeTime)
		{
			// Progress comes from elapsed time; with a 10 s recharge, 2.5 s in gives 0.25 and the
			// text "25%".
			float percent = (Time.time - startTime) / m_specialRechargeTime;
			if(m_runeChargeUpSlider!=null)
			{
				m_runeChargeUpSlider.value = percent;
			}
			if(m_runeChargeUpText!=null)
			{
				m_runeChargeUpText.text = Mathf.RoundToInt(percent*100).ToString()+"%";
			}
			yield return new WaitForEndOfFrame();
		}

		// Sets the bar to exactly full, since the loop exits before percent reaches 1.
		if(m_runeChargeUpSlider!=null)
		{
			m_runeChargeUpSlider.value = 1f;
		}

		if(m_runeChargeUpText!=null)
		{
			m_runeChargeUpText.text = "100%";
		}
	}
}
