/*
 * Shows a pop-up announcing a new league. The first init parameter is parsed as a league ID, that
 * league's localized title is written to the label, and a sound plays through the UI audio group.
 * Initialization fails when the parameter is missing or not an integer, or when it names no league
 * record or one whose ID is 0. Closing queues a command on the game's command queue, and disabling
 * stops the sound.
 */
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class UILeagueUpPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_nextLeague;

    [SerializeField]
    private AudioClip m_popupClip;
    [SerializeField]
    private AudioSource m_audioSource;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // An empty parameter array fails before base initialization runs.
        if (popUpInitParams.Length < 1)
            return false;

        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);
        SetBackgroundAlpha(0.7f);

        int leagueId = 0;
        if (popUpInitParams.Length == 0 || !int.TryParse(popUpInitParams[0], out leagueId))
            return false;

        if (!SetupLeagueName(leagueId))
            return false;
        
        PlaySound();

        return true;
    }

    private bool SetupLeagueName(int leagueId)
    {
        LeaguesData data = PhoenixGame.LeaguesDataManager.FindDataByID(leagueId);

        // A record with ID 0 counts as no league.
        if (data == null || data.ID == 0)
            return false;

        if (m_nextLeague != null)
            m_nextLeague.text = LocalizationKit.Loc._(data.TitleId);

        return true;
    }

    public void ClosePopUp()
    {
        PhoenixGame game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
            return;

        // The pop-up is removed through the game's command queue, not directly, and nothing
        // happens without a running game.
        game.CommandsManager.QueueCommandLine("g_popPopUp");
    }

    private void PlaySound()
    {
        if (m_audioSource != null)
        {
            // The clip goes through the UI audio group when a UI instance exists; otherwise the
            // source keeps its current output.
            if (UIBehaviour.Instance != null)
                m_audioSource.outputAudioMixerGroup = UIBehaviour.Instance.GetUIAudioGroup();
            m_audioSource.clip = m_popupClip;
            m_audioSource.Play();
        }
    }

    private void OnDisable()
    {
        if (m_audioSource != null)
            m_audioSource.Stop();
    }
}
