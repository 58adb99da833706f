/*
 * Caches the Text component on the same object at Start and empties it when one is there.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILagometrBehaviour : MonoBehaviour
{
    private Text m_text;
    private float[] fpsHistory = new float[10];
    private float fpsSum = 0;
    private int indexFps = 0;
    private int countFps = 0;

    private void Start()
    {
        m_text = GetComponent<Text>();
        if (m_text != null)
            m_text.text = "";
    }
}
