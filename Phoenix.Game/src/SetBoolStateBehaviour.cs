using UnityEngine;

/// <summary>
/// Writes a fixed bool to an animator parameter on enter, on exit, or repeatedly at random
/// intervals.
/// </summary>
public class SetBoolStateBehaviour : StateMachineBehaviour
{
    // Declare variables.
    [SerializeField] private string m_parameter = "";
    [SerializeField] private bool m_value = false;

    // Time between each randomization in seconds.
    [SerializeField] private float m_minPeriodInSec = 1f;
    [SerializeField] private float m_maxPeriodInSec = 10f;

    // What type of randomization should we do
    private enum RandomMode { OnEnter, OnEnterAndPeriodic, OnExit, Periodic };
    [SerializeField] private RandomMode m_mode = RandomMode.OnEnter;

    private float m_lastSetTime;
    private float m_periodInSec = 1f;


    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Redrawing the period on enter and on exit keeps the interval random for each visit to
        // the state.
        m_periodInSec = Random.Range(m_minPeriodInSec, m_maxPeriodInSec);
        if (m_mode == RandomMode.OnEnter || m_mode == RandomMode.OnEnterAndPeriodic)
        {
            SetValue(animator, m_value);
        }
    }

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        m_periodInSec = Random.Range(m_minPeriodInSec, m_maxPeriodInSec);
        if (m_mode == RandomMode.OnExit)
        {
            SetValue(animator, m_value);
        }
	}

	// OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
	override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Determine if this state supports periodic setting.
        if (m_mode == RandomMode.OnEnterAndPeriodic || m_mode == RandomMode.Periodic)
        {
            // Determine if the amount of time needed has passed.
            if (Time.time - m_lastSetTime < m_periodInSec)
            {
                return;
            }

            m_lastSetTime = Time.time;
            m_periodInSec = Random.Range(m_minPeriodInSec, m_maxPeriodInSec);
            // The same value is written every time; the random part is only the timing between
            // writes.
            SetValue(animator, m_value);
        }
    }


    private void SetValue(Animator animator, bool value)
    {
        animator.SetBool(m_parameter, value);
    }
}
