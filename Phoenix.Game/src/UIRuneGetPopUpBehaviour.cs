/*
 * Opens a rune-drop popup. Initialize reads a rune data id from the first param, fails on an
 * unparsable or negative id or an unknown rune, and writes that rune's name into m_runeName when
 * it is assigned.
 */
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIRuneGetPopUpBehaviour : UIPopUpWindowBehaviour
{
    public Text m_runeName;
    public Text m_runeDescription;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);
        SetTitle("Rune Drop");
        int result = -1;
        if (!int.TryParse(popUpInitParams[0], out result) || result < 0)
        {
            return false;
        }
        RuneData runeData = PhoenixGame.RuneManager.FindDataByID(result);
        if (runeData == null)
        {
            return false;
        }
        if (m_runeName != null)
        {
            m_runeName.text = runeData.Name;
        }
        return true;
    }
}
