/*
 * Shows a spell's range as a circle through the game framework's shared RangeRenderer, centred
 * where the mouse ray hits the scene, and hides it after a delay. DisplayRange stores the radius,
 * marks the display visible, draws it once and starts a timer coroutine. Both DisableRange and the
 * timer's end go through Hide, which turns the renderer off and clears the visible flag.
 */
using UnityEngine;
using System.Collections;
using DalviVan;
using Phoenix;
using DalviVan.GameFramework.Unity;
using System.Collections.Generic;

public class SpellRangeBehaviour : MonoBehaviour {

    float m_range;
    bool m_visible;
    TerritoryBorder m_territoryBoarder;

    /// <summary>
    /// A call while a range is already shown first cancels the pending timer and hides the old
    /// circle, so the new time in seconds counts from zero.
    /// </summary>
    public void DisplayRange(float range, float time=2)
    {
        if (m_visible)
        {
            DisableRange();
        }

        m_range = range;
        m_visible = true;
        ShowRange();
        StartCoroutine(DisableRangeAfter(time));
    }

    public void DisableRange()
    {
        // Stops every coroutine on this component, including a pending DisableRangeAfter, so an
        // old timer cannot hide a newer display.
        StopAllCoroutines();
        Hide();
    }

    public void ShowRange()
    {
        // Does nothing unless DisplayRange has marked the range visible.
        if (!m_visible)
        {
            return;
        }

        Vector3 _mousePos = Input.mousePosition;
        Ray _ray = Camera.main.ScreenPointToRay(_mousePos);
        RaycastHit _hit;
        // When the ray hits nothing, the renderer is left untouched for this call.
        if (!Physics.Raycast(_ray, out _hit, float.PositiveInfinity, int.MinValue))
        {
            return;
        }
        Vector3 pos = _ray.GetPoint(_hit.distance);

        var borderRenderer = (GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior).RangeRenderer;
        borderRenderer.SetParams(true, pos, 0.0001f, m_range);
    }

    void Awake()
    {
        m_territoryBoarder = FindObjectOfType<TerritoryBorder>();
    }

    void Hide()
    {
        var borderRenderer = (GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior).RangeRenderer;
        borderRenderer.Enable = false;
        m_visible = false;
    }

    IEnumerator DisableRangeAfter(float time)
    {
        yield return new WaitForSeconds(time);
        Hide();
    }
}
