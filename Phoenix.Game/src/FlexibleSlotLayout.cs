/*
 * A square UI slot that resizes itself on request. It keeps a static count of all enabled
 * instances, which FlexibleSlotsLayout uses to divide the screen width.
 */
using UnityEngine;

public class FlexibleSlotLayout : MonoBehaviour
{
    public static int FlexibleChildCount { get; private set; }

    public void UpdateSize(float size)
    {
        RectTransform rect = GetComponent<RectTransform>();
        if (rect == null)
            return;
        rect.sizeDelta = new Vector2(size, size);
    }

    private void OnEnable()
    {
        FlexibleChildCount++;
    }

    private void OnDisable()
    {
        FlexibleChildCount--;
    }
}
