/*
 * Pop-up telling the player that storage is full. The first parameter is read as a bool or an int.
 * A bool selects the rune lab message, and a true value shows the rune lab panel instead of the
 * battle panel. An int is a chapter remembered for GoToBattle. The second parameter marks the
 * pop-up as opened from PvP rewards, so OnOkButton closes only itself. A third parameter replaces
 * the message with that localization key.
 */
using UnityEngine;
using UnityEngine.UI;
using LocalizationKit;
using Phoenix;
using DalviVan.GameFramework.Unity;

public class UIMaxStorageReachedBehaviour : UIPopUpWindowBehaviour {

    [SerializeField] private Text m_message;
    [SerializeField] private GameObject m_battleRoot;
    [SerializeField] private GameObject m_runeLabRoot;

    int m_showChapter=-1;
    bool m_fromPvpRewards;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "") {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        bool inRuneLabFullscreen = false;
        if(popUpInitParams.Length!=0)
        {
            // The bool is tried first, so "true" or "false" never reach int parsing and
            // m_showChapter stays -1. Any other non-integer text makes int.TryParse write 0 into
            // m_showChapter and leaves the message unchanged.
            if(bool.TryParse( popUpInitParams[0], out inRuneLabFullscreen))
                m_message.text = Loc._("UI_MaxStorageReachedInRuneLab");
            else if(int.TryParse(popUpInitParams[0], out m_showChapter))
                m_message.text = Loc._("UI_MaxStorageReachedMessage");
        }
        else
            m_message.text = Loc._("UI_MaxStorageReachedMessage");

        if(popUpInitParams.Length>1)
            bool.TryParse(popUpInitParams[1],out m_fromPvpRewards);
        if(popUpInitParams.Length>2)
			m_message.text=Loc._(popUpInitParams[2]);

        m_battleRoot.SetActive(!inRuneLabFullscreen);
        m_runeLabRoot.SetActive(inRuneLabFullscreen);
        return true;
    }

    public void GoToBattle()
    {
        var instance = GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance;
        var engine = instance.GameInstance;

        if (engine == null)
            return;

        // -1 means no chapter was given; any other value is handed to the adventure pop-up before
        // the map opens.
        if (m_showChapter != -1) {
            UIAdventurePopUpBehaviour.ChapterToOpen = m_showChapter;
        }

        engine.CommandsManager.QueueCommandLine ("g_popAllPopUps");

        UIBehaviour.Instance.ShowAdventureMap (true);
    }

    public void OnOkButton()
    {
        var instance = GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance;
        var engine = instance.GameInstance;

        if (m_fromPvpRewards)
        {
            engine.CommandsManager.QueueCommandLine("g_popPopUp");
            return;
        }
        engine.CommandsManager.QueueCommandLine("g_popAllPopUps");
        // Outside the PvP rewards case, OK clears the whole pop-up stack and opens the rune lab.
        engine.CommandsManager.QueueCommandLine("g_pushPopUp runeLab");
    }
}
