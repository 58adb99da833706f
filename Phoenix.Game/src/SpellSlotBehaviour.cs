/*
 * Drives one spell button in the battle HUD, looking up its spell in the player's spell slot
 * manager by m_slotIndex. OnEnable loads the spell's icon, reads its territory rules and caches
 * its usable range. Update refreshes the slot and its shortcut only in AttackMode. A click
 * registers this slot for a map click under the "g_useSpellSlotAt" name. On that map click it
 * checks mana again, briefly shows the range circle through SpellRangeBehaviour and then hands
 * over to the base class. When mana is short, it asks the parent SpellSlotsBehaviour to play its
 * warning.
 */
using DalviVan;
using DalviVan.GameFramework;
using Phoenix;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;

public class SpellSlotBehaviour : ActionSlotBehaviour
{
    [SerializeField]
    Sprite[] m_typeFrames;
    [SerializeField]
    SpellRangeBehaviour m_rangeBehaviour;

    float m_attackRange;

    public override void OnClick()
    {
        // During warm-up a click only prompts the player and never starts targeting.
        if (UIWarmUpBehaviour.IsWarmup())
        {
            UIWarmUpBehaviour.DisplayMessageToPressAttack();
            return;
        }
        SpellActionSlot spellSlot = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SpellSlotsManager.Slots[m_slotIndex] as SpellActionSlot;
        // An empty slot, meaning no SpellActionSlot or no spell data, ignores the click and does
        // not register for map clicks.
        if (spellSlot == null || spellSlot.SpellData == null)
        {
            return;
        }

        RegisterToOnMapClick("g_useSpellSlotAt");

        base.OnClick();
    }

    private void OnEnable()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        Initialize(game.Player.UnitSlotsManager.Slots.Count);

        if (m_animator != null)
        {
            m_animator.SetBool("IsUp", false);
        }

        SpellActionSlot spellSlot = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SpellSlotsManager.Slots[m_slotIndex] as SpellActionSlot;
        if (spellSlot == null || spellSlot.SpellData == null)
        {
            return;
        }

        m_canUseOnMyTerritory = spellSlot.SpellEntityData.CanUseOnTerritory(TerritoryOwnership.Mine);
        m_canUseOnEnemyTerritory = spellSlot.SpellEntityData.CanUseOnTerritory(TerritoryOwnership.Enemys);

        // setup icon
        Transform iconLoc = transform.FindChild("Icon");
        // The icon is loaded only when the Icon child has no children yet, so re-enabling the slot
        // does not stack a second icon.
        if (iconLoc != null && iconLoc.childCount == 0)
        {
            StartCoroutine(SetupIconCoroutine(spellSlot.SpellData.MainIconPath, iconLoc));
            m_grayoutIcon = true;
        }

        GetRange(spellSlot.SpellData);
    }

    IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform parent)
    {
        PhoenixGameFramworkBehavior gfw = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        AsyncPrefabLoadResult ir = new AsyncPrefabLoadResult();

        yield return StartCoroutine(gfw.CreatePrefabCoroutine(assetPath, parent, ir));


        // These lookups run only after CreatePrefabCoroutine has finished, so they find the new
        // icon's components: its Button is switched off and its Image becomes m_icon.
        Button b = parent.GetComponentInChildren<Button>();
        if (b != null)
        {
            b.enabled = false;
        }

        m_icon = parent.GetComponentInChildren<Image>();
    }

    void SetupFrame(int frameId)
    {
        // A missing array, or an id at or past its length, leaves the current frame sprite in
        // place.
        if (m_typeFrames == null || frameId >= m_typeFrames.Length)
            return;

        m_frame.sprite = m_typeFrames[frameId];
    }

    /// <summary>
    /// Slots refresh only while the game is in the AttackMode state.
    /// </summary>
    private void Update()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null ||
            game.GlobalGameState != PhoenixGame.GameState.AttackMode ||
            game.Player == null ||
            game.Player.SpellSlotsManager == null)
        {
            return;
        }

        UpdateSlot(GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SpellSlotsManager);

        CheckForShortcut();
        
    }

    void GetRange(SpellData spellData)
    {
        if (spellData == null)
        {
            return;
        }

        // Kept for OnMapClick's range display; a null spell leaves the previous value in place.
        m_attackRange = spellData.GetUsableRange();
    }

    protected override bool IsEnabled(ActionSlot actionSlot)
    {
        var slot = actionSlot as SpellActionSlot;
        // Enabled means the player has enough mana for the slot's cost; actionSlot is expected to
        // be a SpellActionSlot.
        return GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.ManaManager.HasEnoughMana(slot.ManaCost());
    }

    protected override void OnMapClick()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_slotIndex < 0 ||
            m_slotIndex >= game.Player.SpellSlotsManager.Slots.Count)
        {
            if (IsInputConnected())
            {
                InputSystemBehaviour.PopOnClick();
                return;
            }
        }

        ActionSlot slot = game.Player.SpellSlotsManager.Slots[m_slotIndex];
        // Mana is checked again at the moment of the map click; when it is short, the warning
        // plays and the base handling is skipped.
        if (!IsEnabled(slot))
        {
            NotifyNotEnoughMana();
            return;
        }

        if (m_rangeBehaviour != null)
            m_rangeBehaviour.DisplayRange(m_attackRange, 1);

        base.OnMapClick();
    }

    protected override void UpdateSlotData(ActionSlot actionSlot)
    {
        m_button.interactable = IsEnabled(actionSlot);
        base.UpdateSlotData(actionSlot);
    }

    private void OnDisable()
    {
        // If the slot is disabled while still waiting for a map click, its click handler is popped
        // from the input system.
        if (IsInputConnected())
        {
            InputSystemBehaviour.PopOnClick();
        }
    }

    void NotifyNotEnoughMana()
    {
        // Inactive slots stay silent, so hidden buttons never trigger the warning.
        if (!gameObject.activeSelf)
        {
            return;
        }
        SpellSlotsBehaviour spellSlotsBeh = GetComponentInParent<SpellSlotsBehaviour>();
        if (spellSlotsBeh != null)
        {
            spellSlotsBeh.NotifyNotEnoughMana();
        }
    }
}
