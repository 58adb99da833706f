/*
 * Shows a localized network message whose pop-up refuses to be popped. The first parameter is the
 * message key. With exactly two parameters, the second is parsed as a bool and shows either the
 * loading indicator or the update-game button, never both.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UINetworkMessagePopUpBehaviour : UIPopUpWindowBehaviour {
    [SerializeField] Text m_mainMessage;

    [SerializeField] GameObject m_loadingIndicator;

    [SerializeField] GameObject m_updateGameButton;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName="") {
        base.Initialize(popUpManager, popUpInitParams, popupName);
        if (popUpInitParams.Length == 0)
        {
            PhoenixLog.LogError("Message parameter not provided");
            return false;
        }
        // With one parameter or more than two, both objects keep their current state.
        if (popUpInitParams.Length == 2)
        {
            bool showLoading = false;
            // Text that does not parse leaves showLoading false, so the update button is shown.
            bool.TryParse(popUpInitParams[1], out showLoading);
            bool showUpdateGame = !showLoading;

            m_loadingIndicator?.SetActive(showLoading);
            m_updateGameButton?.SetActive(showUpdateGame);
        }

        m_mainMessage.text = LocalizationKit.Loc._(popUpInitParams[0]);
        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);
        return true;
    }
    
    public void OnUpdateGameButtonClick()
    {
		LauncherBehaviour.OpenStore(true);
    }

    public override bool CanBePopped()
    {
        return false;
    }
}
