/*
 * Scrolls a horizontal chapter map so the latest available mission is in view, then initializes
 * its mission buttons. The buttons within three places of the focused one are initialized right
 * away. A coroutine then initializes every button again, in order, waiting a frame after each one
 * whose Initialize returns true.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections;
using UnityEngine;

class UIChapterBehaviour : MonoBehaviour
{
    #region private variables

    [SerializeField]
    private UISoloModeButtonBehaviour[] m_missionButtons;

    UIAdventurePopUpBehaviour m_adventurePopup;
    #endregion

    #region public methods
    
    /// <summary>
    /// The adventure pop-up must be stored before SetPosition runs, because every button is
    /// initialized with it. If no buttons are assigned, the ones found in children are used.
    /// </summary>
    public void Initialize(UIAdventurePopUpBehaviour adventurePopup)
    {
        if (m_missionButtons == null || m_missionButtons.Length == 0)
        {
            m_missionButtons = GetComponentsInChildren<UISoloModeButtonBehaviour>();
        }

        m_adventurePopup = adventurePopup;

        SetPosition();
    }

    #endregion

    #region private methods

    /// <summary>
    /// levelToFocus ends as the last available mission in array order, or 0 if none is available.
    /// The window is the focus plus or minus three, clamped to the array: focus 5 with 20 buttons
    /// gives 2 to 8, and focus 1 gives 0 to 4.
    /// </summary>
    private void SetPosition()
    {
        if(m_missionButtons == null || m_missionButtons.Length == 0)
        {
            PhoenixLog.LogError("UIChapterBehaviour: Cannot set position!");
            return;
        }

        int levelToFocus = 0;

        var soloManager = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager;

        for(int i = 0; i < m_missionButtons.Length; ++i)
        {
            if(m_missionButtons[i] == null)
            {
                continue;
            }

            var soloMapData = PhoenixGame.SoloMapsManager.FindDataByID(m_missionButtons[i].MissionID);

            if(soloMapData != null)
            {
                if(soloManager.IsMissionAvailable(soloMapData))
                {
                    levelToFocus = i;
                }
            }
        }
        
        int offsetStart = Mathf.Clamp(levelToFocus - 3, 0, m_missionButtons.Length - 1);
        int offsetEnd = Mathf.Clamp(levelToFocus + 3, 0, m_missionButtons.Length - 1);
        for (int i = offsetStart; i <= offsetEnd; ++i)
        {
            if(m_missionButtons[i] == null)
                continue;

            m_missionButtons[i].Initialize(m_adventurePopup);
        }

        var contentTransform = GetComponent<RectTransform>();
        var contentPosition = m_missionButtons[levelToFocus].GetComponent<RectTransform>().position;
        var canvasRect = UIBehaviour.Instance.transform.FindChild("Canvas").GetComponent<RectTransform>();

        // The content may move at most half of its extra width beyond the canvas. With content
        // 3000 wide and canvas 1000, the x offset is clamped to between -1000 and 1000, using the
        // negative of the focused button's position.
        var maxOffset = (contentTransform.sizeDelta.x - canvasRect.sizeDelta.x) / 2.0f;

        contentPosition.y = 0;
        contentPosition.x = Mathf.Clamp(-contentPosition.x, -maxOffset, maxOffset);

        GetComponent<RectTransform>().anchoredPosition = contentPosition;

        StartCoroutine(InitializeButtons());
    }

    private IEnumerator InitializeButtons()
    {
        for (int i = 0; i < m_missionButtons.Length; ++i)
        {
            if (m_missionButtons[i] == null)
                continue;

            if(m_missionButtons[i].Initialize(m_adventurePopup) == true)
            {
                //After initialization if the objects is active we need to wait one frame to give it chance to initialize before next one... it gives smoother experience at low fps
                yield return null;
            }
        }
    }

    #endregion
}
