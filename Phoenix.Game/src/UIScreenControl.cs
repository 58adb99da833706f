/*
 * Lets the player toggle fullscreen, keeps the cursor confined to the window only while
 * fullscreen, and zooms the main in-game camera smoothly. Update fixes the cursor lock every
 * frame, so it follows fullscreen changes made outside ToggleFullscreen too. ZoomIn and ZoomOut
 * start coroutines that feed the camera's scroll buffer over several frames.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIScreenControl : MonoBehaviour
{
    private InGameCameraBehaviour m_camera;

    private void Start()
    {
        m_camera = Camera.main.GetComponent<InGameCameraBehaviour>();
    }

    public void ToggleFullscreen()
    {
        if (Screen.fullScreen)
        {
            Screen.fullScreen = false;
            Cursor.lockState = CursorLockMode.None;
        }
        else
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
            Cursor.lockState = CursorLockMode.Confined;
        }
    }

    private void Update()
    {
        if (Screen.fullScreen && Cursor.lockState != CursorLockMode.Confined)
        {
            Cursor.lockState = CursorLockMode.Confined;
        }

        if (!Screen.fullScreen && Cursor.lockState != CursorLockMode.None)
        {
            Cursor.lockState = CursorLockMode.None;
        }
    }

    public void ZoomIn()
    {
        StartCoroutine(AnimateZoom(3f));
    }

    public void ZoomOut()
    {
        StartCoroutine(AnimateZoom(-3f));
    }

    IEnumerator AnimateZoom(float value)
    {
        // The absolute value is a budget of scroll that gets used up over frames. For 3 at 60 fps
        // each frame scrolls about 0.2, so the zoom lasts about 15 frames or a quarter second.
        var tmp = Mathf.Abs(value);
        while (tmp > 0f)
        {
            // Unscaled time keeps zooming working while the game's time scale is zero.
            var d = Time.unscaledDeltaTime * value * 4f;
            m_camera.ScrollBuffer = d;
            tmp -= Mathf.Abs(d);
            yield return null;
        }
    }
}
