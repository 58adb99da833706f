/*
 * Initializes the base pop-up and hides its title bar and background, returning false when base
 * initialization fails.
 */
using UnityEngine;
using LocalizationKit;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIOpponentNotFoundPopUpBehaviour : UIPopUpWindowBehaviour {
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName="")
    {
		if (!base.Initialize(popUpManager, popUpInitParams, popupName))
			return false;

		SetTitleBarEnabled (false);
		SetBackgroundEnabled (false);
        return true;
    }
}
