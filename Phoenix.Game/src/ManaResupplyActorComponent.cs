/*
 * Plays a mana-collect animation when an actor not owned by the game's current player is destroyed
 * during a running attack. The animation is a temporary object that flies mana pieces from the
 * actor toward a UI target. Start looks up the ActorBehaviour and subscribes to the actor's
 * destroyed event. OnEnable retries the same subscription, but it does nothing until Start has
 * run. The handler always unsubscribes, so it fires at most once per subscription.
 */
using UnityEngine;
using Phoenix;
using DalviVan.GameFramework.Unity;

public class ManaResupplyActorComponent
    : MonoBehaviour
{
    /// <summary>
    /// Delay between successive mana pieces, passed to the animation and also used to compute the
    /// spawned object's lifetime.
    /// </summary>
    [SerializeField]
    float m_interval = 0.06f;

    [SerializeField]
    float m_travelTime = 1.0f;

    ActorBehaviour m_actorBehaviour;
    PhoenixActor   m_actor;
    bool           m_eventsRegistered;

    void Start()
    {
        m_actorBehaviour = GetComponent<ActorBehaviour>();
        RegisterEvents();
    }

    void OnEnable()
    {
        RegisterEvents();
    }

    void RegisterEvents()
    {
        // Bails out before Start has run or when no game exists; the flag stops a later OnEnable
        // from adding a second handler.
        if (    m_eventsRegistered 
            ||  m_actorBehaviour == null 
            ||  GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
        {
            return;
        }

        PhoenixGame  game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (game == null)
        {
            return;
        }

        m_actor = m_actorBehaviour.Actor as PhoenixActor;

        // Actors owned by the game's own player get no handler, so destroying them shows no mana.
        if (m_actor == null || m_actor.Player == game.Player)
        {
            return;
        }

        m_actor.ActorDestroyed += OnActorDestroyed;

        m_eventsRegistered = true;
    }

    void UnregisterEvents()
    {
        if (!m_eventsRegistered || m_actor == null)
        {
            return;
        }

        m_actor.ActorDestroyed -= OnActorDestroyed;

        m_eventsRegistered = false;
        m_actor = null;
    }

    void OnDestroy()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
        {
            return;
        }

        UnregisterEvents();
    }

    void OnActorDestroyed()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (    m_actorBehaviour    == null
            ||  game.BattleManager  == null
            || !game.BattleManager.ShowResupplyMana
            ||  game.GlobalGameState != PhoenixGame.GameState.AttackMode
            ||  game.BattleManager.BattleState != BattleManager.State.Running)
        {
            UnregisterEvents();
            return;
        }

        PhoenixGameFramworkBehavior framework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        GameObject manaAnimPrefab = framework.m_manaCollectAnimPrefab;

        if (manaAnimPrefab != null)
        {
            int count = (m_actor.ActorType == PhoenixActorType.Unit) ? framework.m_manaCountUnit : framework.m_manaCountBuilding;

            GameObject go = new GameObject();

            go.transform.position = this.transform.position;

            var o = go.AddComponent<PlayCollectAnimationTempObjectBehaviour>();
            
            o.Initialize(manaAnimPrefab, null, count, count, m_interval, m_travelTime, 0, "UIManaTarget", false);

            // The object lives until the last piece lands: with count 10, interval 0.06 and travel
            // time 1.0 it is destroyed after 1.6 seconds.
            Destroy(go, m_travelTime + m_interval * count);
        }

        UnregisterEvents();
    }

}
