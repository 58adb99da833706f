/*
 * Plays one ambient clip again and again. Between plays it waits the clip's length plus a random
 * delay.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class LoopDelayedAmbientAudio : MonoBehaviour
{
    [SerializeField]
    private float m_minDelayBetweenPlays = 10.0f;
    [SerializeField]
    private float m_maxDelayBetweenPlays = 30.0f;

    private AudioSource m_audioSource;
    private float m_clipLength = 0.0f;

    private void Awake()
    {
        m_audioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        m_clipLength = m_audioSource.clip.length;
        m_audioSource.Play();

        StartCoroutine(LoopDelayed());
    }

    private IEnumerator LoopDelayed()
    {
        while (true)
        {
            // The first pass runs right after Start's Play call and restarts the clip from its
            // beginning in the same frame.
            m_audioSource.Play();
            // WaitForSeconds uses scaled time. For example, a 5 s clip with delays of 10–30 s
            // waits 15–35 s.
            yield return new WaitForSeconds(m_clipLength + GetDelay());
        }
    }

    private float GetDelay()
    {
        return Random.Range(m_minDelayBetweenPlays, m_maxDelayBetweenPlays);
    }
}
