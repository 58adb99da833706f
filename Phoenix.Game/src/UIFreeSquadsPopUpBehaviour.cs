/*
 * Presents the squads granted for free, in adventure or PvP form depending on the player's
 * FreeSquads data. Initialize sets the title variant and star total, fills each slot from the
 * squad list, and passes the unit count to the animator's ShowUnits parameter, so InitializeUnits
 * must run before RunAnimator. Collecting either opens the first pending PvP reward pop-up or
 * returns to edit mode and closes all pop-ups.
 */
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIFreeSquadsPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private UIFreeSquadsSlotBehaviour[] m_slots;

    [SerializeField]
    private AudioClip m_clickSound;

    [SerializeField]
    private AudioClip m_slotAppearedSound;
    
    [SerializeField]
    private GameObject m_adventureTitle;

    [SerializeField]
    private GameObject m_pvpTitle;

    [SerializeField]
    private Text m_starCount;

    [SerializeField]
    private GameObject m_wonPvPContent;

    /// <summary>
    /// Stays 0 when the player or FreeSquads data is missing, in which case the animator receives
    /// 0.
    /// </summary>
    private int m_freeSquadsCount;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);
        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);
        SetBackgroundAlpha(0.9f);
        InitializeTitle();
        InitializeUnits();
        RunAnimator();
        return true;
    }

    private void InitializeTitle()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null || game.Player == null || game.Player.FreeSquads == null) return;

        if (m_adventureTitle != null)
        {
            // The two titles are exclusive: ForPvP shows the PvP title and hides the adventure
            // one.
            m_adventureTitle.SetActive(!game.Player.FreeSquads.ForPvP);
        }

        if (m_pvpTitle != null)
        {
            m_pvpTitle.SetActive(game.Player.FreeSquads.ForPvP);
        }

        if (m_starCount != null)
        {
            m_starCount.text = game.BattleManager.TotalScore.ToString();
        }

        if (m_wonPvPContent != null)
        {
            // The won-PvP content appears only when the total score is above 0.
            m_wonPvPContent.SetActive(game.BattleManager.TotalScore > 0);
        }
    }

    private void RunAnimator()
    {
        Animator animator = gameObject.GetComponent<Animator>();
        if (animator == null) return;

        animator.SetInteger("ShowUnits", m_freeSquadsCount);
    }

    private void InitializeUnits()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null || game.Player == null || game.Player.FreeSquads == null) return;

        var squads = game.Player.FreeSquads.SquadAmounts;
        m_freeSquadsCount = game.Player.FreeSquads.UnitsCount;

        // Slots past the end of the squad list get null, which hides them; for example, 2 squads
        // and 4 slots hide slots 2 and 3.
        for (int i = 0; i < m_slots.Length; i++)
        {
            if (m_slots[i] == null) continue;
            if (i >= squads.Count) m_slots[i].Initialize(null);
            else m_slots[i].Initialize(squads[i]);
        }
    }

    public void OnCollect()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null) return;

        var availableRewards = game.Player.PvPManager.LastCollectedRewards;

        // With no pending PvP rewards, the game goes back to edit mode and every pop-up is closed.
        if (availableRewards == null || availableRewards.Count == 0)
        {
            game.CommandsManager.QueueCommandLine("g_switchMode edit");
            game.CommandsManager.QueueCommandLine("g_popAllPopUps");
        }
        else
        {
            // Only the first pending reward is opened; for example, id 7 queues "g_pushPopUp
            // pvpRewards 7".
            game.CommandsManager.QueueCommandLine("g_pushPopUp pvpRewards " + availableRewards[0]);
        }

        if (m_clickSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_clickSound);
        }
    }
    
    public void PlaySlotAppeared()
    {
        if (m_slotAppearedSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_slotAppearedSound);
        }
    }

    void End()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null) return;
        
        game.CommandsManager.QueueCommandLine("g_switchMode edit");
        game.CommandsManager.QueueCommandLine("g_popAllPopUps");
        // Does the same as the no-reward path of OnCollect, then shows the blackout at once.
        UIBlackoutBehaviour.ShowBlackNoDelay();
    }

    /// <summary>
    /// Reports that this pop-up cannot be popped, so it closes through the commands queued in
    /// OnCollect and End.
    /// </summary>
    public override bool CanBePopped()
    {
        return false;
    }
}
