/*
 * Level-up popup. Initialize requires at least one parameter, shows it as the level value, hides
 * the title bar and background, and plays the popup clip. ClosePopUp queues g_popPopUp, and
 * OnDisable stops the sound.
 */
using DalviVan;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;

public class UILevelUpPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_levelValue;

    [SerializeField]
    private AudioClip m_popupClip;

    [SerializeField]
    private AudioSource m_audioSource;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Returns false before the base popup is initialized when no level is passed.
        if (popUpInitParams.Length < 1)
        {
            return false;
        }

        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);
        SetBackgroundAlpha(0.7f);

        m_levelValue.text = popUpInitParams[0];

        PlaySound();
        return true;

    }

    public void ClosePopUp()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_popPopUp");
    }

    private void PlaySound()
    {
        if (m_audioSource != null)
        {
            if (UIBehaviour.Instance != null)
            {
                // Routes the clip through the UI mixer group when the UI manager exists; otherwise
                // the source keeps its assigned group.
                m_audioSource.outputAudioMixerGroup = UIBehaviour.Instance.GetUIAudioGroup();
            }
            m_audioSource.clip = m_popupClip;
            m_audioSource.Play();
        }
    }

    private void OnDisable()
    {
        if (m_audioSource != null)
        {
            m_audioSource.Stop();
        }
    }
}
