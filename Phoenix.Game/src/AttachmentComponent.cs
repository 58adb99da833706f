/*
 * Groups optional attachment points on an object (health bar, buff, aura, bullet spawn and target,
 * shot effect, canvas) and shows or hides their contents with one call.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

[DisallowMultipleComponent]
public class AttachmentComponent : MonoBehaviour
{
    public Transform m_healthBar;
    public Transform m_buff;
    public Transform m_aura;
    public Transform m_bulletSpawn;
    public Transform m_bulletTarget;
    public Transform m_shotEffect;
    public Transform m_canvas;

    /// <summary>
    /// Only the direct children are toggled. The parent transform stays active, so it remains
    /// usable as an anchor.
    /// </summary>
    private void SetActiveOnChildren(Transform parent, bool val)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            parent.GetChild(i).gameObject.SetActive(val);
        }
    }

    /// <summary>
    /// Slots left unassigned are skipped.
    /// </summary>
    public void SetActive(bool val)
    {
        if (m_healthBar != null)
        {
            SetActiveOnChildren(m_healthBar, val);
        }

        if (m_buff != null)
        {
            SetActiveOnChildren(m_buff, val);
        }

        if (m_aura != null)
        {
            SetActiveOnChildren(m_aura, val);
        }

        if (m_bulletSpawn != null)
        {
            SetActiveOnChildren(m_bulletSpawn, val);
        }

        if (m_bulletTarget != null)
        {
            SetActiveOnChildren(m_bulletTarget, val);
        }

        if (m_shotEffect != null)
        {
            SetActiveOnChildren(m_shotEffect, val);
        }

        if (m_canvas != null)
        {
            SetActiveOnChildren(m_canvas, val);
        }
    }
}
