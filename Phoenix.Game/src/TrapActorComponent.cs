/*
 * Hides a trap's graphics object from viewers who should not see it, then lets the actor's
 * visibility events show or hide it. On enable it resolves the actor, hides the graphics when
 * needed and subscribes. On disable it unsubscribes and reactivates the graphics so the object is
 * left visible.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;

/// <summary>
/// Component that controls visual aspects of traps in battle mode.
/// </summary>
[DisallowMultipleComponent]
public class TrapActorComponent : MonoBehaviour
{
    public GameObject m_graphicalComponent;

    private bool m_eventsAttached = false;
    private ActorBehaviour m_actorBehaviour;
    private PhoenixActor m_actor;

    private void OnEnable()
    {
        Initialize();
        AttachEvents();
    }

    private void OnDisable()
    {
        DettachEvents();
        m_graphicalComponent?.SetActive(true);
    }

    private void AttachEvents()
    {
        if (m_eventsAttached || m_actor == null)
        {
            return;
        }

        m_actor.VisibilityChanged += OnActorVisibilityChanged;

        m_eventsAttached = true;
    }

    private void DettachEvents()
    {
        if (!m_eventsAttached || m_actor == null)
        {
            return;
        }

        m_actor.VisibilityChanged -= OnActorVisibilityChanged;

        m_eventsAttached = false;
    }

    void Initialize()
    {
        // The ActorBehaviour is cached across enables, while the actor is looked up again each
        // time.
        if (m_actorBehaviour == null)
        {
            m_actorBehaviour = GetComponent<ActorBehaviour>();
        }

        if (m_actorBehaviour == null)
        {
            return;
        }

        m_actor = m_actorBehaviour.Actor as PhoenixActor;

        if (m_actor == null)
        {
            return;
        }

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return;
        }


        // Hidden when the trap belongs to a non-attacker, in preview mode, or in a replay watched
        // as the defender; otherwise it is left as it was.
        if (!m_actor.Player.IsAttacker || game.GlobalGameState == PhoenixGame.GameState.PreviewMode ||
            (game.GlobalGameState == PhoenixGame.GameState.ReplayMode
             && game.ReplaysManager.IsDefending))
        {
            m_graphicalComponent?.SetActive(false);
        }
    }

    private void OnActorVisibilityChanged(bool visible)
    {
        // Visibility events override the initial hiding in both directions.
        m_graphicalComponent?.SetActive(visible);
    }
}
