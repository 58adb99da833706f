/*
 * Moves a shop category tab down by a fixed offset and swaps in its active sprite when it is
 * selected, and undoes both when it is deselected. Selecting a tab also brings it to the front and
 * tells every other category under the same parent to deselect. Start captures the resting Y
 * position and original sprite that this toggling relies on.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopCategoryBehaviour : MonoBehaviour
{
    public float m_selectionOffset = 20f;
    public Sprite m_activeSprite;
    public bool m_isDefault;
    /// <summary>
    /// Static, so it is shared by every tab: each Start overwrites it, and all tabs use the Y of
    /// whichever one started last.
    /// </summary>
    private static float m_defaultY;
    private Sprite m_defaultSprite;
    private Image m_image;
    private bool m_selected;

    public void OnCategorySelect(bool state)
    {
        // Repeating the current state does nothing, which also ends the chain when HideOthers
        // calls back into tabs that are already deselected.
        if (m_selected == state)
        {
            return;
        }

        m_selected = state;
        RectTransform rectTransform = GetComponent<RectTransform>();
        if (rectTransform == null)
        {
            return;
        }

        Vector2 anchPos = rectTransform.anchoredPosition;
        // With a resting Y of 0 and the default offset of 20, a selected tab sits at -20 and a
        // deselected one returns to 0.
        anchPos.y = m_defaultY - (state ? m_selectionOffset : 0f);
        rectTransform.anchoredPosition = anchPos;

        //Change the highlight sprite
        if (m_image != null && m_activeSprite != null && m_defaultSprite)
        {
            m_image.sprite = (state ? m_activeSprite : m_defaultSprite);
        }

        if (state)
        {
            transform.SetAsLastSibling();
            HideOthers();
        }
    }

    private void HideOthers()
    {
        // GetComponentsInChildren without includeInactive returns only active components, so
        // inactive sibling tabs keep their state.
        UIShopCategoryBehaviour[] categories = transform.parent.GetComponentsInChildren<UIShopCategoryBehaviour>();
        if (categories == null)
        {
            return;
        }

        for (int i = 0; i < categories.Length; i++)
        {
            // Skips this tab so it is not immediately deselected again.
            if (!categories[i].gameObject.Equals(gameObject))
            {
                categories[i].OnCategorySelect(false);
            }
        }
    }

    private void Start()
    {
        var rectTransform = GetComponent<RectTransform>();
        if (rectTransform == null)
        {
            return;
        }

        m_defaultY = rectTransform.anchoredPosition.y;
        FindDefaultSprite();
    }

    private void FindDefaultSprite()
    {
        Image image = GetComponent<Image>();
        if (image == null)
        {
            return;
        }

        m_image = image;
        m_defaultSprite = image.sprite;
    }
}
