/*
 * Destroys its GameObject once the attached AudioSource stops playing, checking isPlaying once per
 * frame; a source already silent at Start is destroyed immediately.
 */
using System.Collections;
using UnityEngine;

public class DestroyWhenSoundEnds : MonoBehaviour
{
    private AudioSource m_audioSource;

    void Start()
    {
        m_audioSource = GetComponent<AudioSource>();

        StartCoroutine(DestroyWhenEnd());
    }

    private IEnumerator DestroyWhenEnd()
    {
        while (m_audioSource.isPlaying)
        {
            yield return null;
        }

        Destroy(gameObject);
    }
}
