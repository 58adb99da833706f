/*
 * Tells the player how many gems they lack. The required amount comes from the first parameter,
 * and the shortfall against the player's Hard1 resource is formatted into a localized message.
 * That message is split at each "<image>" marker and newline, and the pieces are written to the
 * text boxes in order.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIMissingGemsPopUpBehaviour : UIPopUpWindowBehaviour {

    [SerializeField] Text[] m_textBoxes;

	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName="")
    {
        if (popUpInitParams.GetLength(0) < 1)
        {
            return false;
        }
        int gems =
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.ResourceManager.GetResource(CurrencyType.Hard1);

        int requiredGems = -1;
        // -1 is rejected as well, and base initialization runs only after these checks, so a
        // rejected pop-up is never base-initialized.
        if (!int.TryParse(popUpInitParams[0], out requiredGems) || requiredGems == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }

        // For example, 120 required with 50 held formats 70.
        string missingGemsMessage = string.Format(LocalizationKit.Loc._("UI_MissingGemsMessage"), (requiredGems - gems));
        string[] missingGemsMessageParts = missingGemsMessage.Split(new string[] { "<image>", "\n" }, System.StringSplitOptions.None);
        // Pieces beyond the number of text boxes are dropped.
        for (int i = 0; i < Mathf.Min(missingGemsMessageParts.Length, m_textBoxes.Length); i++)
        {
            m_textBoxes[i].text = missingGemsMessageParts[i];
        }
		base.Initialize(popUpManager, popUpInitParams,popupName);

		SetBackgroundEnabled(false);
		SetTitleBarEnabled(false);
		SetBackButtonEnabled(false);
		SetCloseButtonEnabled(false);
        return true;
    }
}
