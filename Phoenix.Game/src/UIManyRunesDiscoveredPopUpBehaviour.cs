/*
 * Shows one panel per discovered rune. Each init parameter is parsed as a rune index and passed to
 * the panel at the same position. Panels without a parameter are hidden, and the content width is
 * sized to fit the parameter count.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIManyRunesDiscoveredPopUpBehaviour : UIPopUpWindowBehaviour {

    [SerializeField] UIRuneDiscoveredPanelBehaviour[] m_runePanels;
    [SerializeField] RectTransform m_contentRoot;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName="") {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitle("You discovered");
        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        for (int i = 0; i < m_runePanels.Length; i++)
        {
            if (i < popUpInitParams.Length)
            {
                int index = -1;
                // A parameter that fails to parse leaves its panel neither initialized nor hidden.
                if (int.TryParse(popUpInitParams[i], out index))
                    m_runePanels[i].Initialize(index);
            }
            else
            {
                m_runePanels[i].HidePanel();
            }
        }

        if (m_contentRoot != null)
        {
            // Parameter count times the first panel's width, so 3 parameters with 200-wide panels
            // give 600; extra parameters beyond the panel count still widen it.
            m_contentRoot.sizeDelta = new Vector2(popUpInitParams.Length * m_runePanels[0].GetComponent<RectTransform>().sizeDelta.x, m_contentRoot.sizeDelta.y);
        }
        return true;
    }
}
