/*
 * Draws an actor's graphics a second time with a selection material while the actor is selected.
 * OnEnable finds the ActorBehaviour on this object and casts its actor. It then clears the
 * selection and subscribes to the actor's destruction event and to the game-wide ActorSelected
 * event. OnActorSelected turns the selection on or off for the matching actor. Update then redraws
 * every mesh under the graphics root that Start located, baking skinned meshes into reused Mesh
 * objects that DisableSelection destroys.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Actor component that handle selection effect
/// </summary>
[ExecuteInEditMode]
public class ActorSelectionEffectComponent : MonoBehaviour
{
	#region Serialized fields

	[SerializeField]
	private Material m_selectionMaterial = null;

	#endregion

	/// <summary>
	/// Fetched in OnEnable; while null, no events are registered and OnActorSelected ignores every
	/// event.
	/// </summary>
	private ActorBehaviour m_actorBehaviour = null;

	private bool m_selected = false;
	private GameObject m_graphics = null;

	private Mesh m_bakedSkinnedMesh = null;
	/// <summary>
	/// Holds one baked mesh per SkinnedMeshRenderer index found by Update; index i is reused each
	/// selected frame.
	/// </summary>
	private List<Mesh> m_bakedSkinnedMeshes = new List<Mesh>();

	/// <summary>
	/// Keeps the handlers from being added twice when OnEnable runs both from Unity and from Start.
	/// </summary>
	private bool m_eventsRegistered = false;
	private Phoenix.PhoenixActor m_actor = null;

	#region Properties

	public Material SelectionMaterial { get { return m_selectionMaterial; } set { m_selectionMaterial = value; } }

	#endregion

	#region Public methods

	/// <summary>
	/// The baked skinned meshes are freed so they do not outlive the selection, and Update creates
	/// new ones on the next selected frame.
	/// </summary>
	public void DisableSelection()
	{
		m_selected = false;

		if (m_bakedSkinnedMesh != null)
		{
			Object.Destroy(m_bakedSkinnedMesh);
			m_bakedSkinnedMesh = null;
		}

		// Null entries are skipped; clearing the list lets Update's while loop refill it from
		// index 0.
		for (int i = 0; i < m_bakedSkinnedMeshes.Count; i++)
		{
			if (m_bakedSkinnedMeshes[i] != null)
				Object.Destroy(m_bakedSkinnedMeshes[i]);
		}
		m_bakedSkinnedMeshes.Clear();
	}

	public void EnableSelection()
	{
		m_selected = true;
	}

	#endregion

	#region MonoBehaviour

	/// <summary>
	/// Start method.
	/// </summary>
	private void Start()
	{
		// If OnEnable already found an ActorBehaviour, it runs again so the actor cast repeats;
		// m_eventsRegistered stops a second subscription.
		if (m_actorBehaviour != null)
		{
			OnEnable();
		}

		// The graphics root is a child named "Graphics", or else this object if its own name
		// contains "Graphics"; with neither, m_graphics stays null and Update draws nothing.
		Transform graphic = transform.FindChild("Graphics");
		if (graphic == null && gameObject.name.Contains("Graphics"))
		{
			graphic = transform;
		}

		if (graphic)
		{
			m_graphics = graphic.gameObject;
		}
	}

	/// <summary>
	/// Starts monobehaviours.
	/// </summary>
	private void OnEnable()
	{
		m_actorBehaviour = GetComponent<ActorBehaviour>();
		if (m_actorBehaviour != null)
		{
			m_actor = m_actorBehaviour.Actor as Phoenix.PhoenixActor;

			// Every enable starts unselected and frees meshes baked earlier.
			DisableSelection();
			RegisterEvents();
		}
	}

	#endregion


	private void RegisterEvents()
	{
		if (m_eventsRegistered)
		{
			return;
		}
		if (m_actor != null)
		{
			m_actor.ActorDestroyed += OnActorDestroyed;
			PhoenixGameFramworkBehavior.Instance.GameInstance.ActorSelected += OnActorSelected;

			m_eventsRegistered = true;
		}
	}

	private void UnregisterEvents()
	{
		if (m_eventsRegistered == false)
		{
			return;
		}

		if (m_actor != null)
		{
			m_actor.ActorDestroyed -= OnActorDestroyed;
		}
		// The game-wide handler is removed even when m_actor is null.
		PhoenixGameFramworkBehavior.Instance.GameInstance.ActorSelected -= OnActorSelected;

		m_eventsRegistered = false;
	}

	#region Behavior methods

	private void Update()
	{
		if (m_selected == false || m_graphics == null || m_selectionMaterial == null)
		{
			return;
		}

		MeshFilter[] meshFilters = m_graphics.GetComponentsInChildren<MeshFilter>();
		if (meshFilters != null && meshFilters.Length > 0)
		{
			int meshFiltersLength = meshFilters.Length;
			for (int i = 0; i < meshFiltersLength; i++)
			{
				Transform t = meshFilters[i].transform;
				Mesh m = meshFilters[i].sharedMesh;
				if (m == null)
					continue;

				// Only submesh 0 is drawn, on layer 0, at the filter's world matrix.
				Graphics.DrawMesh(m, t.localToWorldMatrix, m_selectionMaterial, 0);
			}
		}

		// Each skinned renderer bakes into its own Mesh, created lazily on the first selected
		// frame that needs it.
		SkinnedMeshRenderer[] skinnedMeshFilters = m_graphics.GetComponentsInChildren<SkinnedMeshRenderer>();
		if (skinnedMeshFilters != null && skinnedMeshFilters.Length > 0)
		{
			int skinnedMeshFiltersLength = skinnedMeshFilters.Length;
			for (int i = 0; i < skinnedMeshFiltersLength; i++)
			{
				// Grows the list to cover index i; with 3 skinned renderers and an empty list, the
				// first frame adds 3 meshes and later frames add none.
				while (m_bakedSkinnedMeshes.Count <= i)
					m_bakedSkinnedMeshes.Add(new Mesh());

				Mesh baked = m_bakedSkinnedMeshes[i];
				Transform t = skinnedMeshFilters[i].transform;
				skinnedMeshFilters[i].BakeMesh(baked);

				Graphics.DrawMesh(baked, t.position, t.rotation, m_selectionMaterial, 0);
			}
		}
	}

	#endregion

	#region Event handlers

	private void OnActorSelected(Phoenix.PhoenixActor actorTargeted, bool first, bool unselect = false)
	{
		// Events for other actors are ignored by comparing UniqueId; unselect true clears the
		// selection, anything else sets it.
		if (m_actorBehaviour == null || m_actorBehaviour.Actor == null || actorTargeted.UniqueId != m_actorBehaviour.Actor.UniqueId)
		{
			return;
		}
		if (unselect == true)
		{
			DisableSelection();
		}
		else
		{
			EnableSelection();
		}
	}

	private void OnActorDestroyed()
	{
		UnregisterEvents();
	}

	#endregion
}
