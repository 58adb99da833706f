using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using UnityEngine;

/// <summary>
/// This is for use in PHOENIX.
/// Create an icon to represent the current building type on minimaps and in lists.
/// </summary>
[RequireComponent(typeof(BuildingActorBehaviour))]
public class BuildingIconBehaviour : ActorBehaviour
{
	private GameObject m_icon;
	private ActorBehaviour m_actorBehaviour;
	private Phoenix.PhoenixActor m_actor;

	private bool m_eventsRegistered;

	#region Behavior Methods
	
	/// <summary>
	/// Start stops silently at the first missing piece: a non-Phoenix actor, a negative unit id, no
	/// AttachmentComponent, no canvas or no unit data. In that case no events are registered, no
	/// icon is created and Update does nothing.
	/// </summary>
	private void Start()
	{
		// Get our components
		m_actorBehaviour = GetComponent<ActorBehaviour>();

		// Grab the Actor from this behavior and make sure we have a valid one, with a valid UnitID
		m_actor = m_actorBehaviour.Actor as Phoenix.PhoenixActor;
		if (m_actor == null)
		{
			return;
		}

		// -1 UnitID means it doesn't need an icon behind it
		int unitId = m_actor.PlayerMapBuilding.UnitEntityID;
		if (unitId < 0)
		{
			return;
		}

		// Grab the AttachmentComponent
		AttachmentComponent attachmentComponent = GetComponent<AttachmentComponent>();
		if (attachmentComponent == null)
		{
			return;
		}

		// Grab the Canvas from that component
		Transform canvas = attachmentComponent.m_canvas;
		if (canvas == null)
		{
			return;
		}

		// Grab UnitData Object so we can get the Icon Reference
		var unitData = Phoenix.PhoenixGame.UnitsDataManager.FindDataByID(unitId);
		if (unitData == null)
		{
			return;
		}

		// Events are registered here because OnEnable runs before Start, while m_actor is still
		// null, so the OnEnable call subscribes nothing on first enable.
		RegisterEvents();

		// Asynchronously Load the Object and Parent it
		StartCoroutine(CreateIconCoroutine(unitData, canvas));
	}

	/// <summary>
	/// This re-subscribes after a disable/enable cycle, and the m_eventsRegistered flag keeps the
	/// handler from being added twice.
	/// </summary>
	private void OnEnable()
	{
		RegisterEvents();
	}

	#endregion

	private void RegisterEvents()
	{
		if (m_eventsRegistered || m_actor == null)
		{
			return;
		}

		m_actor.ActorDestroyed += OnActorDestroyed;
		m_eventsRegistered = true;
	}

	private void UnregisterEvents()
	{
		if (m_eventsRegistered == false || m_actor == null)
		{
			return;
		}
		m_actor.ActorDestroyed -= OnActorDestroyed;
		m_eventsRegistered = false;
	}

	/// <summary>
	/// The icon exists only once the prefab load finishes, so m_icon stays null until then and
	/// Update must allow for that.
	/// </summary>
	private System.Collections.IEnumerator CreateIconCoroutine(Phoenix.UnitData uData, Transform parent)
	{
		PhoenixGameFramworkBehavior phxBehavior = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
		
		AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
		yield return StartCoroutine(phxBehavior.CreatePrefabCoroutine(uData.MainIconPath,
			parent, result));

		m_icon = result.asset;
	}

	#region Camera Orientation

	private void Update()
	{
		if (m_actorBehaviour.Actor == null || m_icon == null)
		{
			return;
		}

		if (Camera.main.transform.position - m_icon.transform.position != m_icon.transform.forward)
		{
			// The icon copies the camera's rotation so it stays turned toward the view.
			m_icon.transform.rotation = Camera.main.transform.rotation;
		}
	}

	#endregion

	#region EventHandlers

	private void OnActorDestroyed()
	{
		UnregisterEvents();
	}

	#endregion
}
