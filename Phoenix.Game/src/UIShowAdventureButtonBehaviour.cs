/*
 * Handles two buttons: one toggles the adventure map through UIBehaviour, the other leads toward a
 * battle by starting it directly or by pushing a popup.
 */
using Phoenix;
using DalviVan;
using UnityEngine;


class UIShowAdventureButtonBehaviour : MonoBehaviour
{
  public void ShowAdventure(bool enable)
  {
    var gameInstance = PhoenixGameFramworkBehavior.Instance.GameInstance;
 
    UIBehaviour.Instance.ShowAdventureMap(enable);
  }

  public void ShowPreparation()
  {
    var gameInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

    // Resets CurrentSoloMission to -1 before any check, whereas the solo mission buttons set it to
    // a map ID.
    gameInstance.CurrentSoloMission = -1;

    // Checks run in order: maintenance, then protection, then army auto-setup; each of the first
    // two only pushes its popup and returns.
    if (PhoenixGame.IsBattleMaintenance)
    {
      DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand(
        string.Format("g_pushPopUp pvpMaintenance"));
      return;
    }

    if (gameInstance.Player.HasProtection())
    {
      DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand(string.Format("g_pushPopUp protectionLoss"));
      return;
    }

    if (gameInstance.Player.IsArmyAutosetupPossible())
    {
      gameInstance.Player.Army.ApplyArmyAutoSetup();
      DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.StartBattle(0);
    }
    else
    {
      DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand(
        string.Format("g_pushPopUp preparation battle"));
    }
  }
}
