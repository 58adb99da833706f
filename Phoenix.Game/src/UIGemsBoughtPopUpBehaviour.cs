using System;
using UnityEngine;
using UnityEngine.UI;
using LocalizationKit;
using DalviVan;
using Phoenix;

/// <summary>
/// Shows how many gems a purchase added, using a localized format string with placeholder {0}.
/// </summary>
public class UIGemsBoughtPopUpBehaviour : UIPopUpWindowBehaviour {

    [SerializeField]
    Text m_message;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "") {

        if (popUpInitParams.GetLength(0) < 1) {
            return false;
        }

        int gemChange = -1;

        //trytogeth the values
        if (!Int32.TryParse(popUpInitParams[0], out gemChange) || gemChange == -1) {
            PhoenixLog.LogError("Invalid number of parameters!");
            return false;
        }

        //the message itself is set up in the localization file
        string message = Loc._("UI_GemsBoughtMessage");

        //format the message so it could be shown
        m_message.text = string.Format(message, gemChange);

        // The base initialise runs after the message is set, and its result is ignored, so the
        // pop-up opens even if the base fails.
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        return true;
    }
}
