/*
 * Displays a PvP reward as an amount plus one of three icons, chosen by a numeric reward type.
 * Initialize validates both parameters before it touches the UI or calls the base initialization,
 * so invalid input returns false and leaves the window unconfigured. Every icon is hidden first
 * and then at most one is shown, which keeps a reused window from showing a stale icon.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;
using Phoenix;
using DalviVan;

public class UIPvPRewardMeessagePopUpBehaviour : UIPopUpWindowBehaviour 
{
    [SerializeField]
    private Text m_amount;
    [SerializeField]
    private GameObject m_gemIcon;
    [SerializeField]
    private GameObject m_silverKeyIcon;
    [SerializeField]
    private GameObject m_goldKeyIcon;

    /// <summary>
    /// Initialize element
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Both parameters are required: the amount at index 0 and the key type at index 1.
        if (popUpInitParams.GetLength(0) < 2)
        {
            return false;
        }
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        int player_gems = game.Player.ResourceManager.GetResource(CurrencyType.Hard1);

        // -1 serves as the sentinel and is also rejected, so a literal "-1" parameter fails the
        // same way as unparsable text.
        int amount = -1;
        if (!Int32.TryParse(popUpInitParams[0], out amount) || amount == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }
        int keyType = -1;
        if (!Int32.TryParse(popUpInitParams[1], out keyType) || keyType == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }

        // Icon and label references are optional; any that are missing are skipped rather than
        // dereferenced.
        if (m_gemIcon != null)
        {
            m_gemIcon.SetActive(false);
        }
        if (m_silverKeyIcon != null)
        {
            m_silverKeyIcon.SetActive(false);
        }
        if (m_goldKeyIcon != null)
        {
            m_goldKeyIcon.SetActive(false);
        }

        // Types other than 0, 1 and 2 fall through, leaving every icon hidden.
        switch (keyType)
        {
            case 0: //gems      
                if (m_gemIcon != null)
                {
                    m_gemIcon.SetActive(true);
                }
                break;
            case 1: //silver key
                if (m_silverKeyIcon != null)
                {
                    m_silverKeyIcon.SetActive(true);
                }
                break;
            case 2: //gold key
                if (m_goldKeyIcon != null)
                {
                    m_goldKeyIcon.SetActive(true);
                }
                break;
        }

        if (m_amount != null) m_amount.text = amount.ToString();

        // Base initialization and the chrome changes run only after all parameters have been
        // accepted and the content has been set.
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        return true;
    }
}
