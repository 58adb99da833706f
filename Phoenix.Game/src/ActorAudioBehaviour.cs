/*
 * Plays attack, death and spawn sounds for a game actor, routes each source through the FX mixer
 * group, and limits how often the same clip repeats across all instances. Start and OnEnable both
 * call Initialize and then RegisterEvents. Initialize finds the actor through the sibling
 * ActorBehaviour, and RegisterEvents subscribes to the actor's attack-start and destroy events
 * once, guarded by m_eventsRegistered. Every sound goes through PlayAudio, which asks ValidateClip
 * whether enough unscaled time has passed since a clip with that name last played.
 * OnActorDestroyed unsubscribes before it plays the death sound, and ClearSoundsDictionary resets
 * the shared timing.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;

public class ActorAudioBehaviour : MonoBehaviour
{
    [System.Serializable]
    private class AudioSourceInfo
    {
        public AudioSource m_audioSource;
        public RandomAudioClipBehaviuor m_randomAudioClip;
    }

    [SerializeField]
    private AudioSourceInfo m_attackAudio;
    [SerializeField]
    private AudioSourceInfo m_deathAudio;
    [SerializeField]
    private AudioSourceInfo m_spawnAudio;
    [SerializeField]
    private bool m_playSpawnOnAwake = false;

    /// <summary>
    /// Keyed by clip name rather than clip object, so clips that share a name share one throttle
    /// window; being static, entries stay until ClearSoundsDictionary is called.
    /// </summary>
    private static Dictionary<string, float> m_audioToPlayTime = new Dictionary<string, float>();

    private ActorBehaviour m_actorBehaviour;
    private PhoenixActor m_actor;
    /// <summary>
    /// Keeps repeated Start and OnEnable passes from attaching the handlers a second time.
    /// </summary>
    private bool m_eventsRegistered = false;

    void Start()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
            return;

        Initialize();
        RegisterEvents();
    }

    private void UpdateAudioGroups()
    {
        if (UIBehaviour.Instance == null)
            return;

        AudioMixerGroup audioGroup = UIBehaviour.Instance.GetFXAudioGroup();

        if (m_spawnAudio.m_audioSource != null)
            m_spawnAudio.m_audioSource.outputAudioMixerGroup = audioGroup;

        if (m_deathAudio.m_audioSource != null)
            m_deathAudio.m_audioSource.outputAudioMixerGroup = audioGroup;

        if (m_attackAudio.m_audioSource != null)
            m_attackAudio.m_audioSource.outputAudioMixerGroup = audioGroup;
    }

    private void Initialize()
    {
        // Mixer groups are assigned only while no ActorBehaviour has been cached yet, which is the
        // first Initialize pass.
        if (m_actorBehaviour == null)
            UpdateAudioGroups();

        // check spawn - needs to be outside of the active actor 
        if (m_spawnAudio != null && m_spawnAudio.m_audioSource != null && m_playSpawnOnAwake)
            PlayAudio(m_spawnAudio, 0f);

        // Later passes reuse the cached ActorBehaviour and only refresh m_actor, which
        // UnregisterEvents sets to null.
        if (m_actorBehaviour != null)
        {
            m_actor = m_actorBehaviour.Actor as PhoenixActor;
            return;
        }

        m_actorBehaviour = GetComponent<ActorBehaviour>();

        if (m_actorBehaviour == null)
            return;

        m_actor = m_actorBehaviour.Actor as PhoenixActor;
    }

    void OnEnable()
    {
        Initialize();
        RegisterEvents();
    }

    void OnDisable()
    {
        UnregisterEvents();
    }

    private void RegisterEvents()
    {
        if (m_eventsRegistered || m_actor == null)
            return;

        m_actor.ActorDestroyed += OnActorDestroyed;
        m_actor.StartedAttacking += OnActorAttackStarted;

        m_eventsRegistered = true;
    }

    private void UnregisterEvents()
    {
        if (!m_eventsRegistered || m_actor == null)
            return;

        m_actor.ActorDestroyed -= OnActorDestroyed;
        m_actor.StartedAttacking -= OnActorAttackStarted;

        m_eventsRegistered = false;

        m_actor = null;
    }

    void PlayDelayed(AudioSource audioSource, float delay)
	{
		// A source that is still playing is left alone, so a new request does not restart a clip
		// partway through.
		if(audioSource.isPlaying)
			return;

		if(!audioSource.gameObject.activeInHierarchy)
			audioSource.gameObject.SetActive(true);
		
		audioSource.PlayDelayed(delay);
	}

    private void OnActorAttackStarted()
    {
        if (m_actorBehaviour == null)
            return;

        if (m_attackAudio == null || m_attackAudio.m_audioSource == null)
            return;

        // The attack sound is delayed by the actor's ReloadTime; with a ReloadTime of 1.5, it
        // starts 1.5 seconds after the attack begins.
        AttackingObjectData attackingData = m_actor.GetObjectData<AttackingObjectData>();

        PlayAudio(m_attackAudio, attackingData.ReloadTime);
    }

    private void PlayAudio(AudioSourceInfo audio, float delay)
    {
        if (audio == null || audio.m_audioSource == null)
            return;

        // Without a RandomAudioClipBehaviuor, the source's own clip is checked against the
        // throttle; with one, a random entry is generated and checked, and then PlayRandom is
        // called with the delay.
        if(audio.m_randomAudioClip == null && ValidateClip(audio.m_audioSource.clip))
        {
            PlayDelayed(audio.m_audioSource, delay);
        }
        else if(audio.m_randomAudioClip != null)
        {
            if(ValidateClip(audio.m_randomAudioClip.GenerateRandomEntry()))
                audio.m_randomAudioClip.PlayRandom(delay);
        }

    }

    private void OnActorDestroyed()
    {
        // Unsubscribing first makes this handler run once per registration, even when the death
        // sound is skipped below.
        UnregisterEvents();

        if (m_actorBehaviour == null)
            return;

        // The death sound is played only while the game is in the AttackMode or ReplayMode state; in
        // any other state this returns first.
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState != PhoenixGame.GameState.AttackMode &&
           GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState != PhoenixGame.GameState.ReplayMode)
            return;
       
        PlayAudio(m_deathAudio, 0f);
    }

    public void OnActorSpawned()
    {
        PlayAudio(m_spawnAudio, 0f);
    }

    private bool ValidateClip(AudioClip clip)
    {
        if (clip == null)
            return false;

        float currentTime = Time.unscaledTime;

        if (!m_audioToPlayTime.ContainsKey(clip.name))
        {
            m_audioToPlayTime.Add(clip.name, currentTime);
            return true;
        }

        // With a_delayBetweenSameSounds at 0.5 and a clip last played at 10.0, a request at 10.3
        // is rejected and a request at 10.6 passes and becomes the new stored time; rejected
        // requests leave the stored time unchanged.
        if (m_audioToPlayTime[clip.name] + Config.Current.a_delayBetweenSameSounds > currentTime)
        {
            return false;
        }

        m_audioToPlayTime[clip.name] = currentTime;
        return true;
    }

    public static void ClearSoundsDictionary()
    {
        m_audioToPlayTime.Clear();
    }
}
