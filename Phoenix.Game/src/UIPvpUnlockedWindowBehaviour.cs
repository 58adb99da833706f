/*
 * Shows a PvP-unlocked notice with stripped-down chrome that reports it cannot be popped. The
 * player leaves it through OnAccept, which clears the pop-up stack and may then open name entry.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class UIPvpUnlockedWindowBehaviour : UIPopUpWindowBehaviour
{
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;

        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetTitleBarMainEnabled(false);
        SetBackgroundEnabled(false);

        SetBackButtonEnabled(false);

        return true;
    }

    public void OnAccept()
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        if (game == null)
        {
            return;
        }
        game.CommandsManager.QueueCommandLine("g_popAllPopUps");
        
        // A name starting with "Player" queues the enterName pop-up after the pop-all command, so
        // it opens once the stack has been cleared.
        if (game.Player.Name.StartsWith("Player"))
        {
            game.CommandsManager.QueueCommandLine("g_pushPopUp enterName");
        }
    }

    public override bool CanBePopped()
    {
        return false;
    }
}
