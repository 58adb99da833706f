/*
 * Plays a scaffold's finish animation, then destroys the given parent or, without one, itself
 * after a configured delay.
 */
using UnityEngine;

public class ScaffoldBehaviour : MonoBehaviour
{
    [Header("Animation")]
    [SerializeField]
    private string m_finishTrigger = "Finish";
    [SerializeField]
    private float m_destroyDelayInSec;
    private Animator m_animator;

    private void Start()
    {
        m_animator = GetComponent<Animator>();
    }

    public void DestroyWithAnimation(GameObject parent)
    {
        if (m_animator != null)
        {
            m_animator.SetTrigger(m_finishTrigger);
        }
        if (parent != null)
        {
            // The delay gives the finish animation time to play; with a delay of zero, the object
            // is removed at the end of the current frame.
            Destroy(parent, m_destroyDelayInSec);
        }
        else
        {
            Destroy(gameObject, m_destroyDelayInSec);
        }
    }
}
