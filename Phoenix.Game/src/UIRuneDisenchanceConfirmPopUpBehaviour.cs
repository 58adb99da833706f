/*
 * Confirmation pop-up for turning an inventory rune into dust. Initialize takes the rune's
 * inventory ID as its first parameter, shows the dust it yields, rebuilds the rune previews and
 * resets both animators to state 0. OnYes only starts the animation and the sound. The rune is
 * consumed when OnCollect queues the disenchant command, while OnNo just closes the pop-up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using LocalizationKit;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

public class UIRuneDisenchanceConfirmPopUpBehaviour : UIPopUpWindowBehaviour {

    [SerializeField]
    Text m_dustAmount;
    [SerializeField]
    Animator m_runeAnimation;
    [SerializeField]
    Animator m_runePopupAnimation;
    [SerializeField]
    AudioSource m_audioSource;

    /// <summary>
    /// Stays -1 until Initialize parses an ID. TryParse stores 0 when parsing fails, but that call
    /// then returns false.
    /// </summary>
    int m_runeInvId = -1;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "") {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName)) {
            return false;
        }

        // Rejects a missing, non-numeric or negative first parameter, after the base setup has
        // already run.
        if (popUpInitParams.Length == 0 || !Int32.TryParse(popUpInitParams[0], out m_runeInvId) || m_runeInvId < 0) {
            return false;
        }

        if (m_dustAmount != null) {
            RuneEntityData reData = null;
            RuneData rData = null;
            Rune rune = null;

            // The rune lookup, and with it the rejection of an unknown ID, happens only when the
            // dust label is assigned.
            if (!GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.GetRuneDatasFromInventoryID(m_runeInvId, out rune, out reData, out rData)) {
                return false;
            }

            int dustAmount = PhoenixGame.CurrentGameData.GetRuneDustAmount(rune, reData, rData);

            // Passing true includes inactive children, so previews in hidden parts of the pop-up
            // are rebuilt too.
            var builders = GetComponentsInChildren<UIRuneBuilderBehaviour>(true);

            if (builders != null) {
                for (int i = 0; i < builders.Length; ++i) {
                    builders[i].Rebuild(m_runeInvId);
                }
            }

            m_dustAmount.text = "+" + dustAmount.ToString();
        }

        if (m_runeAnimation != null) {
            m_runeAnimation.SetInteger("Animation", 0);
        }

        if (m_runePopupAnimation != null) {
            m_runePopupAnimation.SetInteger("Animation", 0);
        }

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        return true;
    }

    public void OnYes() {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null) {
            return;
        }

        if(m_runeAnimation != null) {
            m_runeAnimation.SetInteger("Animation", 1);
        }
        if(m_runePopupAnimation != null) {
            m_runePopupAnimation.SetInteger("Animation", 1);
        }

        if(m_audioSource != null && UIBehaviour.Instance != null) {
            // Routes the sound through the UI mixer group before playing it.
            m_audioSource.outputAudioMixerGroup = UIBehaviour.Instance.GetUIAudioGroup();
            m_audioSource.Play();
        }
    }

    public void OnCollect() {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null) {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_runeDisenchance " + m_runeInvId);
        game.CommandsManager.QueueCommandLine("g_popPopUp");
        // The second pop also closes whatever pop-up lies under this one; OnNo pops only once.
        game.CommandsManager.QueueCommandLine("g_popPopUp");
    }
    
    public void OnNo() {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null) {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_popPopUp");
    }
}
