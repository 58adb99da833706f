/*
 * Plays background music that follows the game's global state. Edit mode cross-fades to its own
 * looping clip. Attack and replay modes run a battle sequence: fade out, intro, then a pre-battle
 * loop until the BattleStart event fires, then the battle clip. Start subscribes to the game's
 * events only when a game instance exists, and OnDestroy unsubscribes them. Each new sequence
 * first calls StopAllCoroutines, so only one fade or sequence owns the AudioSource at a time.
 */
using System.Collections;
using static DalviVan.GameFramework.GameBase;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.Audio;

[RequireComponent(typeof(AudioSource))]
public class MusicPlayer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and read through Instance.
    /// </summary>
    private static MusicPlayer m_instance = null;
    [Header("Android, iOS, Standalone")]
    [SerializeField]
    private AudioClip m_battleMusic = null;
    [SerializeField]
    private AudioClip m_battleIntro = null;
    [SerializeField]
    private AudioClip m_preBattleLoop = null;
    [SerializeField]
    private AudioClip m_editModeMusic = null;
    [SerializeField]
    private AudioClip m_battleWonMusic = null;
    [SerializeField]
    private AudioClip m_battleLostMusic = null;
    [Header("WebGL, WebPlayer")]
    [SerializeField]
    private string m_battleMusicURL = null;
    [SerializeField]
    private string m_battleIntroURL = null;
    [SerializeField]
    private string m_preBattleLoopURL = null;
    [SerializeField]
    private string m_editModeMusicURL = null;
    [SerializeField]
    private string m_battleWonMusicURL = null;
    [SerializeField]
    private string m_battleLostMusicURL = null;

    public AudioClip BattleWonMusic { get { return m_battleWonMusic; } }
    public AudioClip BattleLostMusic { get { return m_battleLostMusic; } }
    public string BattleWonMusicURL { get { return m_battleWonMusicURL; } }
    public string BattleLostMusicURL { get { return m_battleLostMusicURL; } }

    [Header("Settings")]
    [SerializeField]
    private float m_fadeOutTime = 1.0f;
    [SerializeField]
    private float m_fadeInTime = 1.0f;

    private AudioSource m_musicSource = null;
    /// <summary>
    /// Set by the BattleStart event. StartBattle polls this flag to decide when to leave the
    /// pre-battle loop.
    /// </summary>
    private bool m_battleStarted = false;
    /// <summary>
    /// Blocks PlayBattleMusic from restarting a sequence that is already running. Edit mode and
    /// replay mode clear it.
    /// </summary>
    private bool m_battleMusicPlaying = false;
    private PhoenixGame m_phoenixGame = null;

    public static MusicPlayer Instance
    {
        get
        {
            return m_instance;
        }
    }

    private void Awake()
    {
        m_instance = this;
    }

    private void Start()
    {
        var phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (phoenixGame == null)
        {
            // Returning here leaves m_musicSource null and subscribes to no events.
            return;
        }

        m_musicSource = GetComponent<AudioSource>();
        // Starting silent makes the first fade-out end at once and the fade-in start from zero.
        m_musicSource.volume = 0.0f;
        m_musicSource.loop = true;

        SetupOutput();

        m_phoenixGame = phoenixGame;
        phoenixGame.GlobalGameStateChanged += OnGameStateChanged;
        phoenixGame.BattleStart += OnBattleStarted;

        // Only edit mode starts music right away. Other states wait for a state-change event.
        if (phoenixGame.GlobalGameState == PhoenixGame.GameState.EditMode)
        {
            StartCoroutine(SwitchMusic(m_editModeMusic, m_editModeMusicURL));
        }
    }

    private void OnDestroy()
    {
        if (m_phoenixGame != null)
        {
            m_phoenixGame.GlobalGameStateChanged -= OnGameStateChanged;
            m_phoenixGame.BattleStart -= OnBattleStarted;
            m_phoenixGame = null;
        }
        StopMusic();
    }

    private void OnGameStateChanged(PhoenixGame.GameState state)
    {
        switch (state)
        {
            case PhoenixGame.GameState.EditMode:
                {
                    m_battleMusicPlaying = false;
                    // Cancels a battle sequence or fade that is still running before switching
                    // clips.
                    StopAllCoroutines();
                    StartCoroutine(SwitchMusic(m_editModeMusic, m_editModeMusicURL));
                    break;
                }
            case PhoenixGame.GameState.AttackMode:
                {
                    PlayBattleMusic();
                    break;
                }
            case PhoenixGame.GameState.ReplayMode:
                {
                    // Clearing the flag restarts the battle sequence for each replay, also one
                    // entered straight from a battle.
                    m_battleMusicPlaying = false;
                    PlayBattleMusic();
                    break;
                }
            case PhoenixGame.GameState.Preload:
                {
                    // Preload only clears the actor sound cache and leaves the current music
                    // playing.
                    ActorAudioBehaviour.ClearSoundsDictionary();
                    break;
                }
        }
    }

    private void OnBattleStarted()
    {
        m_battleStarted = true;
    }

    private void PlayBattleMusic()
    {
        if (m_battleMusicPlaying)
        {
            return;
        }
        m_battleMusicPlaying = true;

        // Resetting the flag discards any BattleStart raised before this sequence, so the
        // pre-battle loop plays again.
        m_battleStarted = false;
        StopAllCoroutines();
        StartCoroutine(StartBattle());
    }

    private void StopMusicInternal()
    {
        if (m_musicSource != null)
        {
            m_musicSource.Stop();
        }
    }

    private IEnumerator StartBattle()
    {
        // The fades use unscaled time, so they keep running when the time scale is zero. With
        // m_fadeOutTime 1 at 60 fps, each frame subtracts about 0.0167, so a fade from full volume
        // lasts about 60 frames.
        float startValue = m_musicSource.volume;
        while (startValue > 0.0f)
        {//fade out
            startValue -= Time.unscaledDeltaTime / m_fadeOutTime;
            m_musicSource.volume = startValue;
            yield return null;
        }

        StopMusicInternal();

        // StartMusic assigns the clip and plays it without waiting for any frame.
        yield return StartCoroutine(StartMusic(m_battleIntro, m_battleIntroURL, true));

        float targetVolume = 0.0f;
        //fade in
        while (targetVolume < 1.0f)
        {
            targetVolume += Time.unscaledDeltaTime / m_fadeInTime;
            m_musicSource.volume = targetVolume;
            yield return null;
        }
        m_musicSource.volume = targetVolume;

        // Time left in the intro is its length minus the current playback position. For example,
        // an 8 s clip at position 1 s after the fade-in leaves 7 s. This countdown uses scaled
        // Time.deltaTime.
        float length = 0.0f;
        if (m_musicSource.clip != null)
        {
            length = m_musicSource.clip.length;
            length = length - m_musicSource.time;
        }

        while (length > 0)
        {
            yield return null;
            length -= Time.deltaTime;
        }

        // A battle that started during the intro skips the pre-battle loop.
        if (!m_battleStarted)
        {
            yield return StartCoroutine(StartMusic(m_preBattleLoop, m_preBattleLoopURL, true));

            if (m_musicSource.clip != null)
            {
                length = m_musicSource.clip.length;
                length = length - m_musicSource.time;
            }
            float origLength = length;

            // The countdown resets to a full clip length each time it runs out before the battle
            // starts. After BattleStart, the current pass still finishes, so battle music starts
            // when a countdown pass ends. The loop always waits at least one full pass.
            while (length > 0 || !m_battleStarted)
            {
                yield return null;
                length -= Time.deltaTime;
                if (length <= 0 && !m_battleStarted)
                {
                    length = origLength;
                }
            }
        }

        // Battle music takes over at the current volume with no fade.
        yield return StartCoroutine(StartMusic(m_battleMusic, m_battleMusicURL, true));
    }

    /// <summary>
    /// Fades the current clip out, starts the new one looping, and fades it back in over
    /// m_fadeInTime.
    /// </summary>
    private IEnumerator SwitchMusic(AudioClip newClip, string newClipURL)
    {
        float startValue = m_musicSource.volume;
        while (startValue > 0.0f)
        {//fade out
            startValue -= Time.unscaledDeltaTime / m_fadeOutTime;
            m_musicSource.volume = startValue;
            yield return null;
        }

        StopMusicInternal();

        yield return StartCoroutine(StartMusic(newClip, newClipURL, true));

        float targetVolume = 0.0f;
        //fade in
        while (targetVolume < 1.0f)
        {
            targetVolume += Time.unscaledDeltaTime / m_fadeInTime;
            m_musicSource.volume = targetVolume;
            yield return null;
        }
        m_musicSource.volume = targetVolume;
    }

    private void SetupOutput()
    {
        // Uses the mixer behind UIBehaviour's AudioSource and routes music to the first group
        // matching "Music". If nothing matches, indexing the empty array throws.
        AudioMixerGroup[] foundMixerGroup = UIBehaviour.Instance.GetComponent<AudioSource>().outputAudioMixerGroup.audioMixer.FindMatchingGroups("Music");
        m_musicSource.outputAudioMixerGroup = foundMixerGroup[0];
    }

    private void StopMusic()
    {
        StopAllCoroutines();
        StopMusicInternal();
    }

    private IEnumerator StartMusic(AudioClip clip, string webURL, bool loop)
    {
        m_musicSource.clip = clip;
        m_musicSource.loop = loop;
        m_musicSource.Play();
        yield break;
    }

    /// <summary>
    /// Streams a clip from a URL and checks its load state once per frame. On failure it logs the
    /// URL and leaves the current clip untouched.
    /// </summary>
    private IEnumerator StartMusicWebCoroutine(string webURL, bool loop)
    {
        WWW www = new WWW(webURL);
        AudioClip musicClip = www.GetAudioClip(false, true);
        while (musicClip.loadState != AudioDataLoadState.Loaded && musicClip.loadState != AudioDataLoadState.Failed)
        {
            yield return null;
        }

        if (musicClip.loadState == AudioDataLoadState.Failed)
        {
            DalviVan.PhoenixLog.LogError(string.Format("Cannot stream music clip: {0}", webURL));
            yield break;
        }
        m_musicSource.clip = musicClip;
        m_musicSource.loop = loop;
        m_musicSource.Play();
    }

    /// <summary>
    /// Plays the clip once, without looping or fading, at the current volume; a null clip is
    /// ignored. Running coroutines are not stopped, so an active sequence can later replace this
    /// clip.
    /// </summary>
    public void OverrideMusic(AudioClip overrideClip, string webURL)
    {
        if (overrideClip == null)
        {
            return;
        }
        StopMusicInternal();
        StartCoroutine(StartMusic(overrideClip, webURL, false));
    }
}
