/*
 * First step of device linking. It hides the background, the title bar and the back and close
 * buttons, so only its two choices lead away. OnOldDevice pushes linkDevice3 and OnNewDevice
 * pushes linkDevice2.
 */
using DalviVan;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;

public class UILinkDeviceChooseDevicePopUpBehaviour : UIPopUpWindowBehaviour
{
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetBackgroundEnabled((false));
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        return true;
    }


	public void OnOldDevice()
	{
        // The null-conditional gives null when the framework instance is missing, and then nothing
        // is queued.
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null)
        {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_pushPopUp linkDevice3");
	}

    public void OnNewDevice()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (game == null)
        {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_pushPopUp linkDevice2");
    }
}
