/*
 * Picks a random entry from a serialized list of clips and plays it at a random pitch.
 * GenerateRandomEntry must run first to store the entry. PlayRandom then plays that stored entry
 * after a delay. PlayRandom does nothing while the source is playing, before Start has fetched it,
 * or when no entry is stored.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class RandomAudioClipBehaviuor : MonoBehaviour
{
    [SerializeField]
    private AudioClipEntry[] m_audioClips = new AudioClipEntry[1];
    private AudioSource m_audioSource = null;
    private AudioClipEntry m_randomEntry = null;

    [System.Serializable]
    private class AudioClipEntry
    {
        [SerializeField]
        private AudioClip m_audioClip = null;
        [SerializeField]
        [Range(-3.0f, 3.0f)]
        private float m_pitchMin = 1.0f;
        [SerializeField]
        [Range(-3.0f, 3.0f)]
        private float m_pitchMax = 1.0f;

        public AudioClip AudioClip { get { return m_audioClip; } }

        public float GetRandomPitch()
        {
            // The float overload includes both ends. With the defaults of 1.0 for both limits, the
            // pitch is always 1.
            return Random.Range(m_pitchMin, m_pitchMax);

        }
    }

    private void Start()
    {
        m_audioSource = GetComponent<AudioSource>();
    }

    public AudioClip GenerateRandomEntry()
    {
        m_randomEntry = GetRandomAudioClip();
        if (m_randomEntry == null)
        {
            return null;
        }
        return m_randomEntry.AudioClip;
    }

    public void PlayRandom(float delay)
    {
        if (m_audioSource == null || m_audioSource.isPlaying ||
            m_randomEntry == null)
        {
            return;
        }

        m_audioSource.clip = m_randomEntry.AudioClip;
        m_audioSource.pitch = m_randomEntry.GetRandomPitch();
        m_audioSource.PlayDelayed(delay);
    }

    private AudioClipEntry GetRandomAudioClip()
    {
        // The int overload excludes the upper bound, so the index runs from 0 to Length-1. An
        // empty array makes Range return 0, and the indexing throws. A null element makes
        // GenerateRandomEntry return null.
        int randomPosition = Random.Range(0, m_audioClips.Length);
        return m_audioClips[randomPosition];
    }
}
