/*
 * Gives an actor a health bar that appears once it has taken damage. Initialize creates an
 * attacker bar and a defender bar and parents them under the AttachmentComponent's health bar
 * transform, or under this transform with an error log. It hides both and keeps the
 * HealthBarNewBehaviour of the bar matching the owner's side. The attacked event then updates the
 * fill, and the destroyed event or OnDestroy unsubscribes.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using DalviVan;
using DalviVan.Actor;

public class HealthBarActorComponent : MonoBehaviour
{
	private ActorBehaviour m_actorBehaviour;

	[SerializeField]
	private GameObject m_healthBarPrefab;
	[SerializeField]
	private GameObject m_healthBarDefenderPrefab;

	/// <summary>
	/// The bar chosen for this actor's side; OnDisable hides its GameObject and OnActorAttacked
	/// shows it again.
	/// </summary>
	private HealthBarNewBehaviour m_healthBar;

	private GameObject m_enemyBar;
	private GameObject m_playerBar;

	private bool m_eventsRegistered;
	private PhoenixActor m_actor;

	[SerializeField]
	private float m_healthBarWidthScale = 1.0f;

	private void Start()
	{
		// Both Start and OnEnable call Initialize; the null checks on the bar fields and
		// m_eventsRegistered keep repeated calls from creating extra bars or duplicate
		// subscriptions.
		this.Initialize();
	}

	private void OnEnable()
	{
		this.Initialize();
	}

	private void OnDisable()
	{
		if (this.m_healthBar != null)
			this.m_healthBar.gameObject.SetActive(false);
	}

	/// <summary>
	/// Initialize this object.
	/// </summary>
	public void Initialize()
	{
		if (this.m_actorBehaviour == null)
		{
			this.m_actorBehaviour = this.GetComponent<ActorBehaviour>();
			if (this.m_actorBehaviour == null)
				return;
		}

		this.m_actor = this.m_actorBehaviour.Actor as Phoenix.PhoenixActor;
		// Without a PhoenixActor nothing is created, and a later OnEnable or Start tries again.
		if (this.m_actor == null)
			return;

		// Set only when a bar is newly created, so parenting, hiding and sizing run only after a
		// creation.
		bool setUpBars = false;

		//Instantiate Object's health bar prefab
		if (m_playerBar == null && this.m_healthBarPrefab != null)
		{
			this.m_playerBar = Instantiate(this.m_healthBarPrefab) as GameObject;
			setUpBars = true;
		}

		//Instantiate Oponent or player health bar prefab
		if (m_enemyBar == null && this.m_healthBarDefenderPrefab != null)
		{
			this.m_enemyBar = Instantiate(this.m_healthBarDefenderPrefab) as GameObject;
			setUpBars = true;
		}

		if (setUpBars)
		{
			AttachmentComponent attachmentComponent = GetComponent<AttachmentComponent>();

			// check if there is defined health bar attachment
			bool parentSet = false;
			if (attachmentComponent != null)
			{
				Transform a = attachmentComponent.m_healthBar;
				if (a != null)
				{
					//Set Prefab as child on Attachment
					if (this.m_playerBar != null)
					{
						m_playerBar.transform.SetParent(a);
						m_playerBar.transform.localPosition = Vector3.zero;
					}
					if (this.m_enemyBar != null)
					{
						m_enemyBar.transform.SetParent(a);
						m_enemyBar.transform.localPosition = Vector3.zero;
					}

					parentSet = true;

				}
			}

			// we do not have backup
			if (!parentSet)
			{
				PhoenixLog.LogError(string.Format("Actor [{0}] doesn't have configured HealthBar attachement!", this.m_actor.ObjectData.Name));

				//Set Prefab as child on this object
				if (this.m_playerBar != null)
				{
					m_playerBar.transform.SetParent(this.transform);
					m_playerBar.transform.localPosition = Vector3.zero;
				}
				if (this.m_enemyBar != null)
				{
					m_enemyBar.transform.SetParent(this.transform);
					m_enemyBar.transform.localPosition = Vector3.zero;
				}
			}

			// find my health bar
			GameObject myHealthBar = null;
			// Attacking owners use the m_healthBarPrefab instance, and all others use the defender
			// prefab instance.
			if (this.m_actor.Player.IsAttacker)
			{
				myHealthBar = this.m_playerBar;
			}
			else
			{
				myHealthBar = this.m_enemyBar;
			}

			// de-activate healthbars
			if (this.m_enemyBar != null)
			{
				// Both bars start hidden; OnActorAttacked shows the chosen one after damage.
				this.m_enemyBar.SetActive(false);
			}
			if (this.m_playerBar != null)
			{
				this.m_playerBar.SetActive(false);
			}

			if (myHealthBar != null)
			{
				this.m_healthBar = myHealthBar.GetComponent<HealthBarNewBehaviour>();
				if (this.m_healthBar != null)
				{
					// resize health bar
					Vector2 size = this.m_healthBar.OriginalSize;
					// Only the width is scaled, starting from the original size: a bar 100 wide
					// with scale 1.5 becomes 150.
					size.x = size.x * m_healthBarWidthScale;
					this.m_healthBar.Size = size;
				}
			}
		}

		this.RegisterEvents();
	}

	#region EventlHandlers
	/// <summary>
	/// Register for events that are necessary for health bar update
	/// </summary>
	private void RegisterEvents()
	{
		// A null actor or an existing subscription makes this a no-op, so handlers are added at
		// most once.
		if (this.m_eventsRegistered
			|| this.m_actor == null)
			return;

		// register for events
		this.m_actor.ActorAttacked += new PhoenixActor.ActorAttackedDelegate(this.OnActorAttacked);
		this.m_actor.ActorDestroyed += new Actor.ActorDestroyedDelegate(this.OnActorDestroyed);
		this.m_eventsRegistered = true;
	}

	/// <summary>
	/// Unregister from healtbar events
	/// </summary>
	private void UnregisterEvents()
	{
		if (!this.m_eventsRegistered
			|| this.m_actor == null)
			return;

		// unregister  for events
		this.m_actor.ActorAttacked -= new PhoenixActor.ActorAttackedDelegate(this.OnActorAttacked);
		this.m_actor.ActorDestroyed -= new Actor.ActorDestroyedDelegate(this.OnActorDestroyed);
		this.m_eventsRegistered = false;
	}

	private void OnDestroy()
	{
		this.UnregisterEvents();
	}

	/// <summary>
	/// Callback upon actors attack event
	/// </summary>
	private void OnActorAttacked()
	{
		if (this.m_healthBar == null
			|| this.m_actorBehaviour == null
			|| this.m_actorBehaviour.Actor == null)
			return;

		// Update healthBar according to health difference. Hp Delta.
		LivingObjectData originalObjectData = this.m_actor.OriginalObjectData as LivingObjectData;
		LivingObjectData objectData = this.m_actor.ObjectData as LivingObjectData;
		if (originalObjectData == null || objectData == null)
			return;

		// The bar shows only while the actor is damaged but alive: 30 of 120 health gives a fill
		// of 0.25, while full or zero health hides it.
		if (originalObjectData.Health != objectData.Health && objectData.Health > 0.0f)
		{
			this.m_healthBar.gameObject.SetActive(true);
			this.m_healthBar.CurrentValue = objectData.Health / originalObjectData.Health;
		}
		else
		{
			this.m_healthBar.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Callback upon actors destroyed
	/// </summary>
	private void OnActorDestroyed()
	{
		// Stops updates after destruction; OnDestroy calls the same method, and the flag makes a
		// second call return early.
		this.UnregisterEvents();
	}
	#endregion
}
