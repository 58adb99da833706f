using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Phoenix;
using LocalizationKit;
using DalviVan;
using DalviVan.GameFramework.Unity;
#if UNITY_EDITOR
using UnityEditor.Events;
#endif

public class UIMessagePopUpBehaviour : UIPopUpWindowBehaviour{
	[SerializeField] Text m_messageLabel;

	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName="")
    {
		if (!base.Initialize(popUpManager, popUpInitParams, popupName))
			return false;

		SetTitleBarEnabled (false);
		SetBackgroundEnabled (false);
        if (popUpInitParams.Length == 0)
            return false;

		m_messageLabel.text =Loc._(popUpInitParams[0]);
		return true;
    }
	
    public void OKClicked()
    {
        var instance = GameFrameworkBehavior<PhoenixGame>.Instance;
        PhoenixGame phoenixGame = instance.GameInstance;
        if (phoenixGame == null)
            return;

        phoenixGame.CommandsManager.QueueCommandLine("g_popPopUp");
    }
}
