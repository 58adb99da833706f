using UnityEngine;
using DalviVan;
using Phoenix;

/// <summary>
/// The protection shop pop-up has no logic of its own. It hides the title bar and background, and
/// always reports success whatever the base initialise returns.
/// </summary>
public class UIProtectionPopUp : UIPopUpWindowBehaviour {

    /// <summary>
    /// Initialize protection popup.
    /// </summary>
    /// <param name="popUpManager">Pop up manager</param>
    /// <param name="popUpInitParams">Pop-up parameters</param>
    /// <param name="popupName">Optional pop-up name parameter</param>
    /// <returns>Whether operation succeeded or not</returns>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "") {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        return true;
    }
}
