/*
 * Each frame, copies a spell actor's position, and optionally its rotation, onto this transform
 * and rebuilds the list of transforms the actor is targeting. Start takes the actor from the
 * sibling ActorBehaviour. OnEnable refreshes the actor only after Start has cached that component,
 * and OnDisable clears it, so Update logs and skips while no actor is set.
 */
using System.Collections.Generic;
using UnityEngine;
using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework.Unity;

public class AnySpellBehaviour : ActorBehaviour
{
    public List<Transform> m_unitsAffected = new List<Transform>();
    public bool m_useActorRotation = false;

    ActorBehaviour m_actorBehaviour;
    PhoenixActor m_actor;

    void Start()
    {
        m_actorBehaviour = GetComponent<ActorBehaviour>();
        m_actor = m_actorBehaviour.Actor as PhoenixActor;
    }

    void OnEnable()
    {
        if (m_actorBehaviour != null)
        {
            m_actor = m_actorBehaviour.Actor as PhoenixActor;
        }
    }

    void OnDisable()
    {
        m_actor = null;
    }


    void Update()
    {
 
        if (m_actor == null)
        {
            PhoenixLog.Log("no actor!");
            return;
        }

        // targeting
        m_unitsAffected.Clear();
        // The list is cleared every frame, so it reflects only the current TargetGroup.
        if (m_actor.TargetGroup != null && m_actor.TargetGroup.Count > 0)
        {
            for (int i = 0; i < m_actor.TargetGroup.Count; i++)
            {
                if (m_actor.TargetGroup[i] != null && m_actor.TargetGroup[i].UnityIntegrationData != null)
                {
                    // Each target is mapped to its scene transform through UnityIntegrationData,
                    // and null targets are skipped.
                    m_unitsAffected.Add((m_actor.TargetGroup[i].UnityIntegrationData as GameObject).transform);
                }
            }
        }


        // update position
        transform.position = m_actor.Position;
        if (m_useActorRotation)
            transform.rotation = m_actor.Rotation;
    }
}
