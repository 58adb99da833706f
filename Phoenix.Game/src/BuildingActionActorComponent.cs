/*
 * Drives the overlay that sits on one building: a progress bar and a spinning collect button, both
 * on the building's child Canvas, plus a scaffold object under the building itself. OnEnable calls
 * Initialize, which builds the button, wires its click to CollectEffect and subscribes to four
 * game events. OnDisable reverses those subscriptions and destroys the bar and scaffold. On each
 * game tick, OnTick reads the building's current action and its start timestamp, computes
 * m_factor, creates or removes the bar and scaffold, and shows or hides the button. FixedUpdate
 * spins the button and pulses it once m_factor reaches 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Phoenix;
using LocalizationKit;
using System;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class BuildingActionActorComponent : MonoBehaviour
{
	/// <summary>
	/// Instantiated under the child Canvas by Initialize. Its child named "3dButton" becomes
	/// m_button3d, the part that spins and pulses.
	/// </summary>
	[SerializeField]	private GameObject				m_button3dPrefab;
	/// <summary>
	/// Spawned at the button's position by CollectEffect, and only while m_factor is above 0.1.
	/// </summary>
	[SerializeField]	private GameObject				m_button3dEffect;
	/// <summary>
	/// Rotate takes degrees and FixedUpdate scales this value by the fixed step, so it is degrees
	/// per second: 30 gives one full turn every 12 seconds.
	/// </summary>
	[SerializeField]	private float					m_button3dSpeed = 30.0f;														// In the direction of y
	/// <summary>
	/// Whether this prefab is set also decides the resource this building is treated as in
	/// CollectEffect. When set, the full-storage message and the animation are the gold ones;
	/// otherwise the elixir ones are used.
	/// </summary>
	[SerializeField]	private GameObject				m_uiCoinPrefab;
	/// <summary>
	/// Upper bound on flying coins. CollectEffect uses the smaller of this and the collected
	/// quantity, so collecting 4 with a count of 10 flies 4 coins.
	/// </summary>
	[SerializeField]	private int						m_coinCount = 10;
	[SerializeField]	private float					m_coinInterval = 0.2f;
	[SerializeField]	private float					m_coinTravelTime = 1.0f;
	[SerializeField]	private GameObject				m_uiElixirPrefab;
	[SerializeField]	private int						m_elixirCount = 10;
	[SerializeField]	private float					m_elixirInterval = 0.2f;
	[SerializeField]	private float					m_elixirTravelTime = 1.0f;
	/// <summary>
	/// Instantiated once per collect by DisplayResourceText. When unset, no text appears.
	/// </summary>
	[SerializeField]	private GameObject				m_resourceAnimTextPrefab;
	[SerializeField]	private float					m_resAnimTextDuration = 3f;

	/// <summary>
	/// Looked up lazily by Initialize on the same GameObject. OnTick and the click handler read the
	/// PhoenixActor through it.
	/// </summary>
	private ActorBehaviour							m_actorBehaviour = null;
	private Canvas									m_canvas = null;
	private GameObject								m_actionProgressBar = null;
	private GameObject								m_scaffold = null;
	/// <summary>
	/// Progress of the current action. OnTick sets it to elapsed time over total time, or to stored
	/// resources over storage capacity during production. It may exceed 1, because only the bar
	/// clamps it. FixedUpdate pulses the button at 1 or more, and CollectEffect skips its burst at
	/// 0.1 or less.
	/// </summary>
	private float									m_factor = 0.0f;
	private GameObject								m_button3d = null;
	/// <summary>
	/// Root of the instantiated button prefab. EnableCollect, DisableCollect and OnTick show and
	/// hide it as a whole.
	/// </summary>
	private GameObject								m_mainButtonObject = null;
	/// <summary>
	/// Set by the game's SetMoveMode event. While true, OnTick hides the framer and skips all bar
	/// updates.
	/// </summary>
	private bool									m_inMoveMode = false;
	/// <summary>
	/// Keeps Initialize from subscribing twice. OnDisable clears it so the next enable subscribes
	/// again.
	/// </summary>
	private bool									m_initialized = false;
	/// <summary>
	/// Action seen on the previous tick. When the action changes, the bar is told to replace its
	/// icon.
	/// </summary>
	private PlayerMapBuilding.BuildingAction m_lastAction = PlayerMapBuilding.BuildingAction.NONE;
	/// <summary>
	/// True after a tick displayed troop production, so the next upgrade or production display
	/// replaces the icon.
	/// </summary>
	private bool				   					m_wasRecruiting = false;

	/// <summary>
	/// Empty component that only hosts the scaffold-loading coroutine. Because the coroutine runs
	/// on the scaffold object, it stops when that object is destroyed.
	/// </summary>
	private class ScaffoldLoader : MonoBehaviour
	{
	}

	/// <summary>
	/// Entering move mode hides the framer and drops the bar; leaving move mode shows the framer
	/// again. Nothing happens without a BuildingActorBehaviour. The bar comes back on a later tick
	/// through OnTick.
	/// </summary>
	protected void OnSetMoveMode( bool val )
	{
		m_inMoveMode = val;

		BuildingActorBehaviour actor = GetComponent<BuildingActorBehaviour>();

		if( actor != null )
		{
			actor.ShowFramerOverBuilding( !val );

			if( val )
			{
				DestroyProgressBar();
			}
		}
	}

	/// <summary>
	/// Only toggles an existing bar: it is visible in edit mode and hidden in every other state.
	/// </summary>
	protected void OnGameStateChanged( PhoenixGame.GameState state )
	{
		if( m_actionProgressBar != null )
		{
			//	if Actor is round to be destroyed, it wouldnt be notify,  so deactivated it
			m_actionProgressBar.SetActive( state == PhoenixGame.GameState.EditMode );
		}
	}

	/// <summary>
	/// The event is raised for every actor, so only this building's unique id is acted on.
	/// </summary>
	protected void OnActorBuildingActionEnd(PhoenixActor actor, PlayerMapBuilding.BuildingAction action, long timestamp, int actionParam )
	{
		if( actor.UniqueId != m_actorBehaviour.Actor.UniqueId )
			return;
		
		GameObject.DestroyObject( m_actionProgressBar );
	}
	
	void OnEnable()
	{
		Initialize();
	}
	
	/// <summary>
	/// When no game instance exists it returns before any cleanup, which also leaves m_initialized
	/// set.
	/// </summary>
	void OnDisable()
	{
		if( DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null )
			return;

		DestroyProgressBar();
		// Immediate destruction skips the scaffold's removal animation.
		DestroyScaffold(true);

		PhoenixGame	phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		phoenixGame.Ticked						-= OnTick;
		phoenixGame.GlobalGameStateChanged		-= OnGameStateChanged;
		phoenixGame.ActorBuildingActionEnd		-= OnActorBuildingActionEnd;
		phoenixGame.SetMoveMode					-= OnSetMoveMode;
		
		m_initialized = false;
		// Resetting the last action makes the first tick after re-enabling count as a change, so
		// the bar icon is replaced.
		m_lastAction = PlayerMapBuilding.BuildingAction.NONE;
	}

	/// <summary>
	/// Returns without setting m_initialized when there is no ActorBehaviour or the actor is not a
	/// PhoenixActor, so a later call can retry. The button is created only once, and only when both
	/// the prefab and a child Canvas exist.
	/// </summary>
	public void Initialize()
	{
		if( m_initialized == true )
		{
			return;
		}

		if( m_actorBehaviour == null )
		{
			m_actorBehaviour = GetComponent<ActorBehaviour>();

			if( m_actorBehaviour == null )
				return;
		}

		if( ( m_actorBehaviour.Actor is PhoenixActor	) == false )
			return;

		if( m_canvas == null )
		{
			m_canvas = GetComponentInChildren<Canvas>();
		}

		if( m_button3d == null && m_button3dPrefab != null && m_canvas != null )
		{
			// Parenting with worldPositionStays false keeps the prefab's local layout relative to
			// the canvas.
			m_mainButtonObject = GameObject.Instantiate( m_button3dPrefab );
			m_mainButtonObject.transform.SetParent( m_canvas.transform, false );

			// If no child is named "3dButton", m_button3d stays null: the button can still show
			// and collect, but nothing spins and no burst effect plays.
			Transform tr = m_mainButtonObject.transform.FindChild( "3dButton" );

			if( tr != null )
			{
				m_button3d	= tr.gameObject;
			}
		}

		if( m_mainButtonObject != null )
		{
			Button button = m_mainButtonObject.GetComponent<Button>();

			if( button != null )
			{
				// Clearing the listeners first keeps a single click handler after a disable and
				// enable cycle.
				button.onClick.RemoveAllListeners();
				button.onClick.AddListener(	() => { CollectEffect( m_actorBehaviour.Actor as PhoenixActor ); } );
			}

			if( m_canvas != null )
			{
				GraphicRaycaster gRaycaster = m_canvas.GetComponent<GraphicRaycaster>();
			
				if( gRaycaster != null )
				{
					gRaycaster.enabled = true;
				}
			}
		}
		
		PhoenixGame	phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		
		phoenixGame.GlobalGameStateChanged		+= OnGameStateChanged;
		phoenixGame.ActorBuildingActionEnd		+= OnActorBuildingActionEnd;
		phoenixGame.SetMoveMode					+= OnSetMoveMode;
		phoenixGame.Ticked						+= OnTick;

		// The button starts hidden. Only a production tick with enough stored resource shows it.
		DisableCollect();
		m_initialized = true;
	}

	void DestroyProgressBar()
	{
		if( m_actionProgressBar != null )
		{
			GameObject.Destroy( m_actionProgressBar );
			m_actionProgressBar = null;
		}
	}

	/// <summary>
	/// Non-immediate removal hands the root to the ScaffoldBehaviour on its first child, the loaded
	/// prefab, so it can animate out. A root with no child yet, or with no such script, is
	/// destroyed directly. The field is cleared in every case, so CreateScaffold can build a new
	/// scaffold later.
	/// </summary>
	void DestroyScaffold( bool immediate )
	{
		if( m_scaffold != null )
		{
			if( immediate )
			{
				GameObject.Destroy( m_scaffold );
			}
			else
			{
				if( m_scaffold.transform.childCount == 0 )
				{
					GameObject.Destroy( m_scaffold );
				}
				else
				{
					GameObject scaffoldPrefab = m_scaffold.transform.GetChild(0).gameObject;
					ScaffoldBehaviour scaffoldScript = scaffoldPrefab.GetComponent<ScaffoldBehaviour>();
					if( scaffoldScript == null )
					{
						GameObject.Destroy( m_scaffold );
					}
					else
					{
						scaffoldScript.DestroyWithAnimation( m_scaffold );		
					}

				}
			}

			m_scaffold = null;
		}
	}

	/// <summary>
	/// Keeps at most one bar. It needs the child Canvas and UIEditModeBehaviour's bar prefab;
	/// OnTick later renames the bar after the action.
	/// </summary>
	void CreateActionProgressBar()
	{
		if( m_canvas == null || m_actionProgressBar != null )
			return;

		if( UIEditModeBehaviour.Instance == null || UIEditModeBehaviour.Instance.UIActionBarPrefab == null )
			return;

		m_actionProgressBar = GameObject.Instantiate( UIEditModeBehaviour.Instance.UIActionBarPrefab );
		m_actionProgressBar.name = "UIActionProgressBar";
		m_actionProgressBar.transform.SetParent( m_canvas.transform, false );
	}

	/// <summary>
	/// The empty "Scaffold" root is created at once and its prefab loads asynchronously beneath it.
	/// Later ticks therefore see a non-null m_scaffold and never start a second load.
	/// </summary>
	void CreateScaffold()
	{
		if( m_scaffold != null )
			return;

		PhoenixActor	phoenixActor = m_actorBehaviour.Actor as PhoenixActor;

		m_scaffold								= new GameObject("Scaffold");
		m_scaffold.transform.SetParent(transform);
		m_scaffold.transform.localPosition		= Vector3.zero;
		m_scaffold.transform.localRotation		= Quaternion.identity;

		m_scaffold.AddComponent<ScaffoldLoader>().StartCoroutine(CreateScaffold(phoenixActor.GetBuildingEntityData(), m_scaffold.transform));
	}

	/// <summary>
	/// When the data, parent or prefab path is missing, the root stays empty, and DestroyScaffold
	/// later destroys it directly.
	/// </summary>
	IEnumerator CreateScaffold(BuildingEntityData buildingEntityData, Transform parent)
	{
		if(buildingEntityData == null || parent == null)
		{
			yield break;
		}

		if(buildingEntityData.ScaffoldPrefabPath == null)
		{
			yield break;
		}

		PhoenixGameFramworkBehavior	engineInstance = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

		yield return StartCoroutine(engineInstance.CreatePrefabCoroutine(buildingEntityData.ScaffoldPrefabPath, parent));
	}

	/// <summary>
	/// Copies the prefab's scale, anchored position and size delta before parenting, restores them
	/// afterwards, then zeroes the local position. Returns null when there is no child Canvas.
	/// </summary>
	GameObject CreateInCanvas( GameObject prefab )
	{
		GameObject result = null;

		Canvas canvas = GetComponentInChildren<Canvas>();

		if( canvas != null )
		{
			result = GameObject.Instantiate( prefab );

			RectTransform rect = result.GetComponent<RectTransform>();
			
			if( rect != null )
			{
				Vector3		scale		= result.transform.localScale;

				Vector2		pos			= rect.anchoredPosition;
				Vector2		sizeDelta	= rect.sizeDelta;

				result.transform.SetParent( canvas.transform, false );
				result.transform.localScale				= scale;

				rect.anchoredPosition	= pos;
				rect.sizeDelta			= sizeDelta;

				result.transform.localPosition			= new Vector3( 0.0f, 0.0f, 0.0f );
			}
		}

		return result;
	}

	/// <summary>
	/// Click handler for the button. It refuses when storage for the produced currency is full,
	/// queues the collect command, then plays the visuals for the amount stored.
	/// </summary>
	public void CollectEffect( PhoenixActor actor )
	{
		int resource	= actor.GetObjectData<BuildingData>().ProductionResource();

		PhoenixGame _game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		// The production index is shifted by one to get the currency: index 0 maps to the
		// CurrencyType whose value is 1.
		CurrencyType cType =(CurrencyType)(1 + resource);

		if (_game.Player.ResourceManager.IsResourceAtMax(cType) == true)
		{
			if (m_uiCoinPrefab != null)
			{
				UIEditModeBehaviour.Instance.PutMessage(Loc._("Msg_GoldFull"));
			}
			else
			{
				UIEditModeBehaviour.Instance.PutMessage(Loc._("Msg_ElixirFull"));
			}

			return;
		}

		// The collection itself is done by the queued console command, keyed by the building's
		// unique ID. Everything after this only plays visuals.
		_game.CommandsManager.QueueCommandLine("g_collectResources " + actor.PlayerMapBuilding.UniqueID.ToString());

		int	quantity = actor.ResourcesToCollect[resource];

		// With no button, no effect prefab, or nothing stored, no visuals play, but the command is
		// already queued.
		if( m_button3d == null || m_button3dEffect == null || quantity == 0 )
			return;
		
		if( m_uiCoinPrefab != null )
		{
			StartCoroutine( LootCoinEffect.PlayCollectAnim( ( m_button3d == null ? this.transform : m_button3d.transform ).position,	m_uiCoinPrefab,	
				Mathf.Min( m_coinCount, quantity ),
				m_coinInterval, 
				m_coinTravelTime,
				false,
				"UICoinTarget" ) );

			DisplayResourceText( CurrencyType.Soft1,	actor, quantity );
		} 
		else if( m_uiElixirPrefab != null )
		{
			StartCoroutine( LootCoinEffect.PlayCollectAnim( ( m_button3d == null ? this.transform : m_button3d.transform ).position,	m_uiElixirPrefab,	
				Mathf.Min( m_elixirCount, quantity ),
				m_elixirInterval, 
				m_elixirTravelTime,
				false,
				"UIElixirTarget" ) );

			DisplayResourceText( CurrencyType.Soft2, actor, quantity );
		}

		// The burst effect plays only when m_factor, from the last production tick, is above 0.1,
		// meaning storage was more than a tenth full.
		if (m_factor <= 0.1f)
		{
			return;
		}

		Instantiate( m_button3dEffect, m_button3d.transform.position, Quaternion.identity );
	}

	private void DisplayResourceText( CurrencyType res, PhoenixActor objectToTrack, int count )
	{
		if( m_resourceAnimTextPrefab == null )
			return;

		GameObject _animText = GameObject.Instantiate(m_resourceAnimTextPrefab);
		ResourceAnimationEffect _anim = _animText.GetComponent<ResourceAnimationEffect>();

		if( _anim != null )
		{
			_anim.Initialize( objectToTrack, m_resAnimTextDuration, count, res );
		}
	}

	/// <summary>
	/// True when the building has any action, or when the player's army is producing the building's
	/// unit type. OnTick uses it to hide the framer over busy buildings.
	/// </summary>
	private bool BuildingInAction()
	{
		PhoenixActor	actor = m_actorBehaviour.Actor as PhoenixActor;

		if( actor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.NONE )
			return true;

		BuildingEntityData	beData = PhoenixGame.BuildingEntityManager.FindDataByID( actor.PlayerMapBuilding.ID);

		if( UnitEntityData.UnitType.None != beData.UnitType )
		{
			PhoenixGame	phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

			if( phoenixGame.Player != null && phoenixGame.Player.Army != null )
			{
				if( phoenixGame.Player.Army.IsProducing( beData.UnitType ) == true )
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Order of each tick: hide the button outside edit mode, then filter to buildings whose player
	/// has IsAttacker set. Outside edit mode, only the scaffold is kept. In edit mode the tick
	/// updates the framer, removes the scaffold, stops in move mode, reads the troop queue, runs
	/// the branch for the current action, and finally records the action and renames the bar.
	/// </summary>
	void OnTick()
	{
		PhoenixGame	phoenixGame = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
		
		if( phoenixGame == null )
			return;

		// Outside edit mode the collect button is hidden every tick. Note that m_button3d is
		// dereferenced here without a null check.
		if ( phoenixGame.GlobalGameState != PhoenixGame.GameState.EditMode &&
			 m_mainButtonObject != null && 
			 m_button3d.activeInHierarchy == true )
		{
			m_mainButtonObject.SetActive(false);
		}

		if( m_actorBehaviour == null || m_actorBehaviour.Actor == null )
			return;

		PhoenixActor	phoenixActor = ( m_actorBehaviour.Actor as PhoenixActor	);

		if( phoenixActor == null )
			return;

		if( phoenixActor.ActorType != PhoenixActorType.Building )
		{
			return;
		}

		if( phoenixActor.Player.IsAttacker == false ) 
		{
			return;
		}

		if( phoenixGame.GlobalGameState !=  PhoenixGame.GameState.EditMode )
		{
			// Outside edit mode only the scaffold is kept for upgrade and build actions. No bar or
			// button logic runs.
			if( phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.BUILDING ||
				phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE )
			{
				CreateScaffold();
			}

			return;
		}

		// Both data objects are required. The production branch reads storage capacity from the
		// original data and the produced resource from the current data.
		BuildingData	prevData = phoenixActor.OriginalObjectData as BuildingData;
		BuildingData	nextData = phoenixActor.ObjectData as BuildingData;

		if( prevData == null || nextData == null)
			return;
		
		BuildingActorBehaviour	buildingBehaviour = GetComponent<BuildingActorBehaviour>();

		if( buildingBehaviour != null )
		{
			if( m_inMoveMode == true )
			{
				buildingBehaviour.ShowFramerOverBuilding( false );
			}
			else
			{
				buildingBehaviour.ShowFramerOverBuilding( !BuildingInAction() );
			}
		}

		// The scaffold is removed with its animation as soon as the action is neither upgrade
		// nor construction.
		if( phoenixActor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.UPGRADE &&
			phoenixActor.PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.BUILDING )
		{
			DestroyScaffold( false );
		}

		if( m_inMoveMode == true )
			return;

		BuildingEntityData	buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID( phoenixActor.PlayerMapBuilding.ID);

		bool				progressBarUsed		= false;
		long				nextProductionTime  = 0;

		if( phoenixGame.Player != null && phoenixGame.Player.Army != null &&
			buildingEntityData.UnitType != UnitEntityData.UnitType.None )
		{
			// The army fills the four slots and nextID. A nextID left at -1 marks an empty queue,
			// so progressBarUsed stays false.
			int[]	queueSlots = new int[4];
			int		nextID		= -1;

			phoenixGame.Player.Army.GetAvailableQueueSlots(	buildingEntityData.UnitType, ref queueSlots, ref nextID );

			nextProductionTime = phoenixGame.Player.Army.GetProductionTimeLeft(	buildingEntityData.UnitType );

			progressBarUsed =  ( nextID == -1 ? false : true );
		}

		// An upgrade shows its own bar unless the building is also producing troops with time
		// left. In that case the production bar in the final branch wins.
		if( phoenixActor.PlayerMapBuilding.Action ==  PlayerMapBuilding.BuildingAction.UPGRADE && (!progressBarUsed || nextProductionTime <= 0) )
		{
			CreateActionProgressBar();
			CreateScaffold();

			// Elapsed time since the action began. For example, 30 elapsed with a BuildTime of 120
			// gives m_factor 0.25 and a remaining value of 90.
			float timeCount				= (float)(RealTime.UnixTimestampPrecise - phoenixActor.PlayerMapBuilding.ActionTimeStamp);

			if( buildingEntityData == null )
			{
				PhoenixLog.Log("Error: Building Entity data not found!");
				return;
			}

			// An upgrade is timed by the build time of the next level's data.
			BuildingData	nextLevelData	= PhoenixGame.BuildingsDataManager.FindDataByID( buildingEntityData.GetLevel( phoenixActor.PlayerMapBuilding.BuildingLevel + 1 ));

			if( nextLevelData == null )
				return;
				
			m_factor						= (float)timeCount / nextLevelData.BuildTime;
		
			// The icon is replaced when the action changed, or when the previous tick showed
			// recruiting. The recruiting flag is then cleared.
			UpdateProgressBarValue( m_factor, nextLevelData.BuildTime - (int)timeCount, UIEditModeBehaviour.Instance.UIUpgradingActionIco, m_lastAction != phoenixActor.PlayerMapBuilding.Action || m_wasRecruiting == true );

			m_wasRecruiting = false;
		}
		else if( phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.PRODUCTION )
		{
			// Production shows no bar and only drives the button. For example, 300 stored against
			// a capacity of 1000 gives m_factor 0.3. The button shows when that is above the
			// game's collect factor, or when the elapsed time exceeds its seconds threshold.
			int[] resources			= phoenixActor.ResourcesToCollect;
			int resource			= nextData.ProductionResource();
			
			// A negative index means the building produces nothing. The tick returns, leaving the
			// button in its previous state.
			if( resource < 0 )
			{
				return;
			}

			int actualResource		= resources[resource];

			m_factor				= (float)actualResource / (float)prevData.MaxResourceStorage(-1);
			
			float timeCount			= (float)(RealTime.UnixTimestampPrecise - phoenixActor.PlayerMapBuilding.ActionTimeStamp);

			if( m_factor > PhoenixGame.CurrentGameData.FactoryEnableCollectFactor || timeCount > PhoenixGame.CurrentGameData.FactoryEnableCollectAfterSeconds )
			{
				EnableCollect();
			}
			else
			{
				DisableCollect();
			}
		}
		else if( phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.BUILDING )
		{
			CreateActionProgressBar();
			CreateScaffold();

			float timeCount				= (float)(RealTime.UnixTimestampPrecise - phoenixActor.PlayerMapBuilding.ActionTimeStamp);

			if( buildingEntityData == null )
			{
				PhoenixLog.Log("Error: Building Entity data not found!");
				return;
			}

			// Construction uses the build time of the current level, not the next one.
			BuildingData			bData = PhoenixGame.BuildingsDataManager.FindDataByID( buildingEntityData.GetLevel( phoenixActor.PlayerMapBuilding.BuildingLevel ));

			if( bData == null )
				return;

			m_factor				= (float)timeCount / bData.BuildTime;
			
			UpdateProgressBarValue( m_factor, bData.BuildTime - (int)timeCount, UIEditModeBehaviour.Instance.UIBuildingActionIco, m_lastAction != phoenixActor.PlayerMapBuilding.Action );
		}
		else if( phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.REMOVING )
		{
			// Removal shows a bar but no scaffold, and is timed by the current level's BuildTime.
			CreateActionProgressBar();
			
			float timeCount				= (float)(RealTime.UnixTimestampPrecise - phoenixActor.PlayerMapBuilding.ActionTimeStamp);

			if( buildingEntityData == null )
			{
				PhoenixLog.Log("Error: Building Entity data not found!");
				return;
			}

			BuildingData			bData = PhoenixGame.BuildingsDataManager.FindDataByID( buildingEntityData.GetLevel( phoenixActor.PlayerMapBuilding.BuildingLevel ));

			if( bData == null )
				return;

			m_factor				= (float)timeCount / bData.BuildTime;

			UpdateProgressBarValue( m_factor, bData.BuildTime - (int)timeCount, UIEditModeBehaviour.Instance.UIRemovingActionIco, m_lastAction != phoenixActor.PlayerMapBuilding.Action );
		}
		else if( phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE_TROOP )
		{
			CreateActionProgressBar();
			
			float timeCount				= (float)(RealTime.UnixTimestampPrecise - phoenixActor.PlayerMapBuilding.ActionTimeStamp);
			
			UnitEntityData			unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID( phoenixActor.PlayerMapBuilding.ActionParam );

			if( unitEntityData == null )
			{
				PhoenixLog.Log("Error: Unit Entity data not found!");
				return;
			}

			if( phoenixActor.Player == null )
				return;

			// Every unlock is scanned and the last match wins. With no match the level stays 0, so
			// the target is level 1.
			int			unitLevel = 0;

			for( int i = 0; i < phoenixActor.Player.Unlocks.Units.Count; ++i )
			{
				if( phoenixActor.Player.Unlocks.Units[i].DatabaseID == unitEntityData.ID )
				{
					unitLevel = phoenixActor.Player.Unlocks.Units[i].Level;
				}
			}

			UnitData			unitData = PhoenixGame.UnitsDataManager.FindDataByID( unitEntityData.GetLevel( unitLevel + 1 ));

			if( unitData == null )
				return;

			m_factor				= (float)timeCount / unitData.BuildTime;
			
			UpdateProgressBarValue( m_factor, unitData.BuildTime - (int)timeCount, unitData.MainIconPath, m_lastAction != phoenixActor.PlayerMapBuilding.Action );
		}
		else if( phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE_SPELL )
		{
			CreateActionProgressBar();
			
			float timeCount				= (float)(RealTime.UnixTimestampPrecise - phoenixActor.PlayerMapBuilding.ActionTimeStamp);
			
			SpellEntityData			spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID( phoenixActor.PlayerMapBuilding.ActionParam );

			if( spellEntityData == null )
			{
				PhoenixLog.Log("Error: Spell Entity data not found!");
				return;
			}

			if( phoenixActor.Player == null )
				return;

			int			unitLevel = 0;

			for( int i = 0; i < phoenixActor.Player.Unlocks.Spells.Count; ++i )
			{
				if( phoenixActor.Player.Unlocks.Spells[i].DatabaseID == spellEntityData.ID )
				{
					unitLevel = phoenixActor.Player.Unlocks.Spells[i].Level;
				}
			}

			SpellData			spellData = PhoenixGame.SpellsDataManager.FindDataByID( spellEntityData.GetLevel( unitLevel + 1 ));

			if( spellData == null )
				return;

			// Spells are timed by UpgradeTime rather than BuildTime.
			m_factor				= (float)timeCount / spellData.UpgradeTime;
			
			UpdateProgressBarValue( m_factor, spellData.UpgradeTime - (int)timeCount, spellData.MainIconPath, m_lastAction != phoenixActor.PlayerMapBuilding.Action );
		}
		else 
		{
			// Reached with no action, and also during an upgrade when troop production with time
			// left took over the bar. In that case the scaffold is still built while the bar shows
			// production.
			if( phoenixActor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE )
			{
				CreateScaffold();
			}

			// Check if this is a barracks
			if( progressBarUsed == true )
			{
				if( nextProductionTime > 0 )
				{
					long				productionTimeSpent =	phoenixGame.Player.Army.GetCumulativeProductionTimeSpent(	buildingEntityData.UnitType );
					long				productionTimeNeeded = phoenixGame.Player.Army.GetCumulativeProductionTimeNeeded(	buildingEntityData.UnitType );
					long				productionTimeLeft =	phoenixGame.Player.Army.GetCumulativeProductionTimeLeft(	buildingEntityData.UnitType );

					int	productionUnitID = phoenixGame.Player.Army.GetNearestUnitEntityIDToFinish(	buildingEntityData.UnitType );

					CreateActionProgressBar();
				
					// Fraction done across the whole queue. For example, spent 60, needed 40 and
					// left 40 give 1 - 40/100 = 0.6.
					m_factor = 1.0f - ( (float)productionTimeLeft / (float)( productionTimeSpent + productionTimeNeeded ) );

					UnitData	unitData = phoenixGame.Player.GetUnitDataFromUnitEntityID( productionUnitID );

					AssetPath	icon = ( unitData == null ? null :unitData.MainIconPath );

					// The icon is replaced on an action change, or when switching into recruiting
					// from another display.
					UpdateProgressBarValue( m_factor, (int)nextProductionTime, icon, m_lastAction != phoenixActor.PlayerMapBuilding.Action || !m_wasRecruiting );

					m_wasRecruiting = true;
				}
				else
				{
					// The queue holds a unit but no time is left, so the bar is removed.
					DestroyProgressBar();
				}
			}
		}
						
		// Early returns above skip this line, so the action change is still seen on the next tick
		// that reaches it.
		m_lastAction = phoenixActor.PlayerMapBuilding.Action;

		if( m_actionProgressBar != null )
		{
			// The bar is named after the action; an UPGRADE, for example, gives
			// "UI_UPGRADE_ProgressBar".
			if( m_actionProgressBar.name != phoenixActor.PlayerMapBuilding.Action.ToString() )
			{
				m_actionProgressBar.name = string.Format( "UI_{0}_ProgressBar", phoenixActor.PlayerMapBuilding.Action.ToString() );
			}
		}
	}

	/// <summary>
	/// Runs every physics step. Once m_factor reaches 1, the scale oscillates between 0.8 and 1.0
	/// at 5 radians per second, a period of about 1.26 seconds.
	/// </summary>
	void FixedUpdate()
	{
		if( m_button3d != null )
		{
			m_button3d.transform.Rotate( new Vector3( 0.0f, m_button3dSpeed, 0.0f ) * Time.fixedDeltaTime );
			
			if ( m_factor >= 1.0f )
			{
				m_button3d.transform.localScale = Vector3.one * ( 0.9f - 0.1f * Mathf.Sin( Time.time * 5.0f ) ) ;
			}
			else 
			{
				m_button3d.transform.localScale = Vector3.one;
			}
		}
	}

	/// <summary>
	/// The fill is clamped to 0..1, but the remaining value is passed through unclamped. The icon
	/// changes only when one is given, and replace is forwarded to the bar.
	/// </summary>
	void UpdateProgressBarValue( float factor, int value, GameObject icon, bool replace = false )
	{
		if( m_actionProgressBar == null )
			return;

		BuildingActionBarBehaviour		actionBar = m_actionProgressBar.GetComponent<BuildingActionBarBehaviour>();

		if( actionBar != null )
		{
			actionBar.SetValue( Mathf.Clamp01( factor ), value );

			if( icon != null )
			{
				actionBar.SetActionIcon( icon, replace );
			}
		}
	}

	/// <summary>
	/// Same as the GameObject overload, but the icon is given as an asset path.
	/// </summary>
	void UpdateProgressBarValue( float factor, int value, AssetPath path, bool replace = false )
	{
		if( m_actionProgressBar == null )
			return;

		BuildingActionBarBehaviour		actionBar = m_actionProgressBar.GetComponent<BuildingActionBarBehaviour>();

		if( actionBar != null )
		{
			actionBar.SetValue( Mathf.Clamp01( factor ), value );

			if( path != null )
			{
				actionBar.SetActionIcon( path, replace );
			}
		}
	}

	/// <summary>
	/// Returns 1000 when either data lookup fails. The level index is MenuOrderY * 5 + MenuOrderX,
	/// so Y 1 and X 2 give level 7. A false switch returns SwitchTroopsTime; a true one returns
	/// RecruitTime.
	/// </summary>
	float GetUnitEntityTime( int unitEntityID, bool RefuelSwitch )
	{
		float 				fRet = 1000f;

		UnitEntityData ued = PhoenixGame.UnitEntityManager.FindDataByID( unitEntityID );

		if( ued == null )
			return fRet;

		UnitData 	ud = PhoenixGame.UnitsDataManager.FindDataByID( ued.GetLevel( ( ued.MenuOrderY * 5 ) + ued.MenuOrderX ) );

		if( ud == null )
			return fRet;

		if( RefuelSwitch == false )
		{
			return ud.SwitchTroopsTime;
		}

		return ud.RecruitTime;
	}

	/// <summary>
	/// Shows the whole button root and does nothing when no button was built.
	/// </summary>
	void EnableCollect()
	{
		if( m_mainButtonObject != null )
		{
			m_mainButtonObject.SetActive( true );
		}
	}

	void DisableCollect()
	{
		if( m_mainButtonObject != null )
		{
			m_mainButtonObject.SetActive( false );
		}
	}
}
