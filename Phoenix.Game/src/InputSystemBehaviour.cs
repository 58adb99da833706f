/*
 * Routes pointer events from Unity's OnMouse callbacks on this object to the most recently pushed
 * delegate on static per-event stacks, and keeps the server informed of user activity. OnMouseDown
 * records a press unless a touch is over blocking UI. OnMouseDrag turns that press into a drag
 * once the pointer leaves a screen-relative dead zone, and OnMouseUpAsButton reports a click only
 * for a press that never became a drag. The stacks are static, so all instances and callers share
 * them, while press and drag state belong to each instance. Activity goes through
 * SendActivityRefresh, throttled to one command per period, from both Update and a periodic
 * coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Phoenix;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputSystemBehaviour: MonoBehaviour
{
    /// <summary>
    /// Activity throttle in seconds: 5 * 60 = 300. It is both the minimum gap between sends and the
    /// coroutine's polling interval.
    /// </summary>
    public const int SEND_ACTIVITY_REFRESH_PERIOD = 5 * 60;

    [SerializeField] private LayerMask m_UIMask;

    public delegate void InputEventDelegate();
    /// <summary>
    /// Set by Update on any touch or key press and cleared only when SendActivityRefresh actually
    /// sends, so input that arrives inside the throttle window stays pending for the coroutine to
    /// send later.
    /// </summary>
    public static bool WasInputActive = false;
    /// <summary>
    /// Starts at the time the static fields are initialised, so the first send can happen only a
    /// full period after that.
    /// </summary>
    public static DateTime LastTimeActivityRefreshSend = DateTime.UtcNow;

    /// <summary>
    /// A list used as a stack: the last element is the active receiver and only it is invoked. The
    /// same scheme holds for the drag, move, pointer-down and pointer-up stacks, and each Top
    /// getter returns null when its stack is empty.
    /// </summary>
    private static List<InputEventDelegate> m_onClickStack = new List<InputEventDelegate>();

    public static InputEventDelegate TopOnClickReceiver
    {
        get
        {
            if (m_onClickStack.Count == 0)
            {
                return null;
            }
            return m_onClickStack[m_onClickStack.Count - 1];
        }
    }

    private static List<InputEventDelegate> m_onDragStack = new List<InputEventDelegate>();

    public static InputEventDelegate TopOnDragReceiver
    {
        get
        {
            if (m_onDragStack.Count == 0)
            {
                return null;
            }
            return m_onDragStack[m_onDragStack.Count - 1];
        }
    }

    private static List<InputEventDelegate> m_onMoveStack = new List<InputEventDelegate>();

    public static InputEventDelegate TopOnMoveReceiver
    {
        get
        {
            if (m_onMoveStack.Count == 0)
            {
                return null;
            }
            return m_onMoveStack[m_onMoveStack.Count - 1];
        }
    }

    private static List<InputEventDelegate> m_onPointerDownStack = new List<InputEventDelegate>();

    public static InputEventDelegate TopOnPointerDownReceiver
    {
        get
        {
            if (m_onPointerDownStack.Count == 0)
            {
                return null;
            }
            return m_onPointerDownStack[m_onPointerDownStack.Count - 1];
        }
    }

    private static List<InputEventDelegate> m_onPointerUpStack = new List<InputEventDelegate>();

    public static InputEventDelegate TopOnPointerUpReceiver
    {
        get
        {
            if (m_onPointerUpStack.Count == 0)
            {
                return null;
            }
            return m_onPointerUpStack[m_onPointerUpStack.Count - 1];
        }
    }

    void Start()
    {
        StartCoroutine(CheckForActivityCoroutine());
    }

    /// <summary>
    /// Runs for the component's lifetime, checking once immediately and then once per period, and
    /// sends only if input was seen since the last send. Example: a tap 100 s after a send is
    /// throttled in Update and leaves WasInputActive true, so a later poll or input sends it once
    /// 300 s have passed.
    /// </summary>
    IEnumerator CheckForActivityCoroutine()
    {
        while(true)
        {
            if(WasInputActive)
            {
                SendActivityRefresh();
            }
            yield return new WaitForSeconds(SEND_ACTIVITY_REFRESH_PERIOD);
        }
    }

    /// <summary>
    /// Marking activity before the throttled call keeps it pending if this send is skipped.
    /// </summary>
    void Update()
    {
        if(Input.touches.Length > 0 || Input.anyKeyDown)
        {
            WasInputActive = true;
            SendActivityRefresh();
        }
    }

    public static void SendActivityRefresh()
    {
        // With no game instance nothing is sent and WasInputActive stays set, so earlier activity
        // carries over until the game exists.
        if(PhoenixGameBehavior.Instance == null)
        { // we might be in login screen. skip it.
            return;
        }
        // Throttle: after a send at 0 s, any call before 300 s returns here.
        if((DateTime.UtcNow - LastTimeActivityRefreshSend).TotalSeconds < SEND_ACTIVITY_REFRESH_PERIOD)
        {
            return;
        }
        LastTimeActivityRefreshSend = DateTime.UtcNow;
        WasInputActive = false;
        PhoenixGameBehavior.Instance.ExecuteCommand("s_forceActivity");
    }

    public static void ClearOnClickStack()
    {
        m_onClickStack.Clear();
    }

    public static void PushOnClickReceiver(InputEventDelegate onClick)
    {
        m_onClickStack.Add(onClick);
    }

    /// <summary>
    /// List.Remove drops only the first delegate that compares equal, wherever it sits in the
    /// stack, and does nothing if none matches.
    /// </summary>
    public static void RemoveClickReceiver(InputEventDelegate onClick)
    {
        m_onClickStack.Remove(onClick);
    }

    /// <summary>
    /// Removes the top receiver; on an empty stack RemoveAt(-1) throws ArgumentOutOfRangeException.
    /// The other Pop methods have the same precondition.
    /// </summary>
    public static void PopOnClick()
    {
        m_onClickStack.RemoveAt(m_onClickStack.Count - 1);
    }

    /// <summary>
    /// Replaces the whole stack with one receiver, discarding earlier pushes.
    /// </summary>
    public static void SetOnClickReceiver(InputEventDelegate onClick)
    {
        ClearOnClickStack();
        PushOnClickReceiver(onClick);
    }

    public static void ClearOnDragStack()
    {
        m_onDragStack.Clear();
    }

    public static void PushOnDragReceiver(InputEventDelegate onDrag)
    {
        m_onDragStack.Add(onDrag);
    }

    public static void RemoveDragReceiver(InputEventDelegate onDrag)
    {
        m_onDragStack.Remove(onDrag);
    }

    public static void PopOnDrag()
    {
        m_onDragStack.RemoveAt(m_onDragStack.Count - 1);
    }

    public static void SetOnDragReceiver(InputEventDelegate onDrag)
    {
        ClearOnDragStack();
        PushOnDragReceiver(onDrag);
    }

    public static bool HasOnDragReceiver(InputEventDelegate onDrag)
    {
        return m_onDragStack.Contains(onDrag);
    }

    public static void PushOnPointerDownReceiver(InputEventDelegate onPointerDown)
    {
        m_onPointerDownStack.Add(onPointerDown);
    }

    public static void PopOnPointerDown()
    {
        m_onPointerDownStack.RemoveAt(m_onPointerDownStack.Count - 1);
    }

    public static void ClearOnPointerDownStack()
    {
        m_onPointerDownStack.Clear();
    }

    public static void PushOnPointerUpReceiver(InputEventDelegate onPointerUp)
    {
        m_onPointerUpStack.Add(onPointerUp);
    }

    public static void PopOnPointerUp()
    {
        m_onPointerUpStack.RemoveAt(m_onPointerUpStack.Count - 1);
    }

    public static void ClearOnPointerUpStack()
    {
        m_onPointerUpStack.Clear();
    }

    /// <summary>
    /// Per-instance press state: m_pointerDown marks a press accepted by OnMouseDown, m_drag marks
    /// that the dead zone was exceeded, and m_pointerDownPos is where the dead zone is measured
    /// from.
    /// </summary>
    bool m_pointerDown = false;
    bool m_drag = false;
    Vector3 m_pointerDownPos = Vector3.zero;

    public void OnMouseDown()
    {
        // A press that starts over blocking UI is ignored entirely, so no drag, pointer-up or
        // click from it is reported.
        if (IsPointerOverUI())
        {
            return;
        }

        m_pointerDown = true;
        // Resetting here stops a drag flag left by an earlier release off the collider from
        // swallowing this press's click.
        m_drag = false;
        m_pointerDownPos = Input.mousePosition;

        if (TopOnPointerDownReceiver != null)
        {
            TopOnPointerDownReceiver();
        }
    }

    public void OnMouseUp()
    {
        // Releases with no accepted press are ignored; the pointer-up receiver still fires after a
        // drag.
        if (!m_pointerDown)
        {
            return;
        }
        m_pointerDown = false;

        if (TopOnPointerUpReceiver != null)
        {
            TopOnPointerUpReceiver();
        }
    }

    public void OnMouseUpAsButton()
    {
        // A release that ends a drag is consumed here and clears the flag, so dragging never
        // produces a click.
        if (m_drag)
        {
            m_drag = false;
            return;
        }

        //The assumption with this is that the touch/mouse is still over the image or collider for some reason.
        if (!m_pointerDown)
        {
            return;
        }

        if (IsPointerOverUI())
        {
            return;
        }

        if (TopOnClickReceiver != null)
        {
            TopOnClickReceiver();
        }
    }

    public void OnMouseDrag()
    {
        if (!m_pointerDown)
        {
            return;
        }

        // The dead-zone check runs only until the drag starts; after that, every drag callback
        // reaches the receiver even if the pointer returns near the start. Example: on a
        // 1000-pixel-wide screen with a factor of 0.02, the pointer must be at least 20 pixels
        // from the press position.
        if (!m_drag)
        {
            Vector3 distance = Input.mousePosition - m_pointerDownPos;
            float deadZone = Screen.width * Config.Current.i_mapDraggingDeadZone;
            if (distance.magnitude < deadZone)
            {
                return;
            }
        }

        m_drag = true;

        if (TopOnDragReceiver != null)
        {
            TopOnDragReceiver();
        }
    }

    /// <summary>
    /// Tests each active touch position against m_UIMask; with no touches the result is false.
    /// </summary>
    bool IsPointerOverUI()
    {
        foreach (Touch touch in Input.touches)
        {
            if (CheckIfAnyUIUnderPointer(touch.position, m_UIMask.value))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A hit blocks only when three things hold: its object is on a masked layer, it has a
    /// RectTransform, and its own or nearest parent Canvas is also on a masked layer. Example:
    /// layer 5 gives 1&lt;&lt;5 = 32, which blocks when that bit is set in blockerMask.
    /// </summary>
    public static bool CheckIfAnyUIUnderPointer(Vector3 pos, int blockerMask)
    {
        PointerEventData eventData = new PointerEventData(EventSystem.current);
        eventData.position = pos;
        List<RaycastResult> results = new List<RaycastResult>();

        EventSystem.current.RaycastAll(eventData, results);

        for (int i = 0; i < results.Count; i++)
        {
            if ((1<<results[i].gameObject.layer & blockerMask) != 0)
            {
                if (results[i].gameObject.GetComponent<RectTransform>() != null)
                {
                    Canvas canvas = results[i].gameObject.GetComponent<Canvas>();
                    if (canvas == null)
                    {
                        canvas = results[i].gameObject.GetComponentInParent<Canvas>();
                    }
                    if (canvas != null)
                    {
                        if (((1<<canvas.gameObject.layer) & blockerMask) != 0)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
}
