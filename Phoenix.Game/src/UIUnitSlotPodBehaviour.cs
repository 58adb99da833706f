/*
 * Shows the sprite at position count − 1 of m_mask on this object's Image, makes the image
 * transparent for a count of zero, and leaves it unchanged when count exceeds the list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIUnitSlotPodBehaviour : MonoBehaviour
{
    [SerializeField] private List<Sprite> m_mask = new List<Sprite>();

    public void SetPodCount(int count)
    {
        if (m_mask.Count < count) return;
        var image = this.GetComponent<Image>();

        if (count == 0)
        {
            image.sprite = null;
            image.color = new Color(0, 0, 0, 0);
            return;
        }
        image.sprite = m_mask[count - 1];
        image.color = new Color(1, 1, 1, 1);
    }
}
