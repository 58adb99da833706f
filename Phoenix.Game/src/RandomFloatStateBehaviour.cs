using UnityEngine;


/// <summary>
/// Writes a random value in [m_minimum, m_maximum] to an animator float or int parameter, on state
/// enter, periodically, or both, and can blend smoothly towards each new value.
/// </summary>
public class RandomFloatStateBehaviour : StateMachineBehaviour
{
    // Declare variables.
    [SerializeField] private string m_parameter = "";
    [SerializeField] private bool m_isInt = false;
    [SerializeField] private float m_minimum = 0f;
    [SerializeField] private float m_maximum = 10f;

    // Time between each randomization in seconds.
    [SerializeField] private float m_minPeriodInSec = 1f;
    [SerializeField] private float m_maxPeriodInSec = 10f;

    // What type of randomization should we do
    // 0=OnEnter, 1=OnEnter+Periodic, 2=Periodic
    private enum RandomMode { OnEnter, OnEnterAndPeriodic, Periodic };
    [SerializeField] private RandomMode m_mode = RandomMode.OnEnter;

    [SerializeField] private float m_animateTime = 1f;
    [SerializeField] private AnimationCurve m_animateCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    [SerializeField] private bool m_animate = false;

    private float m_periodInSec = 1f;
    private float m_value;
    private float m_prevValue;

    private float m_lastRandTime;


    // OnStateEnter is called before OnStateEnter is called on any state inside this state machine
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        m_lastRandTime = Time.time;
        // The first period is drawn on enter, so periodic modes wait a random time before their
        // first change.
        m_periodInSec = Random.Range(m_minPeriodInSec, m_maxPeriodInSec);
        // Randomly decide a duration until next randomization in seconds.
        if (m_mode == RandomMode.OnEnter || m_mode == RandomMode.OnEnterAndPeriodic)
        {
            // Randomize number between min and max.
            ComputeRandom(animator, true);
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
                // Between draws, an animated parameter keeps easing from the previous value
                // towards the new target.
                if (m_animate)
                {
                    AnimateValue(animator);
                }
            }
            else
            {
                m_lastRandTime = Time.time;

                m_periodInSec = Random.Range(m_minPeriodInSec, m_maxPeriodInSec);
                // Randomize number between min and max.
                ComputeRandom(animator, !m_animate);
            }
        }
    }


    private void ComputeRandom(Animator animator, bool setValue)
    {
        // The old target becomes the blend start, so a new draw picks up from the last target, not
        // from the value shown at that moment.
        m_prevValue = m_value;
        // Randomize number between min and max.
        m_value = Random.Range(m_minimum, m_maximum);
        if (setValue)
        {
            SetValue(animator, m_value);
        }
    }
    private void AnimateValue(Animator animator)
    {
        float animStep = 0f;
        // A zero or negative duration jumps straight to the target.
        if (m_animateTime <= 0f)
        {
            animStep = 1f;
        }
        else
        {
            // Example: with 0.5 s elapsed and m_animateTime 2, the step is 0.25 before the curve
            // is applied.
            animStep = (Time.time - m_lastRandTime) / m_animateTime;
            if (animStep > 1f)
                animStep = 1f;
        }
        animStep = m_animateCurve.Evaluate(animStep);

        // Linear blend: with a step of 0.25, previous 0 and target 8, the value written is 2.
        float valueToSet = (1f - animStep) * m_prevValue + animStep * m_value;

        SetValue(animator, valueToSet);
    }

    private void SetValue(Animator animator, float value)
    {
        if (m_isInt)
        {
            // The cast truncates towards zero, so 3.9 becomes 3 and -3.9 becomes -3.
            animator.SetInteger(m_parameter, (int)value);
        }
        else
        {
            animator.SetFloat(m_parameter, value);
        }
    }
}
