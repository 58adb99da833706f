/*
 * Extends the UI button with press-and-hold notifications. A press fires the down event at once,
 * and keeping the pointer down fires the hold event over and over once a threshold has passed. The
 * pointer callbacks set and clear a shared hold flag and reset the elapsed time. The per-frame
 * update reads that flag to count time and decide when to raise the hold event.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;
using Phoenix;

[AddComponentMenu("GardeTia/UI/PhoenixButton")]
public class PhoenixButton : Button
{
    /// <summary>
    /// The former-name attributes keep values that were saved under the older field names when
    /// scenes or prefabs are loaded.
    /// </summary>
    [FormerlySerializedAs("onHold")]
    [SerializeField]
    private ButtonHoldEvent m_OnHold = new ButtonHoldEvent();
    [FormerlySerializedAs("onDown")]
    [SerializeField]
    private ButtonDownEvent m_OnDown = new ButtonDownEvent();

    /// <summary>
    /// Seconds the pointer must stay down before hold events start.
    /// </summary>
    [SerializeField]
    private float ThresholdTime = 0.5f;

    /// <summary>
    /// Seconds between hold events once the threshold has been reached.
    /// </summary>
    [SerializeField]
    private float Interval = 0.2f;

    private bool m_hold;
    private float m_currentTime;
    /// <summary>
    /// Time since the last hold event; it is reset only after a hold event fires, not on a new
    /// press, so its value carries over from one press to the next.
    /// </summary>
    private float m_intervalCounter;

    public ButtonHoldEvent onHold
    {
        get { return m_OnHold; }
        set { m_OnHold = value; }
    }

    public ButtonDownEvent onMouseDown
    {
        get { return m_OnDown; }
        set { m_OnDown = value; }
    }

    [Serializable]
    public class ButtonHoldEvent : UnityEvent {}

    [Serializable]
    public class ButtonDownEvent : UnityEvent {}

    void Start()
    {
        base.Start();
    }

    /// <summary>
    /// The elapsed time is reset and the button marked held before the down event is raised, so
    /// hold timing counts from this press.
    /// </summary>
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        m_currentTime = 0.0f;
        m_hold = true;
        onMouseDown.Invoke();
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        m_hold = false;
    }

    /// <summary>
    /// With the defaults (threshold 0.5, interval 0.2) and a counter at 0, the first frame past 0.5
    /// s does not fire, because the counter is below 0.2. The counter then grows, so the first hold
    /// event comes at about 0.7 s and then about every 0.2 s. Each firing resets the counter before
    /// this frame's delta is added to it.
    /// </summary>
    void Update()
    {
        if (!m_hold)
            return;

        if (m_currentTime >= ThresholdTime)
        {
            if (m_intervalCounter >= Interval)
            {
                onHold.Invoke();
                m_intervalCounter = 0.0f;
            }

            m_intervalCounter += Time.deltaTime;
        }

        m_currentTime += Time.deltaTime;
    }

    /// <summary>
    /// Clearing the flag here stops hold events when the button is disabled while pressed.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        m_hold = false;
    }
}
