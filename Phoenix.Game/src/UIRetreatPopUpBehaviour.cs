/*
 * Retreat confirmation that opens only while a battle is running, with the title bar and
 * background hidden.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class UIRetreatPopUpBehaviour : UIPopUpWindowBehaviour
{
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Base initialization runs before the battle check, so a refused open still has the base
        // setup applied.
        base.Initialize(popUpManager, popUpInitParams, popupName);

        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        // Retreat opens only during the Running state of an active battle.
        if (game == null || game.BattleManager == null || game.BattleManager.BattleState != BattleManager.State.Running)
        {
            return false;
        }

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        return true;
    }
}
