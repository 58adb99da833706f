/*
 * Sizes a row of FlexibleSlotLayout children once at start. It divides the canvas width minus a
 * center offset by the count of enabled slots and clamps the result to a min/max size. It then
 * lerps the layout group's spacing by where that size falls in the range. Finally it resizes its
 * own rect and every child to match.
 */
using UnityEngine;
using Phoenix;

public class FlexibleSlotsLayout : MonoBehaviour
{
    [SerializeField]
    private float m_minChildSize = 120;
    [SerializeField]
    private float m_maxChildSize = 170;
    [SerializeField]
    private float m_minSpacing = -22;
    [SerializeField]
    private float m_maxSpacing = 40;
    [SerializeField]
    private float m_centerOffset = 20;

	// Use this for initialization
	void Start ()
    {
        UpdateSizes();
    }

    private void UpdateSizes()
    {
        FlexibleSlotLayout[] slots = GetComponentsInChildren<FlexibleSlotLayout>();
        RectTransform screenRect = GetComponentInParent<Canvas>().GetComponent<RectTransform>();
        int cnt = slots.Length;
        if (cnt == 0)
            return;

        // The divisor is the global count of enabled slots, not cnt, so slots in other rows share
        // the width too. Example: 1080 width, 20 offset, 8 slots gives 132.5.
        float neededSpace = (screenRect.sizeDelta.x - m_centerOffset) / FlexibleSlotLayout.FlexibleChildCount;

        neededSpace = Mathf.Clamp(neededSpace, m_minChildSize, m_maxChildSize);
        UpdateSpacing(neededSpace);
        UpdateRectTransform(neededSpace, cnt);

        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].UpdateSize(neededSpace);
        }
    }

    private void UpdateSpacing(float neededSpace)
    {
        // Example: 132.5 gives t = 12.5 / 50 = 0.25, so spacing is -22 + 0.25 × 62 = -6.5.
        float t = (neededSpace - m_minChildSize) / (m_maxChildSize - m_minChildSize);
        float spacing = Mathf.Lerp(m_minSpacing, m_maxSpacing, t);
        GetComponentInChildren<UnityEngine.UI.HorizontalLayoutGroup>().spacing = spacing;
    }

    private void UpdateRectTransform(float neededSpace, int items)
    {
        var rect = GetComponent<RectTransform>();
        // The anchored position is saved and restored around the size change so the row keeps its
        // place.
        var localPosition = rect.anchoredPosition;
        rect.sizeDelta = new Vector2(neededSpace * items, neededSpace);
        rect.anchoredPosition = localPosition;
    }
}
