using UnityEngine;

/// <summary>
/// Writes a random whole number to an animator int or float parameter, on state enter,
/// periodically, or both.
/// </summary>
public class RandomIntStateBehaviour : StateMachineBehaviour
{
    // Declare variables.
    [SerializeField] private string m_parameter = "";
    [SerializeField] private bool m_isFloat = false;
    [SerializeField] private int m_minimum = 0;
    [SerializeField] private int m_maximum = 10;

    // Time between each randomization in seconds.
    [SerializeField] private float m_minPeriodInSec = 1f;
    [SerializeField] private float m_maxPeriodInSec = 10f;

    // What type of randomization should we do
    // 0=OnEnter, 1=OnEnter+Periodic, 2=Periodic
    private enum RandomMode { OnEnter, OnEnterAndPeriodic, Periodic };
    [SerializeField] private RandomMode m_mode = RandomMode.OnEnter;

    private float m_lastRandTime;
    private float m_periodInSec = 1f;


    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        m_lastRandTime = Time.time;
        // The first period is drawn on enter, so periodic modes wait a random time before their
        // first draw.
        m_periodInSec = Random.Range(m_minPeriodInSec, m_maxPeriodInSec);
        // Randomly decide a duration until next randomization in seconds.
        if (m_mode == RandomMode.OnEnter || m_mode == RandomMode.OnEnterAndPeriodic)
        {
            // Randomize number between min and max.
            ComputeRandom(animator);
        }
    }
    // OnStateUpdate is called before OnStateUpdate is called on any state inside this state machine
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

        // Determine if this state supports periodic randomization.
        if (m_mode == RandomMode.OnEnterAndPeriodic || m_mode == RandomMode.Periodic)
        {
            // Determine if the amount of time needed has passed.
            if (Time.time - m_lastRandTime < m_periodInSec)
            {
                // Too early for a new draw; the parameter keeps its current value.
                return;
            }

            m_lastRandTime = Time.time;

            m_periodInSec = Random.Range(m_minPeriodInSec, m_maxPeriodInSec);

            // Randomize number between min and max.
            ComputeRandom(animator);
        }

    }


    private void ComputeRandom(Animator animator)
    {

        // Randomize number between min and max.
        int randomNumber = Random.Range(m_minimum, m_maximum + 1);

        // Set the parameter.
        if (m_isFloat)
            animator.SetFloat(m_parameter, (float)randomNumber);
        else
            animator.SetInteger(m_parameter, randomNumber);
    }
}
