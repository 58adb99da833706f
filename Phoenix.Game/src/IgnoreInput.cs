/*
 * Canvas raycast filter that accepts a hit only over one of this object's descendant rect
 * transforms. With m_ignoreChildren set, any descendant counts; otherwise only those listed in
 * m_ignoredList. A point over this object alone is rejected.
 */
using UnityEngine;
using System.Collections.Generic;

public class IgnoreInput : MonoBehaviour , ICanvasRaycastFilter
{
    [SerializeField]
    public bool m_ignoreChildren = true;

    [SerializeField]
    public List<GameObject> m_ignoredList;

    public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        // Descendants are fetched only when one of the two options could match.
        RectTransform[] rect = (m_ignoreChildren || m_ignoredList != null) ? GetComponentsInChildren<RectTransform>() : null;
        for (int i = 0; rect != null && i < rect.Length; ++i)
        {
            if (rect[i].gameObject == this.gameObject)
                continue;

            if (RectTransformUtility.RectangleContainsScreenPoint(rect[i], screenPoint, eventCamera))
            {
                if(m_ignoreChildren || (m_ignoredList != null && m_ignoredList.Contains(rect[i].gameObject) ) )
                    return true;
            }
        }
        return false;
    }
}
