/*
 * Keeps a pending fullscreen and a pending windowed resolution as "WxH RHz" strings, lets UI
 * buttons step each one through Screen.resolutions, shows them in labels, and saves and applies
 * them on request. Start seeds both pending strings from GameSettings, falling back to the current
 * screen resolution. Each step method parses its pending string back into an index, moves one
 * place with wrap-around, and formats the new entry again. ApplyResolutions saves both strings,
 * then calls the static switch methods, which read the saved values rather than the pending ones.
 */
using static DalviVan.GameFramework.GameBase;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class ResolutionSettingsBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text m_fullscreenResolutionLabel;
    [SerializeField]
    private Text m_windowedResolutionLabel;
    [SerializeField]
    private Button m_applyResolutionButton;

    /// <summary>
    /// Pending choices in the same format the settings store; they differ from the saved values
    /// only until ApplyResolutions saves them.
    /// </summary>
    private string m_tempFullscreenResolution = "";
    private string m_tempWindowedResolution = "";

    private void Start()
    {
        // When nothing is saved, the current resolution string is used, so pending and saved
        // values match at startup and the Apply button starts hidden.
        m_tempFullscreenResolution = GetFullscreenResolution();
        m_tempWindowedResolution = GetWindowedResolution();

        UpdateFullScreenLabel();
        UpdateWindowedLabel();
    }

    private static string GetFullscreenResolution()
    {
        return GameSettings.GetString(SettingsKey.RESOLUTION_FULLSCREEN, GetCurrentResolution());
    }
    private static string GetWindowedResolution()
    {
        return GameSettings.GetString(SettingsKey.RESOLUTION_WINDOWED, GetCurrentResolution());
    }
    private static string GetCurrentResolution()
    {
        // Example: a 1920 by 1080 screen at 60 formats as "1920x1080 60Hz", the exact shape that
        // GetCurrectResolutionIndex parses back.
        return string.Format("{0}x{1} {2}Hz", Screen.currentResolution.width, Screen.currentResolution.height, Screen.currentResolution.refreshRate);
    }

    /// <summary>
    /// Parses "WxH RHz" and returns the matching index in Screen.resolutions; anything that is
    /// empty, malformed, or not found falls back to the last entry.
    /// </summary>
    private static int GetCurrectResolutionIndex(string resolution)
    {
        Resolution[] resolutions = Screen.resolutions;
        int resolutionIndex = resolutions.Length - 1;
        if (string.IsNullOrEmpty(resolution))
        {
            return resolutionIndex;
        }

        // Splitting on space, 'H' and 'z' turns "1920x1080 60Hz" into ["1920x1080", "60"].
        var vals = resolution.Split(new[] { ' ', 'H', 'z' }, System.StringSplitOptions.RemoveEmptyEntries);
        // A string with no rate, such as "1920x1080", splits into one part and falls back to the
        // last index.
        if (vals == null || vals.Length != 2)
        {
            return resolutionIndex;
        }

        var size = vals[0].Split(new[] { 'x' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (size == null || size.Length != 2)
        {
            return resolutionIndex;
        }

        int width = 0;
        int height = 0;
        int refreshRate = 0;

        if (!int.TryParse(size[0], out width))
        {
            return resolutionIndex;
        }

        if (!int.TryParse(size[1], out height))
        {
            return resolutionIndex;
        }

        if (!int.TryParse(vals[1], out refreshRate))
        {
            return resolutionIndex;
        }

        // The first entry matching width, height and refresh rate wins; with no match,
        // resolutionIndex keeps the last entry.
        for (int i = 0; i < resolutions.Length; ++i)
        {
            if (resolutions[i].width == width && resolutions[i].height == height && resolutions[i].refreshRate == refreshRate)
            {
                resolutionIndex = i;
                break;
            }
        }

        return resolutionIndex;
    }

    private void UpdateFullScreenLabel()
    {
        if (m_fullscreenResolutionLabel != null)
        {
            m_fullscreenResolutionLabel.text = m_tempFullscreenResolution;
        }
        // Either label change can make a pending value differ from, or match, the saved one again,
        // so the button is rechecked each time.
        ShowHideApplyResolutionButton();
    }

    private void UpdateWindowedLabel()
    {
        if (m_windowedResolutionLabel != null)
        {
            m_windowedResolutionLabel.text = m_tempWindowedResolution;
        }
        ShowHideApplyResolutionButton();
    }

    private void ShowHideApplyResolutionButton()
    {
        if (m_applyResolutionButton != null)
        {
            // The Apply button shows only while a pending choice differs from the saved one.
            m_applyResolutionButton.gameObject.SetActive((m_tempFullscreenResolution != GetFullscreenResolution()) ||
                                                         (m_tempWindowedResolution != GetWindowedResolution()));
        }
    }

    public void SetPrevFullscreen()
    {
        Resolution[] resolutions = Screen.resolutions;

        // With 5 resolutions, an unmatched string resolves to index 4, so stepping back from it
        // lands on index 3.
        int tempResolutionIndex = GetCurrectResolutionIndex(m_tempFullscreenResolution);
        // Stepping back wraps from the first resolution to the last.
        tempResolutionIndex--;
        if (tempResolutionIndex < 0)
        {
            tempResolutionIndex = resolutions.Length - 1;
        }

        Resolution resolution = resolutions[tempResolutionIndex];

        m_tempFullscreenResolution = string.Format("{0}x{1} {2}Hz", resolution.width, resolution.height, resolution.refreshRate);
        UpdateFullScreenLabel();
    }

    public void SetNextFullscreen()
    {
        Resolution[] resolutions = Screen.resolutions;

        // With 5 resolutions, index 4 becomes 5 % 5 = 0; an unmatched string also resolves to 4,
        // so stepping forward from it gives the first entry.
        int tempResolutionIndex = GetCurrectResolutionIndex(m_tempFullscreenResolution);
        // Stepping forward wraps from the last resolution to the first.
        tempResolutionIndex = (++tempResolutionIndex) % resolutions.Length;

        Resolution resolution = resolutions[tempResolutionIndex];

        m_tempFullscreenResolution = string.Format("{0}x{1} {2}Hz", resolution.width, resolution.height, resolution.refreshRate);
        UpdateFullScreenLabel();
    }

    public void SetPrevWindowed()
    {
        Resolution[] resolutions = Screen.resolutions;

        int tempResolutionIndex = GetCurrectResolutionIndex(m_tempWindowedResolution);
        // Same wrap rule as SetPrevFullscreen, applied to the windowed choice.
        tempResolutionIndex--;
        if (tempResolutionIndex < 0)
        {
            tempResolutionIndex = resolutions.Length - 1;
        }

        Resolution resolution = resolutions[tempResolutionIndex];

        m_tempWindowedResolution = string.Format("{0}x{1} {2}Hz", resolution.width, resolution.height, resolution.refreshRate);
        UpdateWindowedLabel();
    }

    public void SetNextWindowed()
    {
        Resolution[] resolutions = Screen.resolutions;

        int tempResolutionIndex = GetCurrectResolutionIndex(m_tempWindowedResolution);
        // Same modulo wrap as SetNextFullscreen, applied to the windowed choice.
        tempResolutionIndex = (++tempResolutionIndex) % resolutions.Length;

        Resolution resolution = resolutions[tempResolutionIndex];

        m_tempWindowedResolution = string.Format("{0}x{1} {2}Hz", resolution.width, resolution.height, resolution.refreshRate);
        UpdateWindowedLabel();
    }

    public void ApplyResolutions()
    {
        // Both choices are saved, but only the one matching the current mode is applied now; the
        // other applies on the next switch.
        GameSettings.SetString(SettingsKey.RESOLUTION_FULLSCREEN, m_tempFullscreenResolution);
        GameSettings.SetString(SettingsKey.RESOLUTION_WINDOWED, m_tempWindowedResolution);

        // Runs after both strings are saved, so the pending and saved values now match and the
        // button hides.
        ShowHideApplyResolutionButton();

        if (Screen.fullScreen)
        {
            SwitchToFullscreen();
        }
        else
        {
            SwitchToWindowed();
        }
    }

    public static void SwitchToFullscreen()
    {
        // Uses the saved string, not the pending one, so this static method gives the same result
        // whether or not a settings screen is open; an unsaved value resolves through the current
        // resolution string.
        int tempResolutionIndex = GetCurrectResolutionIndex(GetFullscreenResolution());
        Resolution resolution = Screen.resolutions[tempResolutionIndex];

        // The cursor is unlocked for the mode change and then confined to the fullscreen window.
        Cursor.lockState = CursorLockMode.None;
        Screen.SetResolution(resolution.width, resolution.height, true, resolution.refreshRate);
        Cursor.lockState = CursorLockMode.Confined;
    }

    public static void SwitchToWindowed()
    {
        // A saved string with no exact match in Screen.resolutions selects the last listed
        // resolution.
        int tempResolutionIndex = GetCurrectResolutionIndex(GetWindowedResolution());
        Resolution resolution = Screen.resolutions[tempResolutionIndex];
        // No refresh rate is passed in windowed mode.
        Screen.SetResolution(resolution.width, resolution.height, false);
    }
}
