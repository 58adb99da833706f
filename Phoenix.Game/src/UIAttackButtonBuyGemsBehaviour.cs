/*
 * When a game instance exists, raises the building transaction failed event with the player's next
 * PvP opponent cost and a command that pushes the battle preparation pop up.
 */
using UnityEngine;


public class UIAttackButtonBuyGemsBehaviour : MonoBehaviour
{
    public void BuyGoldAndShowPrepPopUp()
    {
        var game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        // Displaying the building transaction failed PopUp
        game.InvokeBuildingActionTransactionFailed(-5, "g_pushPopUp preparation battle ", 0, game.Player.GetPvpNextPlayerCost(), 0);
    }
}
