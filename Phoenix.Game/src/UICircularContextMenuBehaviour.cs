/*
 * Runs the round context menu shown over a selected building, or over any tracked object in edit
 * mode with confirm and cancel buttons. Initialize fills it with buttons loaded one by one from
 * the building's prefab path list into fixed icon slots, dropping those that do not fit the
 * building's current action or level. The buttons are rebuilt whenever the game reports that this
 * actor starts or ends an action. Every frame the menu projects the building's world position
 * through the 3D camera onto the 2D canvas, hides its main panel while a popup is open and
 * recenters the game camera when the object moves. It destroys itself on a reconnect or when
 * building or removal ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UICircularContextMenuBehaviour : MonoBehaviour 
{
	[SerializeField] private List<Transform> m_iconPlaces = new List<Transform>();
	[SerializeField] private Text m_name;
	[SerializeField] private Text m_level;
	[SerializeField] private GameObject m_infoButton;
	[SerializeField] private Button m_yesButton;
	[SerializeField] private Button m_noButton;
	[SerializeField] private GameObject m_mainPanel;
	/// <summary>
	/// Shifts the menu up or down by this fraction of its own height, e.g. a 200-unit-tall menu
	/// with 0.5 moves up 100.
	/// </summary>
	[SerializeField, Range(-1.0f, 1.0f)] private float m_offsetFactor = 0;
	
	/// <summary>
	/// Buttons created by the coroutine, all destroyed on each rebuild.
	/// </summary>
	private List<GameObject> m_buttons = new List<GameObject>();
	/// <summary>
	/// Index of the next free slot in m_iconPlaces. Only buttons that are kept or hidden advance
	/// it, so the list needs at least that many slots.
	/// </summary>
	private int m_iconsCount = 0;
	private PhoenixActor m_actor;
	private BuildingEntityData m_buildingEntityData;
	private Camera m_camera3D;
	private Camera m_camera2D;
	private RectTransform m_parentRect;
	private RectTransform m_rect;
	private GameObject m_trackedObject;
	private UIBehaviour m_uiBehaviour;
	/// <summary>
	/// Set by the network reconnect event; the next UpdatePosition then destroys the menu.
	/// </summary>
	private bool m_reconnecting = false;
	private bool m_visible = true;
	/// <summary>
	/// Starts at the zero vector, so the first update recenters the camera unless the object sits
	/// at the origin.
	/// </summary>
	private Vector3 m_previousPosition;
	
	private void InitializeCommon()
	{
		// The GUI camera and the in-game UI are both found by object name. Without the camera the
		// menu never moves; without the UI it never reacts to popups.
		GameObject cameraGO = GameObject.Find("GUICamera");
		
		if (cameraGO != null)
		{
			m_camera2D = cameraGO.GetComponent<Camera>();
		}
		
		m_camera3D = Camera.main;

		m_parentRect = transform.parent.GetComponent<RectTransform>();
		m_rect = GetComponent<RectTransform>();

		// The game instance must exist here; OnDestroy removes these same three handlers.
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		game.ActorBuildingActionStart += OnActorBuildingActionStart;
		game.ActorBuildingActionEnd += OnActorBuildingActionEnd;

		NetworkManager.Singleton.Reconnecting += OnReconnecting;

		GameObject uiGO = GameObject.Find("InGameUI");
		if (uiGO != null)
		{
			m_uiBehaviour = uiGO.GetComponent<UIBehaviour>();
		}
	}

	public void Initialize(PhoenixActor actor, BuildingEntityData bed)
	{
		// Common setup must run first because UpdatePosition needs the cameras and rects it fills.
		InitializeCommon();
		m_actor = actor;
		m_buildingEntityData = bed;

		m_trackedObject = actor.UnityIntegrationData as GameObject;

		CreateButtons();
		UpdatePosition();
	}

	public void InitializeEditMode(UnityEngine.Events.UnityAction aCancel, 
		UnityEngine.Events.UnityAction aConfirm, GameObject trackedObject, BuildingEntityData bed)
	{
		InitializeCommon();

		if (m_infoButton != null)
		{
			m_infoButton.SetActive(false);
		}

		if (m_level != null)
		{
			// The level label's parent is hidden, not just the label.
			m_level.transform.parent.gameObject.SetActive(false);
		}
		
		UpdatePosition();

		m_buildingEntityData = bed;

		if (m_name != null)
		{
			m_name.text = LocalizationKit.Loc._(m_buildingEntityData.DisplayNameId);
		}

		if (m_yesButton != null)
		{
			m_yesButton.gameObject.SetActive(true);
			m_yesButton.onClick.RemoveAllListeners();
			m_yesButton.onClick.AddListener(aConfirm);
		}

		if (m_noButton != null)
		{
			m_noButton.gameObject.SetActive(true);
			m_noButton.onClick.RemoveAllListeners();
			m_noButton.onClick.AddListener(aCancel);
		}
		
		m_trackedObject = trackedObject;
	}
	
	public void EnableConfirmation()
	{
		if (m_yesButton != null)
		{
			m_yesButton.gameObject.SetActive(true);
		}
	}	
	
	public void DisableConfirmation()
	{
		if (m_yesButton != null)
		{
			m_yesButton.gameObject.SetActive(false);
		}
	}
	
	public GameObject ObjectTracked()
	{
		return m_trackedObject;
	}

	private void OnDestroy()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if (game == null)
		{
			return;
		}
		
		game.ActorBuildingActionStart -= OnActorBuildingActionStart;
		game.ActorBuildingActionEnd -= OnActorBuildingActionEnd;

		NetworkManager.Singleton.Reconnecting -= OnReconnecting;
	}

	private void OnReconnecting()
	{
		m_reconnecting = true;
	}
	
	private void OnActorBuildingActionStart(PhoenixActor actor, PlayerMapBuilding.BuildingAction action)
	{
		if (actor == m_actor)
		{
			CreateButtons();
		}
	}
	
	private void OnActorBuildingActionEnd(PhoenixActor actor, PlayerMapBuilding.BuildingAction action,
		long timestamp, int param)
	{
		if (actor != m_actor)
		{
			return;
		}
		
		// The end of removal or construction closes the menu. Any other finished action rebuilds
		// the buttons so they match the new state.
		if (action == PlayerMapBuilding.BuildingAction.REMOVING || action == PlayerMapBuilding.BuildingAction.BUILDING)
		{
			Destroy(gameObject);
		}
		else
		{
			CreateButtons();
		}
	}

	private void CreateButtons()
	{
		for (int i = 0; i < m_buttons.Count; i++)
		{
			Destroy(m_buttons[i]);
		}
		
		m_buttons.Clear();
		m_iconsCount = 0;

		if (m_name != null)
		{
			m_name.text = LocalizationKit.Loc._(m_buildingEntityData.DisplayNameId);
		}
		
		if (m_level != null)
		{
			// BuildingLevel is shown plus one, so level 0 reads as 1.
			m_level.text = (m_actor.PlayerMapBuilding.BuildingLevel + 1).ToString();
		}

		// The info button is only ever hidden here, never shown again.
		if (m_infoButton != null && ShouldInfoBeDisabled())
		{
			m_infoButton.SetActive(false);
		}

		StartCoroutine(CreateButtonsCoroutine());
	}

	private bool ShouldInfoBeDisabled()
	{
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// With nothing selected the info button stays as it is. Otherwise the first selected
		// object's data is tested against the EnvironmentProp archetype mask.
		if (game.Selection.Count == 0)
		{
			return false;
		}
		
		BuildingData bd = game.Selection[0].GetObjectData<BuildingData>();

		long envPropArch = Phoenix.ArchetypeData.IdToMask(PhoenixGame.ArchetypeDataManager.FindDataByName("EnvironmentProp").ID);

		return (bd as Phoenix.LivingObjectData).CheckArchetype(envPropArch);
	}
	
	private IEnumerator CreateButtonsCoroutine()
	{
		var pgfb = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

		bool buildingIsUpdating = false;
		bool buildingIsAtMaxLevel = pgfb.GameInstance.Player.IsBuildingAtMaxLevel(m_actor.PlayerMapBuilding);
		
		// Each button waits for its prefab to load before the next one starts, so slot order
		// follows the path list.
		for (int i = 0; i < m_buildingEntityData.ContextButtonPrefabPaths.Count; ++i)
		{
			if (m_buildingEntityData.ContextButtonPrefabPaths[i] != null)
			{

				AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
				yield return StartCoroutine(pgfb.CreatePrefabCoroutine(m_buildingEntityData.ContextButtonPrefabPaths[i], m_iconPlaces[m_iconsCount], result));
				GameObject prefab = result.asset as GameObject;

				// A failed load is skipped without taking a slot.
				if (prefab == null)
				{
					continue;
				}

				if (m_buildingEntityData.IsSupportedOnCurrentPlatform())
				{
					var remove = prefab.GetComponent<UICircularContextMenuRemoveBehaviour>();
					var upgrade = prefab.GetComponent<UICircularContextMenuUpgradeBehaviour>();
					var generic = prefab.GetComponent<UICircularContextMenuItemBehaviour>();
					var accelerate = prefab.GetComponent<UICircularContextMenuAccelerateBehaviour>();

					// Speed-up shows only while an action other than PRODUCTION runs; during BUILDING only
					// speed-up remains; remove hides while removing; upgrade hides at max level.
					if ((accelerate != null && m_actor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.NONE) || 
						(accelerate == null && m_actor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.BUILDING) ||
						(accelerate != null && m_actor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.PRODUCTION) ||
						(remove != null && m_actor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.REMOVING) ||
						(buildingIsUpdating && !generic.m_showDuringUpdate) ||
						(upgrade != null && buildingIsAtMaxLevel))
					{
						// Rejected buttons are destroyed before they take a slot.
						// buildingIsUpdating only turns true after a speed-up button is kept, so
						// items with m_showDuringUpdate off are dropped only when they come after
						// that button in the path list.
						Destroy(prefab);
						continue;
					}
					
					GameObject obj = prefab;
					m_buttons.Add(obj);
					
					remove = obj.GetComponent<UICircularContextMenuRemoveBehaviour>();
					
					if (remove != null)
					{
						remove.Initialize(m_actor, m_buildingEntityData);
					}

					upgrade = obj.GetComponent<UICircularContextMenuUpgradeBehaviour>();
					
					if (upgrade != null)
					{
						upgrade.Initialize(m_actor, m_buildingEntityData);
					}
					
					accelerate = obj.GetComponent<UICircularContextMenuAccelerateBehaviour>();
					
					if (accelerate != null)
					{
						accelerate.Initialize(m_actor, m_buildingEntityData);
						// Marks the building as busy for every later button in this pass.
						buildingIsUpdating = true;						
					}
					else if (m_iconsCount == 0) //Zoom only for the first button
					{
						// Since m_iconsCount counts kept buttons, only the first kept one can get
						// the Big look, and none does if that first one is the speed-up button.
						Transform s = obj.transform.FindChild("Small");
						
						if (s != null)
						{
							s.gameObject.SetActive(false);
						}
						
						s = obj.transform.FindChild("Big");
						
						if (s != null)
						{
							s.gameObject.SetActive(true);
						}
					}
				}
				else if (prefab.GetComponent<UICircularContextMenuMoveModeBehaviour>() == null)
				{
					// On an unsupported platform the button is hidden, except the move-mode one,
					// yet it still uses a slot.
					prefab.SetActive(false);
				}
				
				m_iconsCount++;
			}
		}
	}

	private void UpdatePosition()
	{
		if (m_reconnecting)
		{
			Destroy(gameObject);
			return;
		}
		
		if (m_uiBehaviour != null && m_mainPanel != null)
		{
			// The panel flips only when its visibility disagrees with whether a popup is open, so
			// SetActive is not called every frame.
			if ((m_visible && m_uiBehaviour.IsAnyPopUpOpened()) ||
				(!m_visible && !m_uiBehaviour.IsAnyPopUpOpened()))
			{
				m_visible = !m_visible;
				m_mainPanel.SetActive(m_visible);
			}
		}

		if ((m_actor == null && m_trackedObject == null) ||
			m_camera2D == null ||
			m_camera3D == null)
		{
			return;
		}
		
		// Recenters the camera only when the tracked object has moved since the last frame.
		if (m_previousPosition != m_trackedObject.transform.position)
		{
			InGameCameraBehaviour inGameCameraBehaviour = Camera.main.GetComponent<InGameCameraBehaviour>();
		
			if (inGameCameraBehaviour != null)
			{
				inGameCameraBehaviour.CenterCameraOnPoint(m_trackedObject.transform.position, 0.75f);
			}
			
			m_previousPosition = m_trackedObject.transform.position;
		}
		
		// The actor's logic position wins when there is an actor; edit mode uses the tracked
		// transform.
		Vector3 positionLogic = m_actor == null ? m_trackedObject.transform.position : m_actor.LogicPosition;
		Vector2 screenPoint = (Vector2)m_camera3D.WorldToScreenPoint(positionLogic);

		// The screen point becomes a world point on the parent rect as seen by the GUI camera.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle(m_parentRect, screenPoint, m_camera2D, out positionLogic))
		{
			positionLogic.y += m_rect.sizeDelta.y * m_offsetFactor;
			// Dividing by the parent's x scale converts to anchored units, e.g. a world offset of
			// 2 at scale 0.01 becomes 200. The y scale is not used.
			m_rect.anchoredPosition = positionLogic / m_parentRect.transform.lossyScale.x;
		}
	}

	private void Update()
	{
		UpdatePosition();
	}
}
