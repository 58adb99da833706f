/*
 * Drives the warm-up screen shown before a battle: a countdown that hands off to a 3-2-1 animator,
 * a next-player button whose form depends on soft currency against the next-player cost, an
 * optional league points readout, and the start and next handlers. Start reads game state and
 * registers a map click receiver, while OnEnable and OnDisable add and remove the game event
 * handlers. Clicking next queues a warm-up stop command. The BattleWarmUpStopped event then fades
 * out, if a blackout screen exists, and queues the preload and next-enemy commands.
 */
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;
using Phoenix;


// UIWarmUpBehaviour
public class UIWarmUpBehaviour : MonoBehaviour
{
	// members:
	public Text m_timer;

	[SerializeField]
	private GameObject		m_nextPlayerButton;
	
	[SerializeField]
	private GameObject		m_playButton;

	[SerializeField]
	private GameObject		m_backButton;

	[SerializeField]
	private GameObject		m_warmUpBg;

	[SerializeField]
	private UnityEngine.Animator		m_321counter;
	[SerializeField]
	private GameObject		m_nextPlayerButtonGrayout;

	[SerializeField]
	private GameObject		m_leaguePointsRoot;
	
	[SerializeField]
	private Text		m_leaguePointsToLoose;
	
	[SerializeField]
	private Text		m_leaguePointsToWin;

	// Instance:
	public static UIWarmUpBehaviour Instance
	{
		get;
		set;
	}

	// Awake()
	void Awake()
	{
		// Set in Awake so other code can reach the screen through Instance; a later instance
		// overwrites it.
		Instance = this;
	}

	// Use this for initialization
	void Start() 
	{
		// If the serialized reference is unassigned, a child named NextButton is used; if there is
		// none, the field stays null and the later null checks cover it.
		if (m_nextPlayerButton == null)
		{
			// Try to use our default:
			Transform child = this.transform.FindChild("NextButton");
			if (child != null)
			{
				m_nextPlayerButton = child.gameObject;
			}
		}

		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		// Returning here also skips the league points setup and the map click receiver
		// registration.
		if (game == null || game.Player == null)
		{
			return;
		}

		// With 100 Soft1 and a cost of 150 this passes false, which hides both the button and its
		// grayed-out version; with 200 it passes true, and UpdateNextButton checks the cost again
		// and shows the active button.
		UpdateNextButton(game.Player.ResourceManager.GetResource(CurrencyType.Soft1) >= game.Player.GetPvpNextPlayerCost());

		if (m_leaguePointsRoot != null)
		{
			// The points show only when all five conditions hold: a PvP battle, attack mode,
			// leagues unlocked, a current league above zero and a league in progress.
			m_leaguePointsRoot.SetActive(game.BattleManager.InPvp && game.GlobalGameState == PhoenixGame.GameState.AttackMode && game.Player.PvPManager.AreLeaguesUnlocked() && game.LeagueManager.CurrentLeague > 0 && game.LeagueManager.IsLeagueInProgress());
			// activeInHierarchy is also false when a parent is inactive, so the texts are filled
			// only when the root is actually visible.
			if (m_leaguePointsRoot.activeInHierarchy)
			{
				if(m_leaguePointsToWin != null)
				{
					m_leaguePointsToWin.text = game.BattleManager.MaxAttackerLeaguePointsToWin.ToString();
				}

				if(m_leaguePointsToLoose != null)
				{
					// Shown with a leading minus, so 12 becomes "-12".
					m_leaguePointsToLoose.text = "-" + game.BattleManager.MaxAttackerLeaguePointsTolLoose.ToString();
				}
			}
		}

		// From here on, map clicks go to OnMapClick, which reminds the player to press attack
		// during warm-up.
		InputSystemBehaviour.SetOnClickReceiver(OnMapClick);
	}

    /// <summary>
    /// Are we currently in warmup
    /// </summary>
    /// <returns>True if we are in warmup</returns>
    public static bool IsWarmup()
    {
        // True only while a battle UI instance exists and the battle manager reports the WarmUp
        // state.
        return ((UIBattleBehaviour.Instance != null) &&
           (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager != null) &&
           (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager.BattleState == BattleManager.State.WarmUp));
    }
    
    /// <summary>
    /// Display warmup message to player to press attack.
    /// </summary>
    public static void DisplayMessageToPressAttack()
    {
        if (UIBattleBehaviour.Instance != null)
        {
            UIBattleBehaviour.Instance.PutMessage(LocalizationKit.Loc._("BattleUI_PressAttack"));
        }
    }

    private void OnMapClick()
    {
        if (IsWarmup())
        {
            DisplayMessageToPressAttack();
        }
    }

    // OnEnable()
    void OnEnable()
	{
		// Clear input stack
		InputSystemBehaviour.ClearOnClickStack();

		// Added each time the object is enabled and removed in OnDisable, so each enable and
		// disable pair keeps a single subscription.
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.MapLoadedPrefabs += OnMapLoaded;
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleWarmUpStopped += OnWarmUpStopped;
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ResourcesSynchedWithServer += OnResourcesSynchedWithServer;
	}
	
	// OnMapLoaded()
	private void OnMapLoaded()
	{
	}
		
	// OnResourcesSynchedWithServer
	private void OnResourcesSynchedWithServer()
	{
		// Passing true makes UpdateNextButton read the synced balance again; it does not force the
		// button to be visible.
		UpdateNextButton(true);
	}

	// OnDisable()
	void OnDisable()
	{
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
        {
            return;
        }

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.MapLoadedPrefabs -= OnMapLoaded;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleWarmUpStopped -= OnWarmUpStopped;
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.ResourcesSynchedWithServer -= OnResourcesSynchedWithServer;
    }

	// OnDestroy()
	void OnDestroy()
	{
		// Clears the static pointer only if no other instance has replaced it since.
		if (Instance == this)
		{
			Instance = null;
		}
	}

	// Update()
	void Update()
	{
		if ((GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager == null) ||
		    (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.EnemyPlayer == null) ||
		    (m_timer == null))
		{
			return;
		}

		// Remaining seconds are the warm-up duration minus the time elapsed since warm-up start,
		// rounded up; a duration of 30, a start at 10.0 and a current time of 22.4 give ceil(17.6)
		// = 18.
		int timeRemaining = Mathf.CeilToInt(PhoenixGame.CurrentGameData.WarmUpDuration 
		                                    - (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Timer.FixedTimeInSeconds
		                                       - GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager.WarmUpStartTime));

		if (timeRemaining > 3)
		{		
			// Pads single digits, so 18 shows "0:18" and 5 shows "0:05".
			m_timer.text = (timeRemaining > 9 ? "0:" : "0:0") + timeRemaining.ToString();
		
			m_321counter.gameObject.SetActive(false);
			m_timer.gameObject.SetActive(true);
		}
		else 
		{
			// The counter is switched on only in the first frame at 3 or below, while the timer is
			// still visible; the timer is then hidden, so this branch does not repeat.
			if (m_timer.gameObject.activeInHierarchy)
			{
				if (m_321counter != null)
				{
					m_321counter.gameObject.SetActive(true);

					if (m_warmUpBg != null)
					{
						m_warmUpBg.SetActive(false);
					}
				}
			}
						
	
			m_timer.gameObject.SetActive(false);
		}
	}

	// OnClickNext()
	public void OnClickNext()
	{
		// Hides all three buttons so the player cannot act again while the queued stop command is
		// pending.
		m_backButton.SetActive(false);
		m_nextPlayerButton.SetActive(false);
		m_playButton.SetActive(false);
		UpdateNextButton(false);
       
		// The stop goes through the command queue; the screen continues in OnWarmUpStopped when
		// the game raises BattleWarmUpStopped.
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_warmUpStop", null);
	}
	
	// OnWarmUpStopped()
	private void OnWarmUpStopped()
	{
		StopAllCoroutines();

		if(UIBlackoutBehaviour.Instance != null)
		{
			// The next-enemy commands are queued only after the fade finishes, or at once when no
			// blackout screen exists.
			UIBlackoutBehaviour.FadeOutFromCurrent(new UIBlackoutBehaviour.Del(() => {
				OnFadeOutEnd();
			}));
		}
		else
		{
			OnFadeOutEnd();
		}
	}
	/// <summary>
	/// Called when player clicks start button on warmup screen. So its given ok to start battle.
	/// </summary>
	public void OnClickStart()
	{
		// The map is found by name; without it nothing happens and the screen stays up.
		GameObject map = GameObject.Find("MapFramework");
		if (map == null)
		{
			return;
		}

		CinematicBehaviour cs = map.GetComponent<CinematicBehaviour>();
		if (cs != null)
		{
            cs.WarmUpStartButtonClicked();
		}
		
		// Deactivating this object also runs OnDisable, which removes the game event handlers.
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Fade out or other effect ended - move to the next enemy.
	/// </summary>
	public void OnFadeOutEnd()
	{
		// Load enemy data
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_switchMode preload", null);
		// Queued right after the preload mode switch.
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_warmUpNextEnemy", null);
	}
	
	private void UpdateNextButton(bool state)
	{
		// false hides both the button and the grayout; true chooses between them by comparing
		// Soft1 with the cost.
		switch(state)
		{
		case false:
		{
			if(m_nextPlayerButton != null)
			{
				m_nextPlayerButton.SetActive(false);
			}
			
			if (m_nextPlayerButtonGrayout != null)
			{
				m_nextPlayerButtonGrayout.SetActive(false);
			}
			
			break;
		}
		case true:
		{
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
			if (game == null) 
			{
				break;
			}

			Text text = null; 
			
			// In a solo mission (CurrentSoloMission 0 or above) the button is hidden and the
			// grayout's label is hidden, while the grayout's own active state is left unchanged.
			if (m_nextPlayerButton != null && GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CurrentSoloMission >= 0)
			{
				m_nextPlayerButton.SetActive(false);
				text = m_nextPlayerButtonGrayout.GetComponentInChildren<Text>();
				if (text != null)
				{
					text.gameObject.SetActive(false);
				}
				break;
			}
			// Too little Soft1: the grayout is shown, and its first Text, inactive ones included,
			// becomes the cost label.
			if (game.Player.ResourceManager.GetResource(CurrencyType.Soft1) < game.Player.GetPvpNextPlayerCost())
			{
				if (m_nextPlayerButton != null)
				{
					m_nextPlayerButton.SetActive(false);
				}
				
				if (m_nextPlayerButtonGrayout != null)
				{
					m_nextPlayerButtonGrayout.SetActive(true);
				}
				
				Text[] components = m_nextPlayerButtonGrayout.GetComponentsInChildren<Text>(true);
				
				if (components.Length > 0)
					text = components[0];
			}
			else
			{
				if (m_nextPlayerButton != null)
				{
					m_nextPlayerButton.SetActive(true);
				}
				
				if (m_nextPlayerButtonGrayout != null)
				{
					m_nextPlayerButtonGrayout.SetActive(false);
				}
				
				// Enough Soft1: the active button is shown and its first Text becomes the cost
				// label.
				Text[] components = m_nextPlayerButton.GetComponentsInChildren<Text>(true);
				
				if (components.Length > 0)
					text = components[0];
			}
			
			if (text != null)
			{
				// The cost goes into whichever label was found above.
				text.text = game.Player.GetPvpNextPlayerCost().ToString();
			}
			
			break;
		}
		}
	}
}
