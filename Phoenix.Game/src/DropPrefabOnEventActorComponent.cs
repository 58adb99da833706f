/*
 * Spawns effect prefabs for a PhoenixActor: one when it is attacked and one when it is destroyed,
 * both taken from the actor's MobileObjectData. Initialize finds the ActorBehaviour and subscribes
 * to the actor's events, and the handlers work out a position. CreateExplosionHolder then has the
 * framework behaviour load the asset asynchronously, and InitAsyncResult places it and restarts
 * its particles. After a destroy effect is dropped, the component unsubscribes and clears its
 * actor references.
 */
using DalviVan;
using DalviVan.Actor;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;

/// <summary>
/// DropPrefabOnEventActorComponent script. Drops prefab on Destroyed or Attacked event
/// </summary>
public class DropPrefabOnEventActorComponent : MonoBehaviour
{
	private ActorBehaviour m_actorBehaviour;
	/// <summary>
	/// Start sets this and then calls OnEnable itself, because the first OnEnable runs before Start
	/// and is skipped; later enables initialize directly.
	/// </summary>
	private bool m_started;
	private bool m_eventsRegistered;
	private Phoenix.PhoenixActor m_actor;

	#region UnityCallbacks
	private void Start()
	{
		this.m_started = true;
		this.OnEnable();
	}

	private void OnEnable()
	{
		if (!this.m_started)
			return;

		this.Initialize();
	}
	#endregion

	private void Initialize()
	{
		if (this.m_actorBehaviour == null)
		{
			this.m_actorBehaviour = base.GetComponent<ActorBehaviour>();
			if (this.m_actorBehaviour == null)
				return;
		}

		// An actor that is not a PhoenixActor disables the component, so it never subscribes.
		this.m_actor = this.m_actorBehaviour.Actor as Phoenix.PhoenixActor;
		if (this.m_actor == null)
		{
			base.enabled = false;
			return;
		}

		this.RegisterEvents();
	}

	#region EventlHandlers
	private void RegisterEvents()
	{
		if (this.m_eventsRegistered)
			return;

		// register for events
		if (this.m_actor != null)
		{
			this.m_actor.ActorDestroyed += new Actor.ActorDestroyedDelegate(this.OnActorDestroyed);
			this.m_actor.ActorAttacked += new PhoenixActor.ActorAttackedDelegate(this.OnActorAttacked);
		}

		this.m_eventsRegistered = true;
	}

	private void UnregisterEvents()
	{
		if (!this.m_eventsRegistered)
			return;

		// unregister  for events
		if (this.m_actor != null)
		{
			this.m_actor.ActorDestroyed -= new Actor.ActorDestroyedDelegate(this.OnActorDestroyed);
			this.m_actor.ActorAttacked -= new PhoenixActor.ActorAttackedDelegate(this.OnActorAttacked);
		}

		this.m_eventsRegistered = false;
	}

	private void OnActorDestroyed()
	{
		if (this.m_actorBehaviour == null || this.m_actorBehaviour.Actor == null)
		{
			this.UnregisterEvents();
			return;
		}

		PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (phoenixGame == null)
			return;

		// The effect is dropped only while replaying, or while attacking past the first frame;
		// otherwise the method returns still subscribed, so a later destroy event can drop it.
		bool isAfterGameTickTime = phoenixGame.GlobalGameState == PhoenixGame.GameState.ReplayMode
			|| (phoenixGame.GlobalGameState == PhoenixGame.GameState.AttackMode && phoenixGame.Timer.Frame > 1);
		if (!isAfterGameTickTime)
			return;

		// Both checks must pass: no effect while the battle is in WarmUp, and none while
		// Finishing unless a tutorial is running.
		bool isPvpKillAndShowEffectTime = (phoenixGame.BattleManager?.BattleState != BattleManager.State.WarmUp);
		bool isPveKillAndShowEffectTime = (phoenixGame.BattleManager?.BattleState != BattleManager.State.Finishing)
					|| TutorialEngine.Instance.IsTutorial;
		if (!isPvpKillAndShowEffectTime || !isPveKillAndShowEffectTime)
			return;

		// Unsubscribing and clearing the references after the drop keeps one actor from producing
		// a second destroy effect.
		this.DropDestroyPrefab();
		this.UnregisterEvents();
		this.m_actor = null;
		this.m_actorBehaviour = null;
	}

	private void OnActorAttacked()
	{
		GameObject go = this.m_actor.GetUnityIntegrationData<GameObject>();
		Transform attachment = null;
		if (go != null)
		{
			// Looks for an Attachements/OnDestroyEffect child on the actor's GameObject; when
			// found, its position replaces this transform's position in DropAttackedPrefab.
			Transform attachmentsAll = go.transform.FindChild("Attachements");
			if (attachmentsAll)
			{
				attachment = attachmentsAll.FindChild("OnDestroyEffect");
			}

			this.DropAttackedPrefab(attachment, this.transform.position, Quaternion.identity);
		}
	}
	#endregion

	private void DropDestroyPrefab(Transform attachment, Vector3 position, Quaternion rotation)
	{
		// Nothing is spawned when no MobileObjectData is returned or its destroy prefab is unset.
		MobileObjectData objData = (this.m_actorBehaviour.Actor as PhoenixActor).GetObjectData<MobileObjectData>();
		if (objData == null)
			return;

		if (objData.DestroyEffectPrefab != null)
			this.CreateExplosionHolder(objData.DestroyEffectPrefab, attachment != null ? attachment.position : position, rotation);
	}

	private void DropAttackedPrefab(Transform attachment, Vector3 position, Quaternion rotation)
	{
		MobileObjectData objData = (this.m_actorBehaviour.Actor as PhoenixActor).GetObjectData<MobileObjectData>();
		if (objData == null)
			return;

		if (objData.AttackedEffectPrefab != null)
			this.CreateExplosionHolder(objData.AttackedEffectPrefab, attachment != null ? attachment.position : position, rotation);
	}
	/// <summary>
	/// Drops prefab in right spawn position
	/// </summary>
	private void DropDestroyPrefab()
	{
		if (m_actor == null)
			return;

		// Random yaw only; the integer Random.Range excludes its maximum, so the angle is 0 to 359
		// degrees.
		Quaternion rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);
		// Without a spawner or a non-empty target group, the effect falls back to this object's
		// own position.
		if (this.m_actor.Spawner == null || m_actor.TargetGroup == null || m_actor.TargetGroup.Count == 0)
		{
			this.DropDestroyPrefab(null, this.transform.position, rotation);
			return;
		}

		Vector3 spawnerPosition = this.m_actor.Spawner.LogicPosition;
		Vector3 targetGroupPosition = this.m_actor.TargetGroup.GetPosition();
		float targetGroupRadius = this.m_actor.TargetGroup.GetRadius();

		// Calculate explosion effect position
		Vector3 direction = spawnerPosition - targetGroupPosition;
		Vector3 explosionPosition = targetGroupPosition + (direction.normalized * targetGroupRadius);
		explosionPosition.y = transform.position.y;
		this.DropDestroyPrefab(null, explosionPosition, rotation);
	}
	/// <summary>
	/// Creates async explosion prefab holder
	/// </summary>
	private void CreateExplosionHolder(DalviVan.AssetPath assetPath, Vector3 position, Quaternion rotation)
	{
		// The cast expects the framework instance to be a PhoenixGameFramworkBehavior;
		// InitAsyncResult later receives the same path, position and rotation when loading
		// finishes.
		PhoenixGameFramworkBehavior phoenixGameFramworkBehavior = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		phoenixGameFramworkBehavior.AsyncLoadAndInitAsset(assetPath, position, rotation, InitAsyncResult);
	}
	private void InitAsyncResult(DalviVan.AssetPath assetPath, Vector3 position, Quaternion rotation, AsyncPrefabLoadResult result)
	{
		if (result != null && result.asset != null)
		{
			// Reuses an existing TimedObjecMoveToCache or adds one, then initializes it with the
			// asset's resources path.
			TimedObjecMoveToCache timedOcj = result.asset.GetComponent<TimedObjecMoveToCache>();
			if (timedOcj == null)
				timedOcj = result.asset.AddComponent<TimedObjecMoveToCache>();
			timedOcj.Initialize(assetPath.PathInResources);

			// Stopping and clearing before Play makes the particles restart from time zero, and
			// debris is reset before InvokeDestroy is called.
			this.StopParticleSystems(result.asset);
			this.StartParticleSystems(result.asset);
			// Detaching with worldPositionStays false, then setting position and rotation, places
			// the object at the computed world spot.
			result.asset.transform.SetParent(null, false);
			result.asset.transform.position = position;
			result.asset.transform.rotation = rotation;
		}
	}

	private void StopParticleSystems(GameObject go)
	{
		ParticleSystem particleSystem = this.GetComponent<ParticleSystem>();
		if (particleSystem != null)
		{
			particleSystem.time = 0f;
			particleSystem.Stop(true);
			particleSystem.Clear();
		}

		ParticleSystem[] list = go.GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem particleSystemCh in list)
		{
			particleSystemCh.time = 0f;
			particleSystemCh.Stop(true);
			particleSystemCh.Clear();
		}

		DestroyDebris[] debrisList = go.GetComponentsInChildren<DestroyDebris>(true);
		foreach (DestroyDebris debris in debrisList)
		{
			debris.Reset();
		}
	}

	private void StartParticleSystems(GameObject go)
	{
		ParticleSystem particleSystem = this.GetComponent<ParticleSystem>();
		if (particleSystem != null)
		{
			particleSystem.Play(true);
		}

		ParticleSystem[] list = go.GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem particleSystemCh in list)
		{
			particleSystemCh.Play(true);
		}

		DestroyDebris[] debrisList = go.GetComponentsInChildren<DestroyDebris>(true);
		foreach (DestroyDebris debris in debrisList)
		{
			debris.InvokeDestroy();
		}
	}
}
