/*
 * Drives the settings pop-up: it connects the audio sliders and mute buttons to
 * AudioSettingsBehaviour, the language flags to the game's command queue, and the platform-account
 * button to PlatformConnector and NetworkManager. Initialize subscribes to network events and
 * fills the UI through SetDefaultValues, and OnDestroy removes those subscriptions. A platform
 * connect or disconnect pushes a wait pop-up. That pop-up is popped again by OnAuthInfoChanged, by
 * OnLoginFailed, or by a failed OnPlatformConnected. The shared flags m_initialized and
 * m_ignoreSliderUpdate keep slider events raised by the code itself from being written back into
 * the audio settings.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Linq;
using System.Text;

using Phoenix;
using Phoenix.NetProtocol;

using DalviVan;
using DalviVan.GameFramework.Unity;
using DalviVan.MultiplatformSDK;
using DalviVan.GameFramework;
using LocalizationKit;

public class UISettingsPopUpBehaviour : UIPopUpWindowBehaviour {

	private const string DEFAULT_LANGUAGE = "en";

	[SerializeField] private Slider m_musicSlider;
	[SerializeField] private Slider m_soundSlider;

	[SerializeField] private Image[] m_soundIcons;
	[SerializeField] private GameObject m_soundDisabledIcon;
	[SerializeField] private Image[] m_musicIcons;
	[SerializeField] private GameObject m_musicDisabledIcon;

	[SerializeField] private Material m_grayoutMaterial;

	[SerializeField] private Animator m_languageAnimator;
	[SerializeField] private LanguageButton[] m_languageButtons;
	/// <summary>
	/// Index of the button whose flag is shown at start; m_lastButtonIndex starts here.
	/// </summary>
	[SerializeField] private int m_centralLangIndex;

	// networking
	[SerializeField] private UnityEngine.UI.Image[] m_platformIcons;

	[SerializeField] private UnityEngine.UI.Image[] m_replayIcons;
	[SerializeField] private GameObject m_replayDisabledIcon;
	
	[SerializeField] private GameObject m_languageMain;
	[SerializeField] private GameObject m_languagePanel;
	[SerializeField] private GameObject m_mergingButton;

	[SerializeField] private UnityEngine.UI.Text m_versionID;
	[SerializeField] private GameObject m_connectedMark;

	private AudioSettingsBehaviour m_audioSettings;

	/// <summary>
	/// Set just before the code assigns a slider value, so the slider callback that follows is
	/// skipped and then clears the flag.
	/// </summary>
	private bool m_ignoreSliderUpdate = false;

	/// <summary>
	/// Stays false until SetDefaultValues has filled the sliders, so slider events and language
	/// commands raised during setup are ignored.
	/// </summary>
	private bool m_initialized = false;

	private bool m_languagesVisible = false; 
	private int m_lastButtonIndex; 

	[Serializable]
	private class LanguageButton {
		[SerializeField] private Transform m_flag;
		[SerializeField] private string m_language;

		internal Transform Flag {
			get { return m_flag; }
		}

		internal string Language {
			get { return m_language; }
		}
	}

	/// <summary>
	/// Always returns true; the network event handlers are subscribed here and must be removed in
	/// OnDestroy.
	/// </summary>
	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "") {
		base.Initialize(popUpManager, popUpInitParams, popupName);
		// hide title bar, we don't need it in settings
		SetTitleBarEnabled(false);
		// disable background, we wanna see a game in backgrounds!
		SetBackgroundEnabled(false);

		m_audioSettings = AudioSettingsBehaviour.Instance;
		m_lastButtonIndex = m_centralLangIndex;

		SetDefaultValues();

		Phoenix.NetworkManager.Singleton.AuthenticationInfoChanged += OnAuthInfoChanged;
		Phoenix.NetworkManager.Singleton.LoginFailed += OnLoginFailed;

		if (m_versionID != null)
		{
			PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
			string version = GameBase.GameSettings.GetString(SettingsKey.VERSION, "1.0");
			int build = GameBase.GameSettings.GetInt(SettingsKey.BUILD, 0);
			string platform = GameBase.GameSettings.GetString(SettingsKey.PLATFORM, "Unknown");
			string multiApk = GameBase.GameSettings.GetString(SettingsKey.MULTIAPK, "DXT");
			// With every setting at its default this reads "v1.0 [build 0] (Unknown)(DXT)
			// Player ID: " followed by the server ID.
			m_versionID.text = string.Format("v{0} [build {1}] ({2})({3})    Player ID: {4}", version, build, platform, multiApk, game.Player.ServerID);
		}

		return true;
	}

	//EVENTS

	public void SoundChanged(float value) {
		// Programmatic updates and updates before setup are dropped, so a muted slider set to 0
		// does not overwrite the stored volume.
		if(m_ignoreSliderUpdate||!m_initialized) {
			m_ignoreSliderUpdate = false;
			return;
		}

		m_audioSettings.SoundsVolume = value;
		// Dragging above zero unmutes sound and dragging to exactly zero mutes it, keeping the
		// icon in step with the slider.
		if(value>0f && !m_audioSettings.SoundEnabled) {
			// sound has to be enabled after edgy resetSoundVolume event
			m_audioSettings.SoundEnabled = true;
            SetIcon(m_soundIcons, m_soundDisabledIcon, true);
		}
		else if (value==0f && m_audioSettings.SoundEnabled) {
			m_audioSettings.SoundEnabled = false;
            SetIcon(m_soundIcons, m_soundDisabledIcon, false);
		}
	}

	public void MusicChanged(float value) {
		if(m_ignoreSliderUpdate||!m_initialized) {
			m_ignoreSliderUpdate = false;
			return;
		}

		m_audioSettings.MusicVolume = value;
		if(value>0f && !m_audioSettings.MusicEnabled) {
			// sound has to be enabled after edgy resetSoundVolume event
			m_audioSettings.MusicEnabled = true;
            SetIcon(m_musicIcons, m_musicDisabledIcon, true);
		}
		else if (value==0f && m_audioSettings.MusicEnabled) {
			m_audioSettings.MusicEnabled = false;
            SetIcon(m_musicIcons, m_musicDisabledIcon, false);
		}
	}

	public void ToggleSound() {
		// Holds the new enabled state: true means sound is now on.
		bool muterino = !m_audioSettings.SoundEnabled;
		m_audioSettings.SoundEnabled = muterino;

		SetIcon(m_soundIcons, m_soundDisabledIcon, muterino);

		m_ignoreSliderUpdate = true;
		// The slider shows the stored volume when on and 0 when muted; the flag keeps SoundChanged
		// from storing that 0 as the volume.
		m_soundSlider.value = muterino ? m_audioSettings.SoundsVolume : 0f;
	}

	public void ToggleMusic() {
		bool muterino = !m_audioSettings.MusicEnabled;
		m_audioSettings.MusicEnabled = muterino;

		SetIcon(m_musicIcons, m_musicDisabledIcon, muterino);

		m_ignoreSliderUpdate = true;
		// Same as ToggleSound: the music volume is kept while the slider shows 0.
		m_musicSlider.value = muterino ? m_audioSettings.MusicVolume : 0f;
	}

	public void LanguageButtonClicked(Transform clicked) {
		// Buttons are matched by their flag Transform reference, not by language code.
		int i = Array.FindIndex(m_languageButtons, button => button.Flag == clicked);
		if(i==-1) {
			PhoenixLog.LogError("Clicked flag doesn't exist!");
			return;
		}

		// The first click opens the flag list; a click while it is open picks that flag's language
		// and closes the list.
		if(m_languagesVisible) {
			m_languageAnimator.SetTrigger("Hide");

			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_setLanguage " + m_languageButtons[i].Language);

			SetChosenLanguage(m_languageButtons[i].Language);
		}
		else {
			m_languageAnimator.SetTrigger("Show");

			// show label
			m_languageButtons[m_centralLangIndex].Flag.FindChild("Label").gameObject.SetActive(true);
		}

		// Flipped after either branch, so clicks alternate between showing and choosing.
		m_languagesVisible = !m_languagesVisible;
	}

	public void TogglePlatformConnection() {
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		// The wait pop-up blocks input until a network or platform callback pops it.
		game.CommandsManager.QueueCommandLine("g_appendPopUp networkMessage NetworkMsg_PleaseWait true");

		// When already connected, a login in the disconnecting context is sent; otherwise platform
		// sign-in starts and reports to OnPlatformConnected.
		if (PlatformConnector.Connected) {
			game.SendTryLogin(ELoginContext.eDisconnectingPlatform);
		} else {
			PlatformConnector.ConnectToPlatform(new PlatformConnector.PlatformConnectorConfig() { GameServices = true }, OnPlatformConnected);
		}
	}

	public void ReplayButtonClicked() {
        bool enabled =  GameBase.GameSettings.GetInt(SettingsKey.REPLAYKIT_REPLAY, 0) == 1;
        // Stored as 0 or 1; a missing key reads as 0, so the first click turns replay on.
        GameBase.GameSettings.SetInt(SettingsKey.REPLAYKIT_REPLAY, enabled ? 0 : 1);
        SetReplayButton(!enabled);
    }

	// private methods

	private void OnPlatformConnected(bool success, string platformId, string errorMessage) {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (success) {
			// send new reconnect with platform return
			switch (PlatformConnector.Platform) {
			case PlatformConnector.ServicePlatform.Google:
				NetworkManager.Singleton.GoogleId = platformId;
				break;
			case PlatformConnector.ServicePlatform.Apple:
				NetworkManager.Singleton.AppleId = platformId;
				break;
			}
			game.SendTryLogin(ELoginContext.eConnectingPlatform);
		} else {
			// On failure only the wait pop-up is removed; no login is attempted.
			game.CommandsManager.QueueCommandLine("g_popPopUp");
		}
	}

	private void OnAuthInfoChanged(Phoenix.NetProtocol.CAuthenticationInfo authInfo) {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		game.CommandsManager.QueueCommandLine("g_popPopUp");
		// disconnect from platfrom if needed
		if (authInfo.AnonymousId != 0) {
			PlatformConnector.DisconnectFromPlatform(); // network won't detect changes, because glob lib is from resources...
		}

		// Platform values run unknown, Google, Apple, so Google (1) maps to icon 0 and unknown (0)
		// gives -1 and leaves every icon unchanged.
		int index = (int)PlatformConnector.Platform - 1; // skip unknown

        if (index >= 0) {
            m_platformIcons[index].material = PlatformConnector.Connected ? null : m_grayoutMaterial;
        }

		m_connectedMark.SetActive(PlatformConnector.Connected);

		if (m_mergingButton != null) {
			m_mergingButton.SetActive(PlatformConnector.Connected);
		}
    }

	private void OnLoginFailed(CServer_LoginFailed failMsg) {
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		//clear input block blocking user input
		game.CommandsManager.QueueCommandLine("g_popPopUp");

		// With no account name or a castle level of 0 there is no account to offer, so only the
		// wait pop-up is cleared.
		if ( string.IsNullOrEmpty(failMsg.Name) ||  failMsg.CastleLevel == 0) {
			return;
		}

		// Name and castle level are appended, space-separated, as pop-up arguments; the player's
		// answer comes back through OnAccountSwitchChoice.
		game.CommandsManager.QueueCommandLine("g_appendPopUp choicePopUp Label_ChooseAccount " + failMsg.Name + " " + failMsg.CastleLevel, 
		                                     new ChoiceCallbackCommandArgs { Callback = OnAccountSwitchChoice });
	}

	private void OnAccountSwitchChoice(bool confirmed) {
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		
		if(confirmed) {
            // confirmed - disconnect, delete local data and reconnect
            // close the popup immediatelly because of editor
            game.CommandsManager.QueueCommandLine("g_popAllPopUps");
			// Order matters: disconnect first, then delete the stored anonymous ID, then
			// reconnect.
			NetworkManager.Singleton.DisconnectFromServer(false);
			GameBase.GameSettings.DeleteKey(SettingsKey.ANONYMOUS_ID);
			NetworkManager.Singleton.Reconnect(false, false);
		} else {
			//clear input block blocking user input
			game.CommandsManager.QueueCommandLine("g_popPopUp");
			//disconnect from platfrom, should stop network from setting player ID again
			PlatformConnector.DisconnectFromPlatform(); // network won't detect changes, because glob lib is from resources...
		}
	}

	/// <summary>
	/// Called once from Initialize; m_initialized is still false, so slider callbacks and
	/// SetChosenLanguage queue nothing here.
	/// </summary>
	private void SetDefaultValues() {
		m_musicSlider.value = m_audioSettings.MusicVolume;
		m_soundSlider.value = m_audioSettings.SoundsVolume;

		SetIcon(m_soundIcons, m_soundDisabledIcon, m_audioSettings.SoundEnabled);
		m_ignoreSliderUpdate = true;
		m_soundSlider.value = m_audioSettings.SoundEnabled ? m_audioSettings.SoundsVolume : 0f;
		
		SetIcon(m_musicIcons, m_musicDisabledIcon, m_audioSettings.MusicEnabled);
		m_ignoreSliderUpdate = true;
		m_musicSlider.value = m_audioSettings.MusicEnabled ? m_audioSettings.MusicVolume : 0f;

		// Because m_initialized is false at this point, the language shown is only updated and no
		// g_setLanguage command is queued.
		SetChosenLanguage(GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Language);

		m_initialized = true;

        for (int i = 0; i < m_platformIcons.Length; ++i) {
            // Only the icon of the current platform has its parent shown; with the unknown
            // platform all are hidden.
            bool enabled = ((int)PlatformConnector.Platform == i + 1); // platform goes unknown -> google -> apple
            m_platformIcons[i].transform.parent.gameObject.SetActive(enabled);
            if (enabled) {
                m_platformIcons[i].material = PlatformConnector.Connected ? null : m_grayoutMaterial;
            }
        }

		m_connectedMark.SetActive(PlatformConnector.Connected);

		if (m_mergingButton != null) {
			m_mergingButton.SetActive(PlatformConnector.Connected);
		}

        bool replaySupported = ReplayKit.Available;
        m_replayDisabledIcon.transform.parent.gameObject.SetActive(replaySupported);
        // Requires at least one platform icon; the section holding the icons is that icon's
        // grandparent.
        Transform replaySection = m_platformIcons[0].transform.parent.parent;
        var pos = replaySection.localPosition;
        // Shifted to x = 310 when the replay toggle is shown, and placed at x = 0 when it is
        // hidden.
        pos.x = replaySupported ? 310 : 0;
        replaySection.localPosition = pos;

        if (replaySupported) {
            bool enabled = GameBase.GameSettings.GetInt(SettingsKey.REPLAYKIT_REPLAY, 0) == 1;
            SetReplayButton(enabled);
        }
    }

    private void SetReplayButton(bool enabled) {
        // The label is found by the child name "Label" under the replay icon's parent and given
        // the localized on or off text.
        SetIcon(m_replayIcons, m_replayDisabledIcon, enabled);
        //localization
        m_replayDisabledIcon.transform.parent.Find("Label").GetComponent<Text>().text = Loc._(enabled ? "Icon_ReplayKitOn" : "Icon_ReplayKitOff");
    }

	/// <summary>
	/// Null arrays, elements and disabled icons are skipped; a null material puts back the Image's
	/// default, and the grayout material marks the item as off.
	/// </summary>
	private void SetIcon(Image[] icons, GameObject disabledIcon, bool enabled) {
		if (icons != null) {
			foreach (var icon in icons) {
				if (icon != null) {
					icon.material = enabled ? null : m_grayoutMaterial;
				}
			}
		}
		if (disabledIcon != null) {
			disabledIcon.SetActive(!enabled);
		}
	}


	private void SetChosenLanguage(string language) {
		// An unknown language falls back to DEFAULT_LANGUAGE; if neither is found, the code logs
		// an error and changes nothing.
		int i = Array.FindIndex(m_languageButtons, button => button.Language == language);

		if(i==-1) {
			i = Array.FindIndex(m_languageButtons, button => button.Language == DEFAULT_LANGUAGE);
		} 

		if(i==-1) {
			PhoenixLog.LogError("Can't find language flag!");
			return;
		}


		// Only one flag's parent is active at a time: the previous one is hidden and the new one
		// is shown.
		if(i!=m_lastButtonIndex) {

			// disable old label
			m_languageButtons[m_lastButtonIndex].Flag.parent.gameObject.SetActive(false);

			// enable new label
			m_languageButtons[i].Flag.parent.gameObject.SetActive(true);

		 	m_lastButtonIndex = i;
		}

		if(m_initialized) {
			// do not invoke before UI is initialized
			GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_setLanguage " + language);
		}
	}

	/// <summary>
	/// Mirrors the subscriptions made in Initialize.
	/// </summary>
	private void OnDestroy() {
		Phoenix.NetworkManager.Singleton.AuthenticationInfoChanged -= OnAuthInfoChanged;
		Phoenix.NetworkManager.Singleton.LoginFailed -= OnLoginFailed;
	}

	public void OpenLanguagePanel() {
		m_languagePanel.SetActive(true);
		m_languageMain.SetActive(false);
	}

	/// <summary>
	/// Applies the language, then swaps back from the language panel to the main view.
	/// </summary>
	public void SetLanguageClosePanel(string language) {
		SetChosenLanguage(language);
		m_languagePanel.SetActive(false);
		m_languageMain.SetActive(true);
	}

	public void MergeAccounts() {
		// The pattern match also covers a missing framework instance or a missing game.
		if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance is PhoenixGame game) {
			game.CommandsManager.QueueCommandLine("g_pushPopUp linkDevice1");
		}
	}
}
