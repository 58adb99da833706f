/*
 * Stores sound and music volume levels and on/off flags in the framework's game settings and
 * applies them to an audio mixer. Each property setter saves the value first. It then maps the
 * value through an animation curve, and SetVolume interpolates that result between the min and max
 * bounds before writing it to an exposed mixer parameter. Start assigns every stored value back to
 * its own property, so the mixer matches the saved settings once the scene runs. Turning a channel
 * on while its stored volume is exactly zero restores the default volume.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.Audio;

public class AudioSettingsBehaviour : MonoBehaviour
{
    [SerializeField]
    private AudioMixer m_mainAudioMixer = null;
    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float m_defaultSoundVolume = 0.9f;
    [SerializeField]
    [Range(0.0f, 1.0f)]
    private float m_defaultMusicVolume = 0.9f;
    /// <summary>
    /// Output range for SetVolume: a curve result of 0 sends m_minVolume to the mixer and 1 sends
    /// m_maxVolume.
    /// </summary>
    [SerializeField]
    private float m_minVolume = -80.0f;
    [SerializeField]
    private float m_maxVolume = 0.0f;

    [SerializeField]
    private AnimationCurve m_musicVolumeCurve = null;
    [SerializeField]
    private AnimationCurve m_soundVolumeCurve = null;

    /// <summary>
    /// Assigned in Awake, so the last instance to wake is the one referenced.
    /// </summary>
    public static AudioSettingsBehaviour Instance = null;

    public float SoundsVolume
    {
        get { return DalviVan.GameFramework.GameBase.GameSettings.GetFloat(SettingsKey.SOUNDS_VOLUME, m_defaultSoundVolume); }
        set
        {
            DalviVan.GameFramework.GameBase.GameSettings.SetFloat(SettingsKey.SOUNDS_VOLUME, value);
            // A disabled channel passes 0, which SetVolume turns into m_minVolume (-80 with the
            // defaults), not a stop.
            SetVolume("SoundsVolume", SoundEnabled ? m_soundVolumeCurve.Evaluate(value) : 0);
        }
    }
    public float MusicVolume
    {
        get { return DalviVan.GameFramework.GameBase.GameSettings.GetFloat(SettingsKey.MUSIC_VOLUME, m_defaultMusicVolume); }
        set
        {
            DalviVan.GameFramework.GameBase.GameSettings.SetFloat(SettingsKey.MUSIC_VOLUME, value);
            SetVolume("MusicVolume", m_musicVolumeCurve.Evaluate(value));
        }
    }
    public bool SoundEnabled
    {
        get { return DalviVan.GameFramework.GameBase.GameSettings.GetBool(SettingsKey.SOUND_ENABLED, true); }
        set
        {
            DalviVan.GameFramework.GameBase.GameSettings.SetBool(SettingsKey.SOUND_ENABLED, value);
            RestoreSoundVolume(value);
        }
    }
    public bool MusicEnabled
    {
        get { return DalviVan.GameFramework.GameBase.GameSettings.GetBool(SettingsKey.MUSIC_ENABLED, true); }
        set
        {
            DalviVan.GameFramework.GameBase.GameSettings.SetBool(SettingsKey.MUSIC_ENABLED, value);
            RestoreMusicVolume(value);
        }
    }

    public float MinVolume { get { return m_minVolume; } }
    public float MaxVolume { get { return m_maxVolume; } }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        InitializeValues();
    }

    private void InitializeValues()
    {
        // Assigning each property to itself runs its setter, which re-saves the value and pushes
        // it to the mixer. The enabled flags run last, so a disabled sound channel ends up at the
        // minimum level.
        MusicVolume = MusicVolume;
        SoundsVolume = SoundsVolume;

        MusicEnabled = MusicEnabled;
        SoundEnabled = SoundEnabled;
    }

    /// <summary>
    /// The parameter names must match the mixer's exposed parameters. For example, a curve result
    /// of 0.5 with the default bounds gives Lerp(-80, 0, 0.5) = -40.
    /// </summary>
    private void SetVolume(string param, float value)
    {
        m_mainAudioMixer.SetFloat(param, Mathf.Lerp(m_minVolume, m_maxVolume, value));
    }

    private void RestoreSoundVolume(bool value)
    {
        // The float comparison is exact, so only a stored value of exactly zero counts. Assigning
        // SoundsVolume here runs its setter, which also writes the mixer before the call below
        // writes it again.
        if (SoundsVolume == 0 && value)
        {//default value
            SoundsVolume = m_defaultSoundVolume;
        }

        SetVolume("SoundsVolume", value ? m_soundVolumeCurve.Evaluate(SoundsVolume) : 0);
    }
    private void RestoreMusicVolume(bool value)
    {
        if (MusicVolume == 0 && value)
        {//default value
            MusicVolume = m_defaultMusicVolume;
        }

        SetVolume("MusicVolume", value ? m_musicVolumeCurve.Evaluate(MusicVolume) : 0);
    }
}
