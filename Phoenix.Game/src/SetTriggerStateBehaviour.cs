using UnityEngine;

/// <summary>
/// Fires an animator trigger on enter, on exit, or repeatedly at random intervals.
/// </summary>
public class SetTriggerStateBehaviour : StateMachineBehaviour
{
    // Declare variables.
    [SerializeField] private string m_parameter = "";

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
            SetValue(animator);
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
        m_periodInSec = Random.Range(m_minPeriodInSec, m_maxPeriodInSec);
        if (m_mode == RandomMode.OnExit)
        {
            SetValue(animator);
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
            // Each call queues the trigger again, so periodic mode keeps firing it for as long as
            // the state is active.
            SetValue(animator);
        }
    }


    private void SetValue(Animator animator)
    {
        animator.SetTrigger(m_parameter);
    }
}
