/*
 * Full-screen loading overlay shown while a map loads or while the game waits on server data.
 * Start picks one random background and subscribes to the map loading events, which set and clear
 * the showMap latch. Update rebuilds visibility each frame from that latch plus the game's waiting
 * flags. It also chooses a localized status label and shows the progress bar only during map
 * loading. The inner object is toggled only when visibility changes.
 */
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIMapLoadingScreenBehaviour: MonoBehaviour
{
    [SerializeField] private GameObject m_InternalObject;
	[SerializeField] private Slider m_progressBar;
    [SerializeField] private Text m_label;
    [SerializeField] private GameObject[] m_background;

    void Start()
    {
		if (m_background != null && m_background.Length > 0) {
			int index = UnityEngine.Random.Range (0, m_background.Length);
			for (int i = 0; i < m_background.Length; i++) {
				m_background [i].SetActive (index == i);
			}
		}

		// Only a PhoenixGameFramworkBehavior instance is used; with any other framework type no
		// events are subscribed and Update returns at once.
		var instance=GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        if (instance == null)
            return;

        var game = instance.GameInstance;

        game.MapLoadingStarted += Game_MapLoadingStarted;
        game.MapLoaded += Game_MapLoaded;
    }


    /// <summary>
    /// Set when map loading starts or when Update sees a wait outside map loading; only MapLoaded
    /// clears it, so once set the overlay stays shown until a map finishes loading.
    /// </summary>
    bool showMap;

    private void Game_MapLoadingStarted()
    {
        UIBlackoutBehaviour.Instance.ShowClear();
        showMap = true;
    }

    private void Game_MapLoaded()
    {
        showMap = false;
    }

    void Update()
    {
		var instance=GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance as PhoenixGameFramworkBehavior; 
        if (instance == null)
            return;

        var game = instance.GameInstance;
        //Show for a few frame EVERY time we start loading a new level
        bool show = showMap || instance.IsMapLoading || game.WaitingForPlayerBlob || game.WaitingForPvPBlob || game.WaitingForAsyncPvPLockEnds || game.WaitingForReplay || game.WaitingForTownPreview;

		// Latching here keeps the overlay up after the waiting flags clear, bridging the gap
		// before the next map load starts.
		if (show && !instance.IsMapLoading)
		{
			showMap = true;
		}

        if (m_label != null)
        {
            // Earlier branches win, so waiting for player data outranks the opponent, replay, town
            // preview and lock waits.
            if (game.WaitingForPlayerBlob)
                m_label.text = LocalizationKit.Loc._("Loading_WaitingForPlayerData");
            else if (game.WaitingForPvPBlob)
                m_label.text = LocalizationKit.Loc._("Loading_WaitingForOpponent");
            else if (game.WaitingForReplay)
                m_label.text = LocalizationKit.Loc._("Loading_WaitingForReplay");
            else if (game.WaitingForTownPreview)
                m_label.text = LocalizationKit.Loc._("Loading_WaitingForTownPreview");
            else if (game.WaitingForAsyncPvPLockEnds)
            {
                // Time left on the async PvP lock. Once it is negative, player data is requested
                // on every frame the lock flag is still set, and the label switches to the
                // player-data text.
                long msLeft = game.AsyncPvPLockEndTime - RealTime.UnixTimestamp;
                if (msLeft < 0)
                {
                    game.SendGetPlayerData();
                    m_label.text = LocalizationKit.Loc._("Loading_WaitingForPlayerData");
                }
                else
                    m_label.text = LocalizationKit.Loc._("Loading_WaitingForBattleEnds", UIBehaviour.GetTimeString(msLeft));
            }
        }

		if (m_progressBar.gameObject.activeSelf != instance.IsMapLoading)
		{
			m_progressBar.gameObject.SetActive(instance.IsMapLoading);
		}

        // The same waiting flags as show, without the map loading and latch terms, so the label
        // appears only while waiting on the server.
        bool waitingForServer = game.WaitingForPlayerBlob || game.WaitingForPvPBlob || game.WaitingForAsyncPvPLockEnds || game.WaitingForReplay || game.WaitingForTownPreview;

        if (m_label != null && m_label.gameObject.activeSelf != waitingForServer)
        {
            m_label.gameObject.SetActive(waitingForServer);
        }

		if (instance.IsMapLoading)
		{
			m_progressBar.value = instance.MapLoadingProgress;
		}
        // The background is re-rolled each time the overlay goes from hidden to shown.
        if (m_InternalObject.activeSelf != show)
        {
            if (show)
            {
                UIBlackoutBehaviour.Instance.ShowClear();
				if (m_background != null && m_background.Length > 0) {
					int index = UnityEngine.Random.Range (0, m_background.Length);
					for (int i = 0; i < m_background.Length; i++) {
						m_background [i].SetActive (index == i);
					}
				}
            }
            m_InternalObject.SetActive(show);
        }
    }
}
