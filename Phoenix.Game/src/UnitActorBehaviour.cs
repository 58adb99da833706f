/*
 * Spawns a unit's shot effect each time its actor starts attacking. OnEnable reads the effect's
 * asset path from the actor's AttackingObjectData and the parent transform from an
 * AttachmentComponent, then subscribes to StartedAttacking; OnDisable unsubscribes. Each attack
 * starts a coroutine that loads the prefab through the game framework under that parent. It then
 * gives the spawned object a TimedObjecMoveToCache initialized with the asset's resource path.
 */
using UnityEngine;
using System.Collections;
using Phoenix;
using System.Collections.Generic;
using DalviVan;
using DalviVan.GameFramework.Unity;

[RequireComponent(typeof(MovingActorComponent))]
[RequireComponent(typeof(AnimatorActorComponent))]
[RequireComponent(typeof(TeamColorActorComponent))]
[RequireComponent(typeof(HealthBarActorComponent))]
[RequireComponent(typeof(FogOfWarActorComponent))]
public class UnitActorBehaviour : ActorBehaviour
{
    private ActorBehaviour m_actorBehaviour;
    /// <summary>
    /// Set once an ActorBehaviour is found, even if that component has no PhoenixActor; it gates
    /// both the attack handler and unsubscribing.
    /// </summary>
    private bool m_initialized = false;
    private PhoenixActor m_actor;
    AssetPath m_shotEffectAssetPath;
    Transform m_shotEffectAttachement;

    void Start()
    {

    }

    void OnEnable()
    {
        // Without a game instance nothing is set up or subscribed, and the matching check in
        // OnDisable returns as well.
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
            return;

        m_actorBehaviour = GetComponent<ActorBehaviour>();

        if (m_actorBehaviour != null)
        {
            m_actor = m_actorBehaviour.Actor as PhoenixActor;
            if(m_actor != null)
            {
                AttackingObjectData attacking = m_actor.GetObjectData<AttackingObjectData>();
                if(attacking != null)
                {
                    // A missing ShotEffect leaves any previously stored path in place.
                    if(attacking.ShotEffect != null)
                        m_shotEffectAssetPath = attacking.ShotEffect;
                }

                AttachmentComponent att = GetComponent<AttachmentComponent>();
                if(att != null)
                {
                    m_shotEffectAttachement = att.m_shotEffect;
                }

                // Subscribed on every enable and removed in OnDisable, which keeps one handler per
                // enabled period.
                m_actor.StartedAttacking += OnActorAttackStarted;
            }
            m_initialized = true;
        }

    }

    void OnDisable()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null || !m_initialized || m_actor == null)
            return;

        m_actor.StartedAttacking -= OnActorAttackStarted;

    }

    private void OnActorAttackStarted()
    {
        if (!m_initialized)
            return;

        if(m_shotEffectAssetPath != null)
        {
            StartCoroutine(LoadShotEffect(m_shotEffectAssetPath, m_shotEffectAttachement));
        }
    }

    public IEnumerator LoadShotEffect(AssetPath assetPath, Transform parent)
    {
        PhoenixGameFramworkBehavior gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
        // Waits for the framework's coroutine to finish filling result before the asset is
        // checked.
        yield return StartCoroutine(gameFramework.CreatePrefabCoroutine(assetPath, parent, result));

        if (result.asset != null)
        {
            TimedObjecMoveToCache timedObjectComponent = result.asset.GetComponent<TimedObjecMoveToCache>();
            if(timedObjectComponent == null)
            {
                // An existing TimedObjecMoveToCache on the spawned object is reused; otherwise one
                // is added, and in both cases it is initialized with the resource path.
                timedObjectComponent = result.asset.AddComponent<TimedObjecMoveToCache>();
            }
            timedObjectComponent.Initialize(assetPath.PathInResources);
        }
    }
}
