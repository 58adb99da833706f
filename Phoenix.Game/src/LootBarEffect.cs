/*
 * Plays a collect animation on a UI element and resets its RectTransform: both anchors go to the
 * parent's centre, local position to zero and scale to one. Start caches the Animator, the trigger
 * hash and the RectTransform, so PlayCollectAnimation does nothing before Start or when there is
 * no Animator.
 */
using UnityEngine;

public class LootBarEffect : MonoBehaviour
{
    private Animator m_animator;
    private int m_triggerHash;
    private RectTransform m_rect;

    void Start ()
    {
        m_animator = GetComponent<Animator>();
        m_triggerHash = Animator.StringToHash("Collect");
        m_rect = GetComponent<RectTransform>();
    }

    public void PlayCollectAnimation()
    {
        if(m_animator == null)
            return;

        m_animator.SetTrigger(m_triggerHash);

        m_rect.localScale = Vector3.one;
        m_rect.anchorMax = Vector2.one * 0.5f;
        m_rect.anchorMin = Vector2.one * 0.5f;
        m_rect.localPosition = Vector3.zero;
    }
}
