/*
 * Every few seconds writes an integer to an Animator parameter. It either steps through 0 to
 * m_maxValue minus 1 in order or picks a random value in that range.
 */
using UnityEngine;
using Phoenix;

public class RandomAnimationTriggerComponent
    : MonoBehaviour
{
    [SerializeField] bool m_randomize;
    [SerializeField] int m_maxValue;
    [SerializeField] string m_intParamName;
    [SerializeField] float m_changeAnimationInterval = 5f;

    private int m_intParamNameId;
    private Animator m_animatorComponent;
    private float m_fLastUpdateTime = 0.0f;
    private int m_currentInt = 1;

    // Use this for initialization
    void Start ()
    {
        m_animatorComponent = GetComponent<Animator>();

        m_intParamNameId = Animator.StringToHash(m_intParamName);
	}

    // Update is called once per frame
    void Update()
    {
        // The first change comes once Time.time passes the interval, because the last update time
        // starts at zero.
        if (m_animatorComponent == null || string.IsNullOrEmpty(m_intParamName) || Time.time - m_fLastUpdateTime <= m_changeAnimationInterval)
        {
            return;
        }

        // Sets the value prepared last time, starting at 1, and then prepares the next one.
        m_animatorComponent.SetInteger(m_intParamNameId, m_currentInt);
        if (m_randomize)
        {
            m_currentInt = UnityEngine.Random.Range(0, m_maxValue);
        }
        else
        {
            m_currentInt++;
        }
        m_currentInt = m_currentInt % m_maxValue;
        m_fLastUpdateTime = Time.time;
    }
}
