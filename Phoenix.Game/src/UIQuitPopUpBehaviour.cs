/*
 * Asks whether to quit. OnYes exits the application and OnNo queues a pop of this window; because
 * CanBePopped returns false, these two buttons are the way out.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class UIQuitPopUpBehaviour : UIPopUpWindowBehaviour 
{

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // A failed base initialization is passed on, and the chrome is left untouched.
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
        {
            return false;
        }

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        return true;
    }

    public void OnYes()
    {
        Application.Quit();
    }

    public void OnNo()
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        if(game == null)
        {
            return;
        }

        game.CommandsManager.QueueCommandLine("g_popPopUp");
    }

    public override bool CanBePopped()
    {
        return false;
    }
}
