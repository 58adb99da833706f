/*
 * Wraps a circular context menu for a shop building. The two public methods switch confirmation on
 * and off when a menu is assigned, and destroying this object also destroys the menu's whole
 * GameObject.
 */
using UnityEngine;
using Phoenix;

public class UIShopBuildingVisualBehaviour : MonoBehaviour {

    public UICircularContextMenuBehaviour m_contextMenuBehaviour;

    public void EnableConfirmation() {
        if(m_contextMenuBehaviour != null) {
            m_contextMenuBehaviour.EnableConfirmation();
        }
    }

    public void DisableConfirmation() {
        if (m_contextMenuBehaviour != null) {
            m_contextMenuBehaviour.DisableConfirmation();
        }
    }

    private void OnDestroy() {
        if(m_contextMenuBehaviour != null) {
            GameObject.Destroy(m_contextMenuBehaviour.gameObject);
        }
    }

    public void Init(UnityEngine.Events.UnityAction aCancel, UnityEngine.Events.UnityAction aConfirm, BuildingEntityData bed) {

	}
}
