/*
 * Caches the sibling ActorBehaviour in Start; its per-frame Update has an empty body.
 */
using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class FogOfWarActorComponent : MonoBehaviour
{
	private ActorBehaviour m_actorBehaviour;

	private void Start()
	{
		m_actorBehaviour = GetComponent<ActorBehaviour>();
	}

	private void Update()
	{

	}
}
