using DalviVan.Actor;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;

/// <summary>
/// LootDropBuildingComponent script. Spawns hit particles while a building with loot loses health and an explosion when it is destroyed
/// </summary>
public class LootDropBuildingComponent : MonoBehaviour
{
	[SerializeField]
	private Vector3 m_particleSpawnOffset = new Vector3(0, 2f, 0);
	[SerializeField]
	private float m_updateRateInSec = 0.5f;
	[SerializeField]
	private int m_coinsPerPercentage = 2;
	[SerializeField]
	private float m_hitParticlesLifeTime = 5.0f;
	[SerializeField]
	private float m_explodeParticlesLifeTime = 5.0f;
	[SerializeField]
	private GameObject m_partticleSystemPrefab;
	[SerializeField]
	private GameObject m_partticleSystemPrefabExplosion;

	/// <summary>
	/// These hold the health value from the last sample, which is taken at most once every
	/// m_updateRateInSec seconds and not every frame.
	/// </summary>
	private float m_healthInPreviousFrame = 0;
	private float m_fullHealth = 0;
	private float m_lastUpdate;
	private PhoenixActor m_actor;
	private PhoenixGame m_game;
	private ActorBehaviour m_actorBehaviour;

	private bool m_eventsRegistered;

	private void Start()
	{
		this.m_actorBehaviour = this.GetComponent<ActorBehaviour>();
		if (m_actorBehaviour != null)
		{
			Initialize();
		}
	}

	private void OnEnable()
	{
		Initialize();
	}

	private void Initialize()
	{
		if (this.m_actorBehaviour != null)
		{
			this.m_actor = this.m_actorBehaviour.Actor as PhoenixActor;
			if (this.m_actor != null)
			{
				LivingObjectData orgObjectData = this.m_actor.OriginalObjectData as LivingObjectData;
				// Sampling starts at full original health, so damage taken before enable shows up
				// as a hit on the first sample.
				this.m_healthInPreviousFrame = this.m_fullHealth = orgObjectData.Health;
				this.RegisterEvents();
			}
		}
	}

	#region EventHandlers
	/// <summary>
	/// Register for the actor's destroy event
	/// </summary>
	private void RegisterEvents()
	{
		if (this.m_eventsRegistered)
			return;

		this.m_game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// register for events
		this.m_actor.ActorDestroyed += new Actor.ActorDestroyedDelegate(this.OnActorDestroyed);


		this.m_eventsRegistered = true;
	}

	/// <summary>
	/// Unregister from the actor's destroy event
	/// </summary>
	private void UnregisterEvents()
	{
		if (!this.m_eventsRegistered)
			return;

		if (this.m_game != null)
			this.m_game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// unregister  for events
		if (this.m_actor != null)
			this.m_actor.ActorDestroyed -= new Actor.ActorDestroyedDelegate(this.OnActorDestroyed);

		this.m_eventsRegistered = false;
	}
	#endregion

	private void Update()
	{
		// m_game is set only when registration happens, so this line needs Initialize to have
		// found an actor first.
		if (this.m_actorBehaviour == null || this.m_actor == null || this.m_game.Player == null)
			return;

		// Limits sampling to one every 0.5 seconds by default; several hits in one interval
		// produce a single particle.
		if (Time.time - this.m_lastUpdate < this.m_updateRateInSec)
			return;

		BuildingData data = this.m_actor.GetObjectData<BuildingData>();
		if (data != null)
		{
			// check if we need to spawn coins
			float diffHp = m_healthInPreviousFrame - data.Health;

			//Check if building has lost health in previous frmae
			if (diffHp > 0)
			{
				//Check if building still has some loot to give
				//(And only spawn loot,if actor has loot) 
				if (this.m_actor.LootGold > 0 || this.m_actor.LootElixir > 0)
				{
					//Instantiate hit particle
					GameObject particle = null;
					float lifetime = m_hitParticlesLifeTime;
					particle = GameObject.Instantiate(this.m_partticleSystemPrefab);
					if (particle)
						particle.transform.position = this.m_actor.LogicPosition + this.m_particleSpawnOffset;
					// Each hit particle removes itself after m_hitParticlesLifeTime seconds.
					GameObject.Destroy(particle, lifetime);
				}
			}
			this.m_healthInPreviousFrame = data.Health;
		}
		this.m_lastUpdate = Time.time;
	}

	private void OnDestroy()
	{
		if (this.m_game != null)
			this.UnregisterEvents();
	}

	#region UnityCallbacks
	private void OnActorDestroyed()
	{
		// The explosion plays only during a running PvP search or battle. Any other state just
		// unregisters the handler.
		if (this.m_actorBehaviour == null || this.m_game.BattleManager == null
			|| (this.m_game.GlobalGameState != PhoenixGame.GameState.ReplayMode
				&& this.m_game.GlobalGameState != PhoenixGame.GameState.AttackMode)
			|| this.m_game.BattleManager.BattleState != BattleManager.State.Running)
		{
			this.UnregisterEvents();
			return;
		}

		//Instantiate explosion particle
		GameObject particle = null;
		float lifetime = m_explodeParticlesLifeTime;
		particle = GameObject.Instantiate(this.m_partticleSystemPrefabExplosion);
		if (particle)
			particle.transform.position = this.m_actor.LogicPosition;
		GameObject.Destroy(particle, lifetime);
		this.UnregisterEvents();
	}
	#endregion
}
