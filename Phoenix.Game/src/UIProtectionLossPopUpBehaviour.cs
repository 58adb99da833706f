/*
 * Shows a pop-up whose button sends the player to battle preparation, optionally for a battle id
 * given as the first init parameter. Initialize stores the id and then wires the button, and the
 * click handler reads that stored field when it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework.Unity;
using DalviVan;

public class UIProtectionLossPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Button m_actionButton;

    private uint m_battleId;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        // Reset so that a reused window opened without an id falls back to the id-less command.
        m_battleId = 0;

        if (popUpInitParams.Length > 0 && !string.IsNullOrEmpty(popUpInitParams[0]))
        {
            if (!uint.TryParse(popUpInitParams[0], out m_battleId))
            {
                PhoenixLog.LogWarning("Opponent id is not correct");
                return false;
            }
        }
        
        ConnectButtonAction();

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        return true;
    }

    private void ConnectButtonAction()
    {
        m_actionButton.onClick.RemoveAllListeners();
        m_actionButton.onClick.AddListener(() => {
            // A stored 0 means no id: 0 gives "g_pushPopUp preparation battle", and 42 gives
            // "g_pushPopUp preparation battle 42".
            var battleId = m_battleId == 0 ? "" : $" {m_battleId}";
            PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
            game.CommandsManager.QueueCommandLine($"g_pushPopUp preparation battle{battleId}");
        });
    }
}
