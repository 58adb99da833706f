using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using LocalizationKit;

/// <summary>
/// Implements the logic for the game's guild creation panel
/// </summary>
public class UIGuildsCreatePopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Name inputfield reference
    /// </summary>
    [SerializeField]
    private InputField m_guildName;

    /// <summary>
    /// Message inputfield reference
    /// </summary>
    [SerializeField]
    private InputField m_guildMessage;

    /// <summary>
    /// Contains the scrollbar positions for each panel
    /// </summary>
    [SerializeField]
    private float[] m_panelPositions = null;

    /// <summary>
    /// Reference to the main vertical scrollbar
    /// </summary>
    [SerializeField]
    private Scrollbar m_mainScrollbar = null;

    /// <summary>
    /// Reference to the main buttons, used to block interactions
    /// </summary>
    [SerializeField]
    private Button[] m_buttons = null;

    /// <summary>
    /// Reference to the gray material
    /// </summary>
    [SerializeField]
    private Material m_grayoutMaterial = null;

    /// <summary>
    /// Reference to the guild player rank text
    /// </summary>
    [SerializeField]
    private Text m_minPlayerRank = null;

    /// <summary>
    /// Reference to the castle level text
    /// </summary>
    [SerializeField]
    private Text m_minCastleLevel = null;

    /// <summary>
    /// Reference to the private toggle
    /// </summary>
    [SerializeField]
    private Toggle m_privateToggle = null;

    /// <summary>
    /// Reference to the open toggle
    /// </summary>
    [SerializeField]
    private Toggle m_openToggle = null;

    /// <summary>
    /// Reference to the banner type text
    /// </summary>
    [SerializeField]
    private Text m_bannerTypeValue = null;

    /// <summary>
    /// Reference to the banner primary color value text
    /// </summary>
    [SerializeField]
    private Text m_bannerPrimaryColorValue = null;

    /// <summary>
    /// Reference to the banner frame value text
    /// </summary>
    [SerializeField]
    private Text m_bannerFrameValue = null;

    /// <summary>
    /// Reference to the banner secondary color value text
    /// </summary>
    [SerializeField]
    private Text m_bannerSecondaryColorValue = null;

    /// <summary>
    /// Reference to the banner symbol value text
    /// </summary>
    [SerializeField]
    private Text m_bannerSymbolValue = null;

    /// <summary>
    /// Reference to the guild banner used for the preview
    /// </summary>
    [SerializeField]
    private GuildBannerComponent m_guildBanner = null;

    /// <summary>
    /// Holds a reference to the guild price text
    /// </summary>
    [SerializeField]
    private Text m_guildPrice = null;

    /// <summary>
    /// Holds a reference to the guild button price text
    /// </summary>
    [SerializeField]
    private Text m_guildButtonPrice = null;

    /// <summary>
    /// Holds a reference to the create button object
    /// </summary>
    [SerializeField]
    private GameObject m_createButton = null;

    /// <summary>
    /// Holds a reference to the verify wait text
    /// </summary>
    [SerializeField]
    private GameObject m_verifyWaitText = null;

    /// <summary>
    /// Holds a reference to the name already in use object
    /// </summary>
    [SerializeField]
    private GameObject m_nameAlreadyInUse = null;

    /// <summary>
    /// Holds a reference to the message panel next button
    /// </summary>
    [SerializeField]
    private Button m_messageButton = null;

    /// <summary>
    /// Holds a reference to the name panel next button
    /// </summary>
    [SerializeField]
    private Button m_nameButton = null;

    /// <summary>
    /// Holds a reference to the panel change duration
    /// </summary>
    [SerializeField]
    private float m_panelScrollDuration = 0.25f;

    /// <summary>
    /// Holds a reference to the banner offset
    /// </summary>
    [SerializeField]
    private byte m_bannerOffset = 2;

    /// <summary>
    /// Holds a reference to the edit only buttons
    /// </summary>
    [SerializeField]
    private GameObject[] m_editButtons = null;

    /// <summary>
    /// Holds a reference to the create only buttons
    /// </summary>
    [SerializeField]
    private GameObject[] m_createButtons = null;

    /// <summary>
    /// Holds a reference to the main panels
    /// </summary>
    [SerializeField]
    private RectTransform[] m_panels = null;

    /// <summary>
    /// Holds a reference to the content size
    /// </summary>
    [SerializeField]
    private RectTransform m_contentSize = null;

    /// <summary>
    /// Holds a reference to the edit content size
    /// </summary>
    [SerializeField]
    private float m_editContentSize = 0.0f;

    /// <summary>
    /// Holds a reference to the banner price text
    /// </summary>
    [SerializeField]
    private Text m_bannerChangePrice = null;

    /// <summary>
    /// Holds a reference to the name price text
    /// </summary>
    [SerializeField]
    private Text m_nameChangePrice = null;

    /// <summary>
    /// Holds a reference to the details object
    /// </summary>
    [SerializeField]
    private GameObject m_changeDetails = null;

    /// <summary>
    /// Holds a reference to the edit steps
    /// </summary>
    [SerializeField]
    private Text[] m_editStep = null;

    /// <summary>
    /// Holds a reference to the main scroll panel
    /// </summary>
    [SerializeField]
    private RectTransform m_mainScrollRect = null;

    /// <summary>
    /// Holds a reference to the edit panel positions
    /// </summary>
    [SerializeField]
    private float[] m_editPanelPositions = null;

    /// <summary>
    /// Holds a reference to the name invalid reference
    /// </summary>
    [SerializeField]
    private GameObject m_nameInvalid;

    /// <summary>
    /// Holds a reference to the message invalid reference
    /// </summary>
    [SerializeField]
    private GameObject m_messageInvalid;

    /// <summary>
    /// Holds a reference to the message details
    /// </summary>
    [SerializeField]
    private GameObject m_messageDetails;

    /// <summary>
    /// Holds a reference to the current castle level
    /// </summary>
    private int m_castleLevel = 2;

    /// <summary>
    /// Holds a reference to the current displayed panel
    /// </summary>
    private int m_currentPanel;

    /// <summary>
    /// Holds a reference to the max allowed panel
    /// </summary>
    private int m_maxPanel;

    /// <summary>
    /// Holds a reference to the auto scroll running flag
    /// </summary>
    private bool m_autoScroll = false;

    /// <summary>
    /// Holds a reference to a sorted player rank data list
    /// </summary>
    private List<PvPProgressData> m_sortedRanks = new List<PvPProgressData>();

    /// <summary>
    /// Holds a reference to the current associated player rank index
    /// </summary>
    private int m_playerRank;

    /// <summary>
    /// Holds a reference to the banner properties
    /// </summary>
    private byte m_bannerType;
    private byte m_bannerPrimaryColor;
    private byte m_bannerSymbol;
    private byte m_bannerFrame;
    private byte m_bannerSecondaryColor;

    /// <summary>
    /// Holds a reference to the last guild created last name used
    /// </summary>
    private string m_lastNameUsed = "";

    /// <summary>
    /// Holds a reference to the last guild created message
    /// </summary>
    private string m_lastGuildMessage = "";

    /// <summary>
    /// Holds a reference to the flag that specifies if the window is being used for creating a guild or edit an existing one
    /// </summary>
    private bool m_isEditingExisting = false;

    /// <summary>
    /// Holds a reference to a list with the badge count for each sorted pvp rank
    /// </summary>
    private List<int> m_badgeCount = new List<int>();

    /// <summary>
    /// Holds a reference to the list with banned words
    /// </summary>
    private List<string> m_badDicionary = null;

    /// <summary>
    /// Holds a reference to the flag indicating we're trying to change the name
    /// </summary>
    private bool m_changingName = false;

    /// <summary>
    /// Holds a reference to the last guild change options
    /// </summary>
    private GuildChangeOptionsCommandArgs m_lastChangeOptions = null;

    /// <summary>
    /// Initializes the popup
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitleBarEnabled(false);
        SetTitleBarMainEnabled(false);
        SetBackgroundEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);
        SetBackgroundAlpha(0.9f);

        // The first parameter is optional. A missing or empty value means create mode; any
        // non-empty value must parse as a bool, "true" meaning edit the current guild, or
        // initialization fails.
        if(popUpInitParams.Length > 0 && !string.IsNullOrEmpty(popUpInitParams[0]) && !bool.TryParse(popUpInitParams[0], out m_isEditingExisting))
        {
            PhoenixLog.LogError("Invalid parameter for guilds create popup");
            return false;
        }

        m_guildPrice.text = PhoenixGame.CurrentGameData.CreateGuildPrice.ToString();
        m_guildButtonPrice.text = m_guildPrice.text;
        m_guildName.characterLimit = PhoenixGame.CurrentGameData.GuildNameMaxSize;

        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null) return false;

        m_guildButtonPrice.color = instance.Player.ResourceManager.CheckResources(PhoenixGame.CurrentGameData.CreateGuildPrice, 0, 0, 0, 0) ? Color.white : Color.red;

        // Must run before InitializeData, which overwrites the random banner and the default rank
        // and castle level with the guild's stored values.
        StoreDefaults();

        if(m_isEditingExisting)
        {
            InitializeData();
        }

        // Loaded in the background. Until it finishes m_badDicionary is null and ValidName accepts
        // every string.
        StartCoroutine(LoadDictionary());

        return true;
    }

    /// <summary>
    /// Loads the bad words dictionary asynchronously
    /// </summary>
    private IEnumerator LoadDictionary()
    {
        PhoenixGameFramworkBehavior phoenixCore = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
        yield return StartCoroutine(phoenixCore.CreateTextAssetFromDataAsync(PhoenixGame.CurrentGameData.BadWordsDictionary, result));

        if(result != null)
        {
            string dictionary = result.textAsset.text;
            // Splitting on both "\n" and "\r\n" handles either line ending. RemoveEmptyEntries
            // drops blank lines, which would otherwise match every name through Contains("").
            m_badDicionary = new List<string>(dictionary.Split(new[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
        }
    }

    /// <summary>
    /// Stores and sets the default values for the popup
    /// </summary>
    private void StoreDefaults()
    {
        for(int i = 0; i < m_buttons.Length; i++)
        {
            m_buttons[i].interactable = false;
            m_buttons[i].targetGraphic.material = m_grayoutMaterial;
        }

        RandomizeBanner();
        GetRanks();

        m_minPlayerRank.text = Loc._(m_sortedRanks[m_playerRank].TitleId) + " " + string.Format("({0} {1})", GetBadgeCount(m_playerRank), Loc._("Label_GuildBadges"));
        m_minCastleLevel.text = string.Format(Loc._("UI_CastleUpgraded"), m_castleLevel + 1);
    }

    /// <summary>
    /// Gets the badge count for the given index
    /// </summary>
    private int GetBadgeCount(int index)
    {
        // Index 0 needs no badges. Rank i shows the accumulated points of rank i-1, so with
        // per-rank totals [10, 25] the ranks display 0, 10, 25.
        return index == 0 ? 0 : m_badgeCount[index - 1];
    }

    /// <summary>
    /// Get the player ranks from the DB
    /// </summary>
    private void GetRanks()
    {
        m_sortedRanks.Clear();
        // Starts at 1, so the data entry at index 0 is never offered as a rank.
        for(int i = 1; i < PhoenixGame.PvPProgressDataManager.ItemsCount; i++)
        {
            PvPProgressData data = PhoenixGame.PvPProgressDataManager.GetDataByIndex(i);

            if(data != null)
            {
                m_sortedRanks.Add(data);
            }
        }

        // Ranks are ordered by Order, and m_playerRank is an index into this sorted list. That
        // index is what is sent as the minimum rank and read back from MinPvpRank.
        m_sortedRanks.Sort((first, second) =>
        {
            if(first.Order < second.Order) return -1;
            if(first.Order > second.Order) return 1;
            return 0;
        });

        m_badgeCount.Clear();
        //Pre-calculate total badge points
        for(int i = 0; i < m_sortedRanks.Count; i++)
        {
            int accumulated = 0;
            for(int j = 0; j < m_sortedRanks[i].Stages.Count; j++)
            {
                PvPProgressStageData stage = PhoenixGame.PvPProgressStageDataManager.FindDataByID(m_sortedRanks[i].Stages[j]);
                if(stage != null)
                {
                    accumulated += stage.StagePoints;
                }
            }

            m_badgeCount.Add(accumulated);
        }
    }

    /// <summary>
    /// Handle a invalid name
    /// </summary>
    private void InvalidName()
    {
        m_verifyWaitText.SetActive(false);
        m_nameAlreadyInUse.SetActive(true);

        ScrollToName();
    }

    /// <summary>
    /// Scrolls to the name panel
    /// </summary>
    private void ScrollToName()
    {
        m_currentPanel = 3;
        StartCoroutine(ScrollToPosition(m_mainScrollbar, m_panelPositions[m_currentPanel], m_panelScrollDuration));
    }

    /// <summary>
    /// Scrolls to the message panel
    /// </summary>
    private void ScrollToMessage()
    {
        m_currentPanel = 2;
        StartCoroutine(ScrollToPosition(m_mainScrollbar, m_panelPositions[m_currentPanel], m_panelScrollDuration));
    }

    /// <summary>
    /// Animated interpolation to the desired position
    /// </summary>
    private IEnumerator ScrollToPosition(Scrollbar scrollbar, float targetPosition, float duration)
    {
        // While true, OnDragEnd ignores drags, so a snap already running is not restarted
        // mid-animation.
        m_autoScroll = true;
        // Waits one frame before sampling the start value, so the scrollbar value read below is
        // the one after any pending drag or layout update.
        yield return null;
        float time = 0.0f;
        float startPosition = scrollbar.value;
        // time runs from 0 to 1 over duration seconds. With duration 0.25 and a 60 fps frame, each
        // step adds about 0.067. The final assignment removes any overshoot from Lerp's clamp.
        while(time < 1.0f)
        {
            time += Time.deltaTime / duration;
            scrollbar.value = Mathf.Lerp(startPosition, targetPosition, time);
            yield return new WaitForEndOfFrame();
        }

        scrollbar.value = targetPosition;
        m_autoScroll = false;
    }

    /// <summary>
    /// Update text
    /// </summary>
    private void UpdateText(Text text, int value, int max)
    {
        text.text = string.Format("{0}/{1}", value, max);
    }

    /// <summary>
    /// Update banner visual
    /// </summary>
    private void UpdateBannerVisual()
    {
        if(m_guildBanner == null)
        {
            return;
        }

        m_guildBanner.SetProperties(m_bannerType, m_bannerPrimaryColor, m_bannerFrame, m_bannerSecondaryColor, m_bannerSymbol, m_bannerSecondaryColor);
    }

    /// <summary>
    /// Called when the component is enabled and active in the game hierarchy
    /// </summary>
    private void OnEnable()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null) return;

        instance.GuildCreated += OnGuildCreated;
        instance.GuildCreationFailed += OnGuildCreationFailed;
        instance.GuildDataRecived += OnGuildDataRecived;
    }

    /// <summary>
    /// Called when the component is disabled in the game hierarchy
    /// </summary>
    private void OnDisable()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null) return;

        instance.GuildCreated -= OnGuildCreated;
        instance.GuildCreationFailed -= OnGuildCreationFailed;
        instance.GuildDataRecived -= OnGuildDataRecived;
    }

    /// <summary>
    /// Callback for the OnGuildCreated event
    /// </summary>
    /// <param name="_guildId">Id of the created guild</param>
    private void OnGuildCreated(uint _guildId)
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null) return;

        instance.CommandsManager.QueueCommandLine("g_getGuildData");
    }

    /// <summary>
    /// Callback for the OnGuildCreationFailed event
    /// </summary>
    private void OnGuildCreationFailed()
    {
        InvalidName();
    }

    /// <summary>
    /// Callback for the OnGuildDataRecived event
    /// </summary>
    private void OnGuildDataRecived()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null) return;

        instance.CommandsManager.QueueCommandLine("g_popPopUp");
        instance.CommandsManager.QueueCommandLine("g_pushPopUp guildCreated");
    }

    /// <summary>
    /// Completes the given step and scrolls to its panel
    /// </summary>
    public void Done(int step)
    {
        // The message button is grayed when moving to the message panel with no name ever
        // submitted. In create mode m_lastNameUsed stays empty until Create is pressed.
        if(step == 2 && string.IsNullOrEmpty(m_lastNameUsed))
        {
            if(m_messageButton != null)
            {
                m_messageButton.targetGraphic.material = m_grayoutMaterial;
                m_messageButton.interactable = false;
            }
        }
        // Moving to the name panel is refused unless a message was typed at some point.
        // OnMessageChanged keeps the last non-empty message in m_lastGuildMessage.
        if(step == 3 && string.IsNullOrEmpty(m_guildMessage.text) && string.IsNullOrEmpty(m_lastGuildMessage))
        {
            if(m_nameButton != null)
            {
                m_nameButton.targetGraphic.material = m_grayoutMaterial;
                m_nameButton.interactable = false;
            }
            return;
        }
        if(step == 4)
        {
            if(string.IsNullOrEmpty(m_guildName.text) || !ValidName(m_guildName.text))
            {
                return;
            }
        }

        // m_buttons[step - 1] unlocks the button for the finished step. In create mode steps 2 and
        // 3 are skipped because those buttons follow the text fields through OnNameChanged and
        // OnMessageChanged.
        if(m_buttons.Length > step - 1)
        {
            if(step >= 2 && step <= 3 && !m_isEditingExisting)
            {
                //Skip, its the name and message
            }
            else
            {
                m_buttons[step - 1].interactable = true;
                m_buttons[step - 1].targetGraphic.material = null;
            }
        }
        m_currentPanel = step;

        // m_maxPanel only grows here. OnNameChanged and OnMessageChanged lower it in create mode
        // when their field becomes invalid.
        if(m_maxPanel < step)
        {
            m_maxPanel = step;
        }

        StartCoroutine(ScrollToPosition(m_mainScrollbar, m_panelPositions[m_currentPanel], m_panelScrollDuration));
    }

    /// <summary>
    /// Creates the guild
    /// </summary>
    public void Create()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null) return;

        // The name is one word of the space separated create command below.
        if(string.IsNullOrEmpty(m_guildName.text) || !ValidName(m_guildName.text) || m_guildName.text.Contains(" "))
        {
            ScrollToName();
            return;
        }

        if(string.IsNullOrEmpty(m_guildMessage.text) || !ValidName(m_guildMessage.text))
        {
            ScrollToMessage();
            return;
        }

        // m_lastNameUsed is set just before the create command is queued. Pressing create again
        // with the same name shows the in-use notice instead of sending a duplicate request.
        if(m_lastNameUsed == m_guildName.text)
        {
            //Still in verification, ignore
            //Turn on the popup for the name again
            InvalidName();
            return;
        }

        if(!instance.Player.ResourceManager.CheckResources(PhoenixGame.CurrentGameData.CreateGuildPrice, 0, 0, 0, 0))
        {
            instance.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + PhoenixGame.CurrentGameData.CreateGuildPrice.ToString());
            return;
        }

        bool isPrivate = m_privateToggle.isOn;
        bool isOpen = m_openToggle.isOn;

        // Recorded before queueing so a second press during verification is caught by the check
        // above. It also makes Done(2) stop graying out the message button.
        m_lastNameUsed = m_guildName.text;

        m_createButton.SetActive(false);
        m_verifyWaitText.SetActive(true);


        // Same byte layout as ChangeBanner and SetGuildData. The server receives this packed
        // value, so reordering the array changes every banner id.
        ulong bannerId = BitConverter.ToUInt64(new byte[] { m_bannerSecondaryColor, m_bannerPrimaryColor, m_bannerSymbol, m_bannerFrame, m_bannerType, 0, 0, 0 }, 0);
        // Arguments are space separated and the message comes last, so a message with spaces ends
        // up as trailing tokens. A name containing a space was turned down above.
        string command = string.Format("g_guildCreate {0} {1} {2} {3} {4} {5} {6}", m_guildName.text, m_playerRank, m_castleLevel, bannerId, isPrivate, isOpen, m_guildMessage.text);
        instance.CommandsManager.QueueCommandLine(command);
    }

    /// <summary>
    /// Called when the user changes the badge type
    /// </summary>
    public void NextBanner()
    {
        // Values below m_bannerOffset are never chosen. Wrapping to 0 jumps to the offset, so with
        // Max 10 and offset 2 the range is 2..9, shown as 1/8..8/8.
        m_bannerType = (byte)((m_bannerType + 1) % PhoenixGame.CurrentGameData.MaxGuildBanners);
        if(m_bannerType == 0)
        {
            m_bannerType = m_bannerOffset;
        }
        UpdateText(m_bannerTypeValue, m_bannerType - m_bannerOffset + 1, PhoenixGame.CurrentGameData.MaxGuildBanners - m_bannerOffset);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the badge type
    /// </summary>
    public void PreviousBanner()
    {
        // Wraps from the lowest allowed type to Max-1. The value is set to Max first because the
        // decrement follows.
        if(m_bannerType == m_bannerOffset)
        {
            m_bannerType = (byte)PhoenixGame.CurrentGameData.MaxGuildBanners;
        }
        --m_bannerType;
        UpdateText(m_bannerTypeValue, m_bannerType - m_bannerOffset + 1, PhoenixGame.CurrentGameData.MaxGuildBanners - m_bannerOffset);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the primary color
    /// </summary>
    public void NextPrimaryColor()
    {
        m_bannerPrimaryColor = (byte)((m_bannerPrimaryColor + 1) % PhoenixGame.CurrentGameData.MaxGuildPrimaryColors);
        UpdateText(m_bannerPrimaryColorValue, m_bannerPrimaryColor + 1, PhoenixGame.CurrentGameData.MaxGuildPrimaryColors);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the primary color
    /// </summary>
    public void PreviousPrimaryColor()
    {
        // Wraps 0 to Max-1 by setting Max and decrementing. The same pattern is used for frame,
        // symbol and secondary color.
        if(m_bannerPrimaryColor == 0)
        {
            m_bannerPrimaryColor = (byte)PhoenixGame.CurrentGameData.MaxGuildPrimaryColors;
        }
        --m_bannerPrimaryColor;
        UpdateText(m_bannerPrimaryColorValue, m_bannerPrimaryColor + 1, PhoenixGame.CurrentGameData.MaxGuildPrimaryColors);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the frame
    /// </summary>
    public void NextBannerFrame()
    {
        m_bannerFrame = (byte)((m_bannerFrame + 1) % PhoenixGame.CurrentGameData.MaxGuildFrames);
        UpdateText(m_bannerFrameValue, m_bannerFrame + 1, PhoenixGame.CurrentGameData.MaxGuildFrames);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the frame
    /// </summary>
    public void PreviousBannerFrame()
    {
        if(m_bannerFrame == 0)
        {
            m_bannerFrame = (byte)PhoenixGame.CurrentGameData.MaxGuildFrames;
        }
        --m_bannerFrame;
        UpdateText(m_bannerFrameValue, m_bannerFrame + 1, PhoenixGame.CurrentGameData.MaxGuildFrames);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the symbol
    /// </summary>
    public void NextBannerSymbol()
    {
        m_bannerSymbol = (byte)((m_bannerSymbol + 1) % PhoenixGame.CurrentGameData.MaxGuildSymbols);
        UpdateText(m_bannerSymbolValue, m_bannerSymbol + 1, PhoenixGame.CurrentGameData.MaxGuildSymbols);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the symbol
    /// </summary>
    public void PreviousBannerSymbol()
    {
        if(m_bannerSymbol == 0)
        {
            m_bannerSymbol = (byte)PhoenixGame.CurrentGameData.MaxGuildSymbols;
        }
        --m_bannerSymbol;
        UpdateText(m_bannerSymbolValue, m_bannerSymbol + 1, PhoenixGame.CurrentGameData.MaxGuildSymbols);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the secondary color
    /// </summary>
    public void NextSecondaryColor()
    {
        m_bannerSecondaryColor = (byte)((m_bannerSecondaryColor + 1) % PhoenixGame.CurrentGameData.MaxGuildSecondaryColors);
        UpdateText(m_bannerSecondaryColorValue, m_bannerSecondaryColor + 1, PhoenixGame.CurrentGameData.MaxGuildSecondaryColors);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called when the user changes the secondary color
    /// </summary>
    public void PreviousSecondaryColor()
    {
        if(m_bannerSecondaryColor == 0)
        {
            m_bannerSecondaryColor = (byte)PhoenixGame.CurrentGameData.MaxGuildSecondaryColors;
        }
        --m_bannerSecondaryColor;
        UpdateText(m_bannerSecondaryColorValue, m_bannerSecondaryColor + 1, PhoenixGame.CurrentGameData.MaxGuildSecondaryColors);
        UpdateBannerVisual();
    }

    /// <summary>
    /// Called to randomize all banner properties
    /// </summary>
    public void RandomizeBanner()
    {
        // Random.Range with ints excludes the upper bound, so every value stays inside the same
        // ranges the Next/Previous methods cycle through.
        m_bannerType = (byte)UnityEngine.Random.Range(m_bannerOffset, PhoenixGame.CurrentGameData.MaxGuildBanners);
        UpdateText(m_bannerTypeValue, m_bannerType - m_bannerOffset + 1, PhoenixGame.CurrentGameData.MaxGuildBanners - m_bannerOffset);

        m_bannerPrimaryColor = (byte)UnityEngine.Random.Range(0, PhoenixGame.CurrentGameData.MaxGuildPrimaryColors);
        UpdateText(m_bannerPrimaryColorValue, m_bannerPrimaryColor + 1, PhoenixGame.CurrentGameData.MaxGuildPrimaryColors);

        m_bannerFrame = (byte)UnityEngine.Random.Range(0, PhoenixGame.CurrentGameData.MaxGuildFrames);
        UpdateText(m_bannerFrameValue, m_bannerFrame + 1, PhoenixGame.CurrentGameData.MaxGuildFrames);

        m_bannerSymbol = (byte)UnityEngine.Random.Range(0, PhoenixGame.CurrentGameData.MaxGuildSymbols);
        UpdateText(m_bannerSymbolValue, m_bannerSymbol + 1, PhoenixGame.CurrentGameData.MaxGuildSymbols);

        m_bannerSecondaryColor = (byte)UnityEngine.Random.Range(0, PhoenixGame.CurrentGameData.MaxGuildSecondaryColors);
        UpdateText(m_bannerSecondaryColorValue, m_bannerSecondaryColor + 1, PhoenixGame.CurrentGameData.MaxGuildSecondaryColors);

        UpdateBannerVisual();
    }

    /// <summary>
    /// Sets the next minimum player rank
    /// </summary>
    public void NextPlayerRank()
    {
        // Cycles through every sorted rank, including index 0 (no badges required).
        m_playerRank = (m_playerRank + 1) % m_sortedRanks.Count;
        m_minPlayerRank.text = Loc._(m_sortedRanks[m_playerRank].TitleId) + " " + string.Format("({0} {1})", GetBadgeCount(m_playerRank), Loc._("Label_GuildBadges"));
    }

    /// <summary>
    /// Sets the previous minimum player rank
    /// </summary>
    public void PreviousPlayerRank()
    {
        m_playerRank--;
        if(m_playerRank < 0)
        {
            m_playerRank = m_sortedRanks.Count - 1;
        }
        m_minPlayerRank.text = Loc._(m_sortedRanks[m_playerRank].TitleId) + " " + string.Format("({0} {1})", GetBadgeCount(m_playerRank), Loc._("Label_GuildBadges"));
    }

    /// <summary>
    /// Sets the next minimum castle level
    /// </summary>
    public void NextCastleLevel()
    {
        BuildingEntityData data = PhoenixGame.BuildingEntityManager.FindDataByID(PhoenixGame.CurrentGameData.TownHallBuilding);

        // Levels 0 and 1 are skipped. Wrapping lands on 2, so the cycle is 2..LevelCount-1 and the
        // label shows the level plus one.
        m_castleLevel = (m_castleLevel + 1) % data.LevelCount;
        if(m_castleLevel == 0)
        {
            m_castleLevel = 2;
        }
        m_minCastleLevel.text = string.Format(Loc._("UI_CastleUpgraded"), m_castleLevel + 1);
    }

    /// <summary>
    /// Sets the previous minimum castle level
    /// </summary>
    public void PreviousCastleLevel()
    {
        BuildingEntityData data = PhoenixGame.BuildingEntityManager.FindDataByID(PhoenixGame.CurrentGameData.TownHallBuilding);

        m_castleLevel--;
        // The lower bound of 2 matches the wrap target used in NextCastleLevel.
        if(m_castleLevel < 2)
        {
            m_castleLevel = data.LevelCount - 1;
        }
        m_minCastleLevel.text = string.Format(Loc._("UI_CastleUpgraded"), m_castleLevel + 1);
    }

    /// <summary>
    /// Updates the name button state
    /// </summary>
    public void OnNameChanged()
    {
        // Names shorter than 3 characters keep the next button disabled. In create mode m_maxPanel
        // drops back to 3, so dragging cannot go past the name panel.
        if(string.IsNullOrEmpty(m_guildName.text) || m_guildName.text.Length < 3)
        {
            if(m_nameButton != null)
            {
                m_nameButton.targetGraphic.material = m_grayoutMaterial;
                m_nameButton.interactable = false;
            }
            if(!m_isEditingExisting)
            {
                m_maxPanel = 3;
            }
        }
        else
        {
            if(m_nameButton != null)
            {
                m_nameButton.targetGraphic.material = null;
                m_nameButton.interactable = true;
            }
            // A new valid name clears the in-use notice and restores the create button that Create
            // hid.
            if(m_nameAlreadyInUse.activeInHierarchy)
            {
                m_nameAlreadyInUse.SetActive(false);
                m_createButton.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Called when a end drag event is triggered
    /// </summary>
    public void OnDragEnd()
    {
        if(m_autoScroll)
        {
            return;
        }

        // Counts forward through panel stops, with a 0.05 tolerance, up to m_maxPanel. If the
        // value is 0.05 below the current panel's stop, it moves one panel back.
        int finalPanel = 0;
        while(m_mainScrollbar.value > m_panelPositions[finalPanel] + 0.05f && finalPanel < m_maxPanel) ++finalPanel;
        if(m_mainScrollbar.value < m_panelPositions[m_currentPanel] - 0.05f && finalPanel > 0) --finalPanel;

        // Edit mode allows any reachable panel. Create mode never lets the snap pass m_maxPanel.
        if(m_isEditingExisting)
        {
            m_currentPanel = finalPanel;
        }
        else if(finalPanel > m_maxPanel)
        {
            finalPanel = m_currentPanel;
        }

        m_currentPanel = finalPanel;
        StartCoroutine(ScrollToPosition(m_mainScrollbar, m_panelPositions[finalPanel], m_panelScrollDuration));
    }

    /// <summary>
    /// Updates the message button state
    /// </summary>
    public void OnMessageChanged()
    {
        // In create mode an empty message caps dragging at the message panel (index 2). A
        // non-empty message is kept for the check in Done(3).
        if(string.IsNullOrEmpty(m_guildMessage.text))
        {
            if(m_messageButton != null)
            {
                m_messageButton.targetGraphic.material = m_grayoutMaterial;
                m_messageButton.interactable = false;
            }
            if(!m_isEditingExisting)
            {
                m_maxPanel = 2;
            }
        }
        else
        {
            if(m_messageButton != null)
            {
                m_messageButton.targetGraphic.material = null;
                m_messageButton.interactable = true;
            }

            m_lastGuildMessage = m_guildMessage.text;
        }
    }

    /// <summary>
    /// Returns if the provided name is valid from the bad words dictionary
    /// </summary>
    private bool ValidName(string name)
    {
        if(m_badDicionary == null)
        {
            return true;
        }

        for(int i = 0; i < m_badDicionary.Count; i++)
        {
            // Matches substrings of the lowercased text, so dictionary entries only match when
            // they are stored in lower case. The same check screens guild messages.
            if(name.ToLower().Contains(m_badDicionary[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Requests a banner change for the current guild
    /// </summary>
    public void ChangeBanner()
    {
        // Non-null means a change request is still waiting for OnGuildOptionsChanged. Only one
        // edit may be in flight, and every Change method bails out here.
        if(m_lastChangeOptions != null)
        {
            return;
        }

        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null || instance.GuildManager == null || instance.GuildManager.CurrentGuildData == null)
        {
            PhoenixLog.LogError("Could not edit guild -> player not in guild");
            return;
        }

        if(!instance.Player.ResourceManager.CheckResources(PhoenixGame.CurrentGameData.ChangeBannerPrice, 0, 0, 0, 0))
        {
            instance.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + PhoenixGame.CurrentGameData.ChangeBannerPrice.ToString());
            return;
        }

        // Banner id packs one byte per field in little-endian array order: byte 0 secondary color,
        // 1 primary color, 2 symbol, 3 frame, 4 type, bytes 5-7 zero. On a little-endian platform,
        // type 3, frame 1, symbol 2, primary 4, secondary 5 gives 0x0301020405. SetGuildData
        // unpacks the same order, so the two must change together.
        ulong bannerId = BitConverter.ToUInt64(new byte[] { m_bannerSecondaryColor, m_bannerPrimaryColor, m_bannerSymbol, m_bannerFrame, m_bannerType, 0, 0, 0 }, 0);
        if(bannerId == instance.GuildManager.CurrentGuildData.Banner)
        {
            //No change :)
            return;
        }
        BlockButtons(true);
        // All fields start from the current guild data, so the server receives the unchanged
        // values for every field this request does not edit.
        m_lastChangeOptions = GetChangeCommandArgs();
        m_lastChangeOptions.Banner = bannerId;
        m_lastChangeOptions.ChangeCost = (uint)PhoenixGame.CurrentGameData.ChangeBannerPrice;

        instance.CommandsManager.QueueCommandLine("g_guildChangeOptions", m_lastChangeOptions);
    }

    /// <summary>
    /// Requests a name change for the current guild
    /// </summary>
    public void ChangeName()
    {
        if(m_lastChangeOptions != null)
        {
            return;
        }

        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null || instance.GuildManager == null || instance.GuildManager.CurrentGuildData == null)
        {
            PhoenixLog.LogError("Could not edit guild -> player not in guild");
            return;
        }

        // An unchanged name returns before the price check, so no request is sent and no gems are
        // required.
        if(m_guildName.text == instance.GuildManager.CurrentGuildData.Name)
        {
            //No change :)
            return;
        }

        if(!ValidName(m_guildName.text))
        {
            m_nameInvalid.SetActive(true);
            return;
        }
        else
        {
            m_nameInvalid.SetActive(false);
            m_nameAlreadyInUse.SetActive(false);
        }

        // Checked before blocking the buttons, so a missing-gems popup leaves the edit buttons
        // usable.
        if(!instance.Player.ResourceManager.CheckResources(PhoenixGame.CurrentGameData.ChangeNamePrice, 0, 0, 0, 0))
        {
            instance.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + PhoenixGame.CurrentGameData.ChangeNamePrice.ToString());
            return;
        }

        BlockButtons(true);

        m_changingName = true;
        m_lastChangeOptions = GetChangeCommandArgs();
        m_lastChangeOptions.Name = m_guildName.text;
        m_lastChangeOptions.ChangeCost = (uint)PhoenixGame.CurrentGameData.ChangeNamePrice;

        instance.CommandsManager.QueueCommandLine("g_guildChangeOptions", m_lastChangeOptions);
    }

    /// <summary>
    /// Requests a change of the current guild's requirements
    /// </summary>
    public void ChangeRequirements()
    {
        if(m_lastChangeOptions != null)
        {
            return;
        }

        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null || instance.GuildManager == null || instance.GuildManager.CurrentGuildData == null)
        {
            PhoenixLog.LogError("Could not edit guild -> player not in guild");
            return;
        }

        BlockButtons(true);

        m_lastChangeOptions = GetChangeCommandArgs();

        // The args start as a copy of the stored guild data, so comparing them to the UI values
        // detects "nothing changed". When nothing changed, the pending args are cleared and the
        // buttons unblocked, so later edits are not locked out.
        if(m_lastChangeOptions.MinCastleLevel == m_castleLevel && m_lastChangeOptions.MinPlayerRank == m_playerRank && m_lastChangeOptions.IsPrivate == m_privateToggle.isOn && m_lastChangeOptions.IsOpen == m_openToggle.isOn)
        {
            //No change :)
            m_lastChangeOptions = null;
            BlockButtons(false);
            return;
        }

        m_lastChangeOptions.MinCastleLevel = (uint)m_castleLevel;
        m_lastChangeOptions.MinPlayerRank = (uint)m_playerRank;
        m_lastChangeOptions.IsPrivate = m_privateToggle.isOn;
        m_lastChangeOptions.IsOpen = m_openToggle.isOn;

        instance.CommandsManager.QueueCommandLine("g_guildChangeOptions", m_lastChangeOptions);
    }

    /// <summary>
    /// Requests a message change for the current guild
    /// </summary>
    public void ChangeMessage()
    {
        if(m_lastChangeOptions != null)
        {
            return;
        }

        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null || instance.GuildManager == null || instance.GuildManager.CurrentGuildData == null)
        {
            PhoenixLog.LogError("Could not edit guild -> player not in guild");
            return;
        }

        if(!ValidName(m_guildMessage.text))
        {
            m_messageInvalid.SetActive(true);
            m_messageDetails.SetActive(false);
            return;
        }
        else
        {
            m_messageInvalid.SetActive(false);
            m_messageDetails.SetActive(true);
        }

        BlockButtons(true);

        m_lastChangeOptions = GetChangeCommandArgs();
        m_lastChangeOptions.Message = m_guildMessage.text;

        instance.CommandsManager.QueueCommandLine("g_guildChangeOptions", m_lastChangeOptions);
    }

    /// <summary>
    /// Builds change options filled with the current guild data
    /// </summary>
    private GuildChangeOptionsCommandArgs GetChangeCommandArgs()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Throws if there is no current guild, so callers check GuildManager and CurrentGuildData
        // first.
        return new GuildChangeOptionsCommandArgs()
        {
            Banner = instance.GuildManager.CurrentGuildData.Banner,
            Name = instance.GuildManager.CurrentGuildData.Name,
            Message = instance.GuildManager.CurrentGuildData.Message,
            MinCastleLevel = instance.GuildManager.CurrentGuildData.MinCastle,
            MinPlayerRank = instance.GuildManager.CurrentGuildData.MinPvpRank,
            IsPrivate = instance.GuildManager.CurrentGuildData.IsPrivate,
            IsOpen = instance.GuildManager.CurrentGuildData.IsOpen,
            ChangeCost = 0
        };
    }

    /// <summary>
    /// Called when the editing guild stuff is returned
    /// </summary>
    private void OnGuildOptionsChanged(bool _result)
    {
        BlockButtons(false);

        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(_result)
        {
            // Must run before m_lastChangeOptions is cleared: UpdateGuildData copies from it and
            // then sets it to null itself.
            UpdateGuildData();
            // Unsubscribed again in OnPopUpPopped, so the banner preview is shown again once the
            // confirmation popup closes.
            instance.PopUpPopped += OnPopUpPopped;
            // The preview is hidden while the message popup is shown on top of this one.
            m_guildBanner.gameObject.SetActive(false);
            instance.CommandsManager.QueueCommandLine("g_appendPopUp messagePopUp Guild_OptionsUpdated");
        }
        else
        {
            // Clears the pending request so the Change methods accept input again, and reloads the
            // banner and requirements from stored data. Texts are kept so the user can retry the
            // name or message.
            m_lastChangeOptions = null;
            SetGuildData(instance.GuildManager.CurrentGuildData, false);
        }

        m_nameInvalid.SetActive(false);
        m_messageInvalid.SetActive(false);
        m_messageDetails.SetActive(true);

        // m_changingName is set in ChangeName and never reset in this class. After a first name
        // change, any later failed request also shows the in-use notice.
        if(!_result && m_changingName)
        {
            m_nameAlreadyInUse.SetActive(true);
        }
    }

    /// <summary>
    /// Called when the pop up is popped
    /// </summary>
    private void OnPopUpPopped()
    {
        m_guildBanner.gameObject.SetActive(true);
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.PopUpPopped -= OnPopUpPopped;
    }

    /// <summary>
    /// Set guild data reference
    /// </summary>
    private void SetGuildData(GuildData _guildData, bool restureTexts = true)
    {
        if(restureTexts)
        {
            m_guildName.text = _guildData.Name;
            m_guildMessage.text = _guildData.Message;
        }

        // Indices here mirror the packing order used in Create and ChangeBanner: 0 secondary, 1
        // primary, 2 symbol, 3 frame, 4 type.
        byte[] values = BitConverter.GetBytes(_guildData.Banner);
        m_bannerType = values[4];
        m_bannerPrimaryColor = values[1];
        m_bannerFrame = values[3];
        m_bannerSecondaryColor = values[0];
        m_bannerSymbol = values[2];

        UpdateText(m_bannerTypeValue, m_bannerType - m_bannerOffset + 1, PhoenixGame.CurrentGameData.MaxGuildBanners - m_bannerOffset);
        UpdateText(m_bannerPrimaryColorValue, m_bannerPrimaryColor + 1, PhoenixGame.CurrentGameData.MaxGuildPrimaryColors);
        UpdateText(m_bannerFrameValue, m_bannerFrame + 1, PhoenixGame.CurrentGameData.MaxGuildFrames);
        UpdateText(m_bannerSymbolValue, m_bannerSymbol + 1, PhoenixGame.CurrentGameData.MaxGuildSymbols);
        UpdateText(m_bannerSecondaryColorValue, m_bannerSecondaryColor + 1, PhoenixGame.CurrentGameData.MaxGuildSecondaryColors);

        // Secondary color is passed in both the fourth and the sixth argument, the same as in
        // UpdateBannerVisual.
        m_guildBanner.SetProperties(values[4], values[1], values[3], values[0], values[2], values[0]);

        m_privateToggle.isOn = _guildData.IsPrivate;
        m_openToggle.isOn = _guildData.IsOpen;

        m_castleLevel = (int)_guildData.MinCastle;
        m_minCastleLevel.text = string.Format(Loc._("UI_CastleUpgraded"), m_castleLevel + 1);

        m_playerRank = (int)_guildData.MinPvpRank;
        m_minPlayerRank.text = Loc._(m_sortedRanks[m_playerRank].TitleId) + " " + string.Format("({0} {1})", GetBadgeCount(m_playerRank), Loc._("Label_GuildBadges"));
    }

    /// <summary>
    /// Disables or enables the editing buttons
    /// </summary>
    private void BlockButtons(bool _block)
    {
        // Each edit-only object must carry a Button component.
        for(int i = 0; i < m_editButtons.Length; i++)
        {
            m_editButtons[i].GetComponent<Button>().interactable = !_block;
        }
    }

    /// <summary>
    /// Called when object is destroyed
    /// </summary>
    private void OnDestroy()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null || !m_isEditingExisting)
        {
            return;
        }

        instance.GuildOptionsChanged -= OnGuildOptionsChanged;
    }

    /// <summary>
    /// Initialize data
    /// </summary>
    private void InitializeData()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(instance == null || instance.GuildManager == null || instance.GuildManager.CurrentGuildData == null)
        {
            PhoenixLog.LogError("Could not edit guild -> player not in guild");
            return;
        }

        // Unsubscribed in OnDestroy, which only unsubscribes when m_isEditingExisting is true,
        // matching the only path that subscribes.
        instance.GuildOptionsChanged += OnGuildOptionsChanged;

        // Overwritten a few lines below with 4.
        m_maxPanel = m_panelPositions.Length - 1;

        m_changeDetails.SetActive(false);

        for(int i = 0; i < m_createButtons.Length; i++)
        {
            m_createButtons[i].SetActive(false);
        }

        for(int i = 0; i < m_editButtons.Length; i++)
        {
            m_editButtons[i].SetActive(true);
        }

        float startValue = 0;
        // In edit mode the panel stops are rewritten to 0, 0.34, 0.68..., one per edit step,
        // replacing the serialized create-mode positions.
        for(int i = 0; i < m_editStep.Length; i++)
        {
            m_editStep[i].text = (i + 1).ToString() + "/" + m_editStep.Length.ToString();
            m_panelPositions[i] = startValue;
            startValue += 0.34f;
        }

        m_maxPanel = 4;

        SetGuildData(instance.GuildManager.CurrentGuildData);

        m_mainScrollRect.anchoredPosition = new Vector2(0, 35);
        m_contentSize.sizeDelta = new Vector2(-m_editContentSize, m_contentSize.sizeDelta.y);

        // The last panel is hidden in edit mode. Only the first Length-1 panels are repositioned,
        // and m_editPanelPositions needs at least that many entries.
        m_panels[m_panels.Length - 1].gameObject.SetActive(false);
        for(int i = 0; i < m_panels.Length - 1; i++)
        {
            m_panels[i].anchoredPosition = new Vector2(m_editPanelPositions[i], 0);
        }

        m_bannerChangePrice.text = PhoenixGame.CurrentGameData.ChangeBannerPrice.ToString();
        m_nameChangePrice.text = PhoenixGame.CurrentGameData.ChangeNamePrice.ToString();
    }

    /// <summary>
    /// Update guild data with last change options
    /// </summary>
    private void UpdateGuildData()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        GuildData guildData = instance.GuildManager.CurrentGuildData;

        // The local guild data is overwritten with the requested values only after the server
        // reports success. Then the banner-updated event is raised so other views refresh.
        guildData.Name = m_lastChangeOptions.Name;
        guildData.Message = m_lastChangeOptions.Message;
        guildData.IsPrivate = m_lastChangeOptions.IsPrivate;
        guildData.IsOpen = m_lastChangeOptions.IsOpen;
        guildData.Banner = m_lastChangeOptions.Banner;
        guildData.MinCastle = m_lastChangeOptions.MinCastleLevel;
        guildData.MinPvpRank = m_lastChangeOptions.MinPlayerRank;

        m_lastChangeOptions = null;
        instance.InvokeBannerUpdated();
    }
}
