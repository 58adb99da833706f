/*
 * Plays one clip at volume 1 through UIBehaviour.Instance, either once at Start or on each click
 * of the Button on the same GameObject. Without a clip it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAudioBehaviour : MonoBehaviour
{
    public enum PlayMode
    {
        OnButtonClick,
        OnStart
    }
    [SerializeField]
    private AudioClip m_audioClip = null;
    [SerializeField]
    private PlayMode m_playMode = PlayMode.OnButtonClick;

    private void Start()
    {
        if (m_audioClip == null)
        {
            return;
        }
        switch(m_playMode)
        {
            case PlayMode.OnButtonClick:
                AttachToButton();
                break;
            case PlayMode.OnStart:
                PlaySound();
                break;
        }
    }

    private void PlaySound()
    {
        if (UIBehaviour.Instance == null)
        {
            return;
        }
        UIBehaviour.Instance.PlaySound(m_audioClip, 1.0f);
    }

    private void AttachToButton()
    {
        var button = GetComponent<Button>();
        if (button == null)
        {
            return;
        }

        // Added once at Start. Without a Button nothing is attached, and UIBehaviour.Instance is
        // checked again on each click.
        button.onClick.AddListener(delegate() { PlaySound(); });
    }
}
