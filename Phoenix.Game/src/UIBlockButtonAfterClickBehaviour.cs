/*
 * Disables the Button on the same GameObject when it is clicked. If a block time is set, Update
 * re-enables the button once that many seconds have passed since the click. With
 * m_unblockOnNextShow set, enabling the object also re-enables it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBlockButtonAfterClickBehaviour : MonoBehaviour 
{
    [SerializeField]
    private bool m_unblockOnNextShow = false;

    [SerializeField]
    private float m_blockForTime = 0;
	
    private Button m_button;
    private float m_clickTime = 0;
    void OnClick()
    {
        m_button.interactable = false;
        if (m_blockForTime > 0)
        {
            m_clickTime = Time.time;
        }
    }

    void OnEnable()
    {
        if (m_button == null)
        {
            // Looked up once; the null check keeps repeated enables from adding the click listener
            // again.
            m_button = GetComponent<Button>();
            if (m_button != null)
                m_button.onClick.AddListener(OnClick);
        }

        if (m_unblockOnNextShow)
            m_button.interactable = true;
    }

    void Update()
    {
        if(m_clickTime <= 0 || m_blockForTime <= 0)
            return;

        // With m_blockForTime 2 and a click at Time.time 10, the button stays off until Time.time
        // exceeds 12.
        m_button.interactable = Time.time - m_clickTime > m_blockForTime;
    }
}
