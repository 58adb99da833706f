/*
 * Stores the parent multi-panel popup given to Initialize, and does nothing more.
 */
using UnityEngine;
using Phoenix;

public class UIGuildWarsPanelBehaviour : MonoBehaviour
{
    private UIGuildMultiPanelPopUpBehaviour m_parentPanel;
    
    public void Initialize(UIGuildMultiPanelPopUpBehaviour parent)
    {
        m_parentPanel = parent;
    }
}
