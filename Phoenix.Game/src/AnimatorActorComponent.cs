/*
 * Drives a set of Unity Animators from a game actor's state. Setup collects the animators, hashes
 * the parameter names, and subscribes to the game's tick, animation-trigger, resource and state
 * events and to the actor's destroyed and attack events. Each tick reads the actor's velocity. The
 * first tick after setup pushes the storage fill factor and the edit-mode flag, then each tick
 * pushes movement speed, attack speed and rotation, writing a value only when it differs from the
 * last one sent. Every write goes to each animator whose GameObject is active in the hierarchy,
 * through helpers that ignore a parameter id of 0.
 */
using UnityEngine;
using Phoenix;
using System;
using System.Collections.Generic;

using DalviVan;
using DalviVan.Actor;

public class AnimatorActorComponent : MonoBehaviour
{
    private MovingActorComponent m_movementComponent;
    private DalviVan.GameFramework.Unity.ActorBehaviour m_actorBehaviour;

	/// <summary>
	/// Filled once, when Initialize runs from Start. Every Set helper and the string trigger
	/// handler loop over this list, and an empty list makes Initialize disable the component.
	/// </summary>
	private List<Animator> m_animators = new List<Animator>();
    private PhoenixActor m_phoenixActor;

    /// <summary>
    /// Editor-tunable value returned by DeathDelayTime; it defaults to 5.
    /// </summary>
    [SerializeField]
    private float m_depthDelayTime = 5f;

    private float m_movementSpeed;
    /// <summary>
    /// The last-sent caches start at -1 so that the first real value always differs and gets
    /// written.
    /// </summary>
    private float m_lastMovementSpeed;
    private float m_lastAttackSpeed;
    private float m_lastAngle;


    private BuildingEntityData m_buildingEntityData;

    // Cached constants data for actor units (animation metadata)
    private int m_parameterRotationAngle;
    /// <summary>
    /// These stay 0 when there are no animators, and the Set helpers treat 0 as "not computed" and
    /// skip the write.
    /// </summary>
    private int m_parameterMovementSpeed;
    private int m_parameterAttackSpeed;
    private int m_parameterAttack;
    private int m_parameterDeath;

    private int m_parameterFillFactor;
    private int m_parameterIsEditMode;
    private int m_parameterIsUnitAbove;

    /// <summary>
    /// Cleared by every Initialize so that the one-time pushes in OnTicked run again after the
    /// component is re-enabled.
    /// </summary>
    private bool m_firstUpdateDone;
    /// <summary>
    /// Keeps AttachEvents and DettachEvents from subscribing or unsubscribing twice.
    /// </summary>
    private bool m_eventsConnected;

    public float DeathDelayTime { get { return GetDeathDelayTime(); } }

    /// <summary>
    /// Fires the Death trigger on the active animators. It does nothing if the hashes were never
    /// computed.
    /// </summary>
    public void TriggerDeath()
    {
        SetTrigger(m_parameterDeath);
    }    

    /// <summary>
    /// With no animators this leaves every id at 0, which silences all later writes.
    /// </summary>
    private void ComputeParametersHashes()
    {
        if(m_animators.Count == 0)
            return;
        m_parameterRotationAngle = GetFloatParameterId("RotationAngle");
        m_parameterMovementSpeed = GetFloatParameterId("MovementSpeed");
        m_parameterAttackSpeed = GetFloatParameterId("AttackSpeed");
        m_parameterAttack = GetTriggerParameterId("Attack");
        m_parameterDeath = GetTriggerParameterId("Death");
        m_parameterFillFactor = GetTriggerParameterId("FillFactor");
        m_parameterIsEditMode = GetTriggerParameterId("IsEditMode");
        m_parameterIsUnitAbove = GetTriggerParameterId("IsUnitAbove");
    }

    /// <summary>
    /// Unity calls OnEnable before Start, so the first OnEnable finds no cached components and
    /// skips subscribing. Start then does the full setup.
    /// </summary>
    void Start()
    {
        Initialize(false);
    }

    void OnEnable()
    {
        Initialize(true);
    }

    /// <summary>
    /// Unsubscribes while disabled. OnEnable subscribes again through Initialize(true).
    /// </summary>
    void OnDisable()
    {
        DettachEvents();
    }

	private void AttachEvents()
    {
		// With no game instance the flag stays false, so a later Initialize can retry the
		// subscription.
		if (DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null) {
			return;
		}

        if (m_eventsConnected)
            return;

        PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        // The actor events are only hooked if the actor is already known at this point.
        if (m_phoenixActor != null)
        {
            m_phoenixActor.ActorDestroyed += OnActorDestroyed;
            m_phoenixActor.StartedAttacking += OnAttackStarted;
        }
        
        game.Ticked += OnTicked;
        game.ActorAnimationTriggered += OnAnimtionTriggered;
        game.ResourceStateChanged += UpdateContainer;
        game.GlobalGameStateChanged += OnGameStateChanged;

        m_eventsConnected = true;
    }

    private void DettachEvents()
    {
        // If the game instance is gone, the flag stays true and the handlers are not removed.
        if (!m_eventsConnected)
            return;

        PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;

        if (game == null)
            return;

        if (m_phoenixActor != null)
        {
            m_phoenixActor.ActorDestroyed -= OnActorDestroyed;
            m_phoenixActor.StartedAttacking -= OnAttackStarted;
        }
        
        game.Ticked -= OnTicked;
        game.ActorAnimationTriggered -= OnAnimtionTriggered;
        game.ResourceStateChanged -= UpdateContainer;
        game.GlobalGameStateChanged -= OnGameStateChanged;

        m_eventsConnected = false;
    }

    /// <summary>
    /// With false, it caches components and animators and computes hashes. With true, it reuses
    /// those and only resets the caches and re-resolves the actor and subscriptions.
    /// </summary>
    private void Initialize(bool calledFromOnEnableMethod)
    {
        m_movementSpeed = 0f;
        m_lastMovementSpeed = -1f;
        m_lastAttackSpeed = -1f;
        m_lastAngle = -1f;
        
        if (!calledFromOnEnableMethod)
        {            
            m_movementComponent = this.GetComponent<MovingActorComponent>();
            m_actorBehaviour = this.GetComponent<DalviVan.GameFramework.Unity.ActorBehaviour>();

            // Animators are gathered only when a child named "Graphics" exists. Otherwise the list
            // stays empty and the component disables itself below.
            if (transform.FindChild("Graphics") != null)
			{
                // Recursive animator catch to be removed if you remove fallback animator (currently on root)
				Animator[] animators = GetComponentsInChildren<Animator>();
				for (int i = 0; i < animators.Length; i++)
				{
					m_animators.Add(animators[i]);
				}
				// Fallback
				var animator_fallback = GetComponent<Animator>();
				if (animator_fallback != null) {
					m_animators.Add(animator_fallback);
				}
			}

			// Turns off the Animator's warnings, for example about parameters a controller does
			// not define.
			for (int i = 0; i < m_animators.Count; i++)
				m_animators[i].logWarnings = false;

			ComputeParametersHashes();
		}

        // Without an ActorBehaviour the component neither subscribes nor disables itself.
        if (m_actorBehaviour != null)
        {
			m_phoenixActor = m_actorBehaviour.Actor as PhoenixActor;
			if (m_phoenixActor != null)
				m_buildingEntityData = m_phoenixActor.GetBuildingEntityData();

            if (m_animators.Count == 0)
            {
                this.enabled = false;
                DettachEvents();
            }
            else
            {
                AttachEvents();
            }
        }

        m_firstUpdateDone = false;
    }

    /// <summary>
    /// Only buildings react, and only to the currency whose type value equals StorageResource() +
    /// 1. For example, StorageResource() 0 matches CurrencyType 1. The val argument is not read,
    /// because the amount comes from the player's resource manager.
    /// </summary>
    private void UpdateContainer(CurrencyType type, int val, TransactionType transaction = (TransactionType)0)
    {
		if (m_phoenixActor == null || m_phoenixActor.ActorType != PhoenixActorType.Building) {
			return;
		}

		BuildingData providerBuildingData = m_phoenixActor.GetObjectData<BuildingData>();

		if (providerBuildingData == null || providerBuildingData.StorageResource() + 1 != (int)type) 
			return;

        var actorOriginalObjectData = m_phoenixActor.OriginalObjectData;
        var playerMapBuilding = m_phoenixActor.PlayerMapBuilding;

        var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        var currentTime = RealTime.UnixTimestampPrecise;
        var actionTimeStamp = m_phoenixActor.PlayerMapBuilding.ActionTimeStamp;

        float resourceAmount = m_phoenixActor.Player.ResourceManager.GetResource(type);
        float storage = (float)game.ResourceLimit(type);

		// Example: 250 of a 1000 limit gives 0.25. Holding 1500 of 1000 gives 1.5, which Clamp01
		// reduces to 1.
		float resourceFillFactor = resourceAmount / storage;

		SetFloat(m_parameterFillFactor, Mathf.Clamp01(resourceFillFactor));
	}

	/// <summary>
	/// The angle starts as the movement component's yaw. It gets +180 for a defender's building
	/// whose data has RotatePrefab set, and +180 again when replaying as the defender, then it is
	/// wrapped.
	/// </summary>
	private void UpdateRotation()
    {
        if (m_movementComponent == null) {
			return;
		}

        Quaternion rot = m_movementComponent.CurrentRotation;
        float angle = rot.eulerAngles.y;

        // Additionally, if the original building data states to rotate cosmetic unit, apply that rotation
        if(m_phoenixActor.ActorType == PhoenixActorType.Building &&
            m_phoenixActor.Player.IsAttacker == false)
        {
            BuildingData buildingData = m_phoenixActor.OriginalObjectData as BuildingData;
            if(buildingData != null && buildingData.RotatePrefab)
            {
                angle += 180;
            }
        }

		// Rotate for actor to look front left when in defense mode
		PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if(game != null)
        {
            if (game.GlobalGameState == PhoenixGame.GameState.ReplayMode && game.ReplaysManager.IsDefending)
            {
                angle += 180;
            }
        }
        

        // Example: yaw 270 plus both offsets gives 630, and one subtraction gives 270. Exactly 360
        // is not wrapped to 0.
        while (angle < 0)
        {
            angle += 360;
        }
        while (angle > 360)
        {
            angle -= 360;
        }

		if (m_lastAngle != angle) {
			SetFloat(m_parameterRotationAngle, angle);
			m_lastAngle = angle;
		}
	}

    /// <summary>
    /// Compares the raw speed but writes at least 0.0001. For example, a stopped actor sends 0.0001
    /// rather than 0.
    /// </summary>
    private void UpdateMovementSpeed()
    {
        if (m_movementSpeed == m_lastMovementSpeed)
            return;

        if (m_movementSpeed < .0001f)
            SetFloat(m_parameterMovementSpeed, .0001f);
        else
            SetFloat(m_parameterMovementSpeed, m_movementSpeed);

        m_lastMovementSpeed = m_movementSpeed;
    }

    /// <summary>
    /// Only units with a positive AttacksPerSecond write it, and only when the value changed since
    /// the last write.
    /// </summary>
    private void UpdateAttackSpeed()
    {
        if (m_phoenixActor.ActorType != PhoenixActorType.Unit)
            return;

        AttackingObjectData attackingData = m_phoenixActor.GetObjectData<AttackingObjectData>();

        if (attackingData == null)
            return;

        if (attackingData.AttacksPerSecond <= 0.0)
            return;

        if (m_lastAttackSpeed == attackingData.AttacksPerSecond)
            return;

        SetFloat(m_parameterAttackSpeed, attackingData.AttacksPerSecond);

        m_lastAttackSpeed = attackingData.AttacksPerSecond;
    }

    /// <summary>
    /// Detaches first, while m_phoenixActor is still set so its handlers are removed. Clearing it
    /// then makes OnTicked and OnAttackStarted return early.
    /// </summary>
    private void OnActorDestroyed()
    {
        DettachEvents();

        m_phoenixActor = null;
    }

    private void OnGameStateChanged(PhoenixGame.GameState gameState)
    {
        SetBool(m_parameterIsEditMode, gameState == PhoenixGame.GameState.EditMode);
    }

    /// <summary>
    /// Order per tick: refresh the speed, run the one-time pushes if pending, then write the cached
    /// parameters.
    /// </summary>
    private void OnTicked()
    {
        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null || m_phoenixActor == null)
            return;
        
        ActualizeTransformData();

        if (!m_firstUpdateDone)
        {             
            var buildingData = m_phoenixActor.GetObjectData<BuildingData>();
            if(buildingData != null)      
                UpdateContainer((CurrencyType)(buildingData.StorageResource() + 1), 0);
            PhoenixGame game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            SetBool(m_parameterIsEditMode, game.GlobalGameState == PhoenixGame.GameState.EditMode);
            m_firstUpdateDone = true;
        }

		if (m_animators.Count > 0) {
			UpdateMovementSpeed();
			UpdateAttackSpeed();
			UpdateRotation();
		}
    }

    private void CheckForAttack()
    {
    }

    private void ActualizeTransformData()
    {
        // Only the magnitude is kept; direction is taken from the movement component's rotation
        // instead.
        m_movementSpeed = m_actorBehaviour.Actor.Velocity.magnitude;       
    }

    private void OnAttackStarted()
    {
		// Returns early with no animators, or after the actor was destroyed.
		if (m_animators.Count == 0) {
			return;
		}

        if (m_actorBehaviour == null || m_actorBehaviour.Actor == null || m_phoenixActor == null)
            return;

       SetTrigger(m_parameterAttack);
    }

    /* Unity Animator overload methods */

    private void SetTrigger(int triggerId)
    {
        // An id of 0 means the hashes were never computed, because the animator list was empty.
        if (triggerId == 0)
            return;

		for (int i = 0; i < m_animators.Count; i++)
		{
            // Animators on inactive objects are skipped. Such a write is not queued or replayed
            // when the object becomes active.
            if(m_animators[i].gameObject.activeInHierarchy)
			    m_animators[i].SetTrigger(triggerId);
		}
    }

	private void SetFloat(int parameterId, float value)
    {
        if (parameterId == 0)
            return;

		for (int i = 0; i < m_animators.Count; i++)
		{
            if(m_animators[i].gameObject.activeInHierarchy)
			    m_animators[i].SetFloat(parameterId, value);
		}
    }

	private void SetBool(int parameterId, bool value)
    {
        if (parameterId == 0)
            return;

		for (int i = 0; i < m_animators.Count; i++)
		{
            if(m_animators[i].gameObject.activeInHierarchy)
			    m_animators[i].SetBool(parameterId, value);
		}
    }

	private void SetInt(int parameterId, int value)
    {
        if (parameterId == 0)
            return;

		for (int i = 0; i < m_animators.Count; i++)
		{
            if(m_animators[i].gameObject.activeInHierarchy)
			    m_animators[i].SetInteger(parameterId, value);
		}
    }

    /// <summary>
    /// Returns the editor-set m_depthDelayTime unchanged.
    /// </summary>
    private float GetDeathDelayTime()
    {        
        return m_depthDelayTime;
    }    

	/// <summary>
	/// All four getters produce the same Animator.StringToHash value. They differ only in name, so
	/// the parameter kind is not checked.
	/// </summary>
	private int GetFloatParameterId(string parameterName)
	{
		return Animator.StringToHash(parameterName);
	}

	private int GetBoolParameterId(string parameterName)
	{
		return Animator.StringToHash(parameterName);
	}

	private int GetIntParameterId(string parameterName)
	{
		return Animator.StringToHash(parameterName);
	}

	private int GetTriggerParameterId(string parameterName)
	{
		return Animator.StringToHash(parameterName);
	}

	/// <summary>
	/// A game-wide event, filtered to this component's actor by reference. The trigger is passed as
	/// a string, so Unity hashes it on every call.
	/// </summary>
	private void OnAnimtionTriggered(PhoenixActor actorTargeted, string trigger) {
		if (actorTargeted != m_actorBehaviour.Actor) {
			return;
		}

		for (int i = 0; i < m_animators.Count; i++)
		{
			if (m_animators[i] != null && m_animators[i].gameObject.activeInHierarchy)
			{
				m_animators[i].SetTrigger(trigger);
			}
		}
	}
}
