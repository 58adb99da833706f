/*
 * Drives one mission button on the solo adventure map. Start finds the button, disables the
 * component if there is none and registers a tutorial tag. Initialize takes the adventure popup
 * and reads the map data and the player's progress to pick the sprite, stars, key icon, boss
 * scaling and click handlers. It opens the details panel for a mission that is available but not
 * finished. Opening the details loads the map file once to show how much gold and elixir are still
 * left to take. A click starts the mission, directly with an auto-setup army or through the
 * preparation popup.
 */
using Phoenix;
using DalviVan;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class UISoloModeButtonBehaviour : MonoBehaviour
{
  [SerializeField]
  private int m_missionID;
  [SerializeField]
  private Button m_button;
  [SerializeField]
  private Transform m_starsParent;
  [SerializeField]
  private Text m_missionName;
  [SerializeField]
  private Button m_infoButton;
  [SerializeField]
  private Button m_closeButton;
  [SerializeField]
  private Image m_keyIco;
  [SerializeField]
  private Text m_goldLeft;
  [SerializeField]
  private Text m_elixLeft;
  [SerializeField]
  private Sprite[] m_starSprites;
  [SerializeField]
  private Image[] m_starImages;
  [SerializeField]
  private Animator m_detailsAnimator;
  [SerializeField]
  private Image[] m_grayableImages;
  [SerializeField]
  private Material m_grayoutMaterial;
  
  /// <summary>
  /// Set only at the end of a successful Initialize; any later call then returns false.
  /// </summary>
  private bool m_initialized = false;
  private Image m_image;
  /// <summary>
  /// Set once the remaining loot has been computed, so ShowDetails loads the map file only once.
  /// </summary>
  private bool m_resourcesInitialized = false;
  private UISoloModePopUpBehaviour m_parent = null;
  private SoloMapData m_mapData = null;

  void Start()
  {
    // Overwrites the serialized m_button with the first Button on this object or its children;
    // without one, the component disables itself.
    m_button = GetComponentInChildren<Button>();

    if (m_button == null)
    {
      enabled = false;
    }

    CreateTutorialObject();
  }

  public bool Initialize(UIAdventurePopUpBehaviour adventurePopup)
  {
    if (m_initialized || adventurePopup == null)
    {
      return false;
    }

    // Initialization only proceeds while a player exists and the game is in EditMode.
    if (PhoenixGameFramworkBehavior.Instance.GameInstance.Player == null ||
        PhoenixGameFramworkBehavior.Instance.GameInstance.GlobalGameState != PhoenixGame.GameState.EditMode)
    {
      return false;
    }

    var gameInstance = PhoenixGameFramworkBehavior.Instance.GameInstance;
    // m_parent and m_image are cached before the ID check, so they are set even when a zero or
    // negative ID fails initialization.
    m_parent = GetComponentInParent<UISoloModePopUpBehaviour>();
    m_image = GetComponent<Image>();

    if (m_missionID <= 0)
    {
      return false;
    }

    Text text = m_button.GetComponentInChildren<Text>();
    if (text != null)
    {
      // The label shows the mission ID only when the parent popup has DebugIds on; otherwise the
      // label is hidden.
      if(m_parent != null && m_parent.DebugIds) text.text = m_missionID.ToString();
      else text.gameObject.SetActive(false);
    }

    var mapData = PhoenixGame.SoloMapsManager.FindDataByID(m_missionID);
    // An unknown ID labels the button "err", disables it and clears its sprite.
    if (mapData == null)
    {
      if (text != null)
      {
        text.text = "err";
      }
      m_button.interactable = false;
      m_image.sprite = null;

      return false;
    }

    m_mapData = mapData;

    bool missionAvailable = gameInstance.Player.SoloManager.IsMissionAvailable(m_mapData);

    bool missionFinished = false;
    if (!missionAvailable)
    {     
      m_button.interactable = false;
      SetupStars(false);
      // A locked mission shows the key icon when it has an item reward, and its grayable images
      // get the grayout material.
      if (m_keyIco != null && m_mapData.ItemReward != 0)
        m_keyIco.gameObject.SetActive(true);

      GrayImages();
    }
    else
    {
      if (m_keyIco != null)
        m_keyIco.gameObject.SetActive(false);
      m_button.interactable = true;

      m_button.onClick.RemoveAllListeners();
      
      // Copies the ID into a local captured by the click handler.
      int id = m_missionID;

      m_button.onClick.AddListener(() =>
      {
        StartMission(id);
      });

      missionFinished = gameInstance.Player.SoloManager.WasMissionFinished(m_missionID);
      if (missionFinished)
      {
        SetupStars(true, gameInstance.Player.SoloManager.GetMissionScore(m_missionID));
      }
      else
      {
        SetupStars(false);
        if (m_keyIco != null && m_mapData.ItemReward != 0)
          m_keyIco.gameObject.SetActive(true);
      }
    }

    if (adventurePopup != null && m_image != null)
    {
      // The index is (locked ? 1 : 0) + (unfinished ? 1 : 0) + (boss ? 3 : 0). missionFinished
      // stays false for a locked mission, so a locked normal map gives 2, an open unfinished boss
      // 4 and a locked boss 5. m_missionIcons therefore needs six entries.
      int value = (missionAvailable ? 0 : 1) + (missionFinished ? 0 : 1) + (m_mapData.Boss ? 3 : 0);
      m_image.overrideSprite = adventurePopup.m_missionIcons[value];
    }

    if (m_keyIco != null && m_keyIco.gameObject.activeSelf && adventurePopup.m_keysIcons != null && adventurePopup.m_keysIcons.Length >= 2)
    {
      // ItemReward N picks m_keysIcons[N - 1], so reward 1 uses the first sprite.
      m_keyIco.sprite = adventurePopup.m_keysIcons[m_mapData.ItemReward - 1];

      if (m_mapData.Boss)
      {
        var pos = m_keyIco.rectTransform.anchoredPosition;
        m_keyIco.rectTransform.anchoredPosition = new Vector2(pos.x, pos.y+adventurePopup.m_bossKeyOffset);
      }
    }

    if (m_mapData.Boss)
    {
      var rt = m_image.rectTransform;
      // Boss buttons are scaled by m_percentageToScaleBossMission: a 100x100 button with factor
      // 1.5 becomes 150x150.
      rt.sizeDelta = rt.sizeDelta*adventurePopup.m_percentageToScaleBossMission;

      // The matching object is looked up under the parent's first child, by this object's name
      // with "MissionButton" removed, and is scaled by the same factor.
      var bossButtonTransform = transform.parent.GetChild(0).FindChild(name.Replace("MissionButton", ""));
      
      if (bossButtonTransform != null)
      {
        rt = bossButtonTransform.GetComponent<RectTransform>();
        rt.sizeDelta = rt.sizeDelta * adventurePopup.m_percentageToScaleBossMission;
      }
    }

    if (m_infoButton != null)
    {
      m_infoButton.gameObject.SetActive(true);
      m_infoButton.onClick.RemoveAllListeners();
      m_infoButton.onClick.AddListener(() =>
      {
        ShowDetails(true);
      });
    }

    if (m_closeButton != null)
    {
      m_closeButton.gameObject.SetActive(false);
      m_closeButton.onClick.RemoveAllListeners();
      m_closeButton.onClick.AddListener(() =>
      {
        ShowDetails(false);
      });
    }

    if (m_missionName != null)
    {
      m_missionName.gameObject.SetActive(true);
      m_missionName.text = LocalizationKit.Loc._(m_mapData.DisplayNameId);
    }

    m_initialized = true;
    gameObject.SetActive(true);

    // An available mission that is not finished opens its details at once, which also starts the
    // loot load.
    if (missionAvailable && !missionFinished)
    {
      ShowDetails(true);
    }

    return true;
  }

  private void GrayImages()
  {
    if (m_grayoutMaterial == null)
      return;

    // Assumes every entry of m_grayableImages is assigned; without a material nothing changes.
    for (int i = 0; i < m_grayableImages.Length; ++i)
    {
      m_grayableImages[i].material = m_grayoutMaterial;
    }
  }

  private IEnumerator SetupSoloMapLoot(SoloMapData soloMap)
  {
    // Waits one frame before loading the map file.
    yield return null;

    PhoenixGameFramworkBehavior gameInstance = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
    AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();

    yield return StartCoroutine(gameInstance.CreateTextAssetFromDataAsync(soloMap.MapPath, result));
    if (result.textAsset == null)
    {
      PhoenixLog.Log("Solo map was not loaded: " + soloMap.ID);
      yield break;
    }

    var game = PhoenixGameFramworkBehavior.Instance.GameInstance; 

    int gold, elix;
    // GetMissionLoot gives what the player already took from this map. The amount shown is the
    // map's bank minus that, clamped at 0: a bank of 500 gold with 620 taken shows 0.
    game.Player.SoloManager.GetMissionLoot(soloMap.ID, out gold, out elix);

    var checkData = game.LoadSoloMapData(result.textAsset.bytes);
    if (checkData != null)
    {
      m_goldLeft.text = Mathf.Max(checkData.Bank.SoftCurrency1 - gold, 0).ToString();
      m_elixLeft.text = Mathf.Max(checkData.Bank.SoftCurrency2 - elix , 0).ToString();     
      m_goldLeft.gameObject.SetActive(true);
      m_elixLeft.gameObject.SetActive(true);
    } 

    // Reached even when LoadSoloMapData returns null, so a bad map file is not loaded again; a
    // missing text asset exits earlier and leaves the flag false.
    m_resourcesInitialized = true;
  }

  public void ShowDetails(bool show)
  {
    // The loot load starts only when showing, with map data present, and when both text fields
    // exist.
    if (show && m_mapData != null && !m_resourcesInitialized && m_goldLeft != null && m_elixLeft != null)
    {
      StartCoroutine(SetupSoloMapLoot(m_mapData));
    }

    if (m_detailsAnimator != null)
    {
      // The Animator bool "Show" drives the panel; the close button is shown with the panel and
      // the info button while it is hidden.
      m_detailsAnimator.SetBool("Show", show);
    }

    if (m_closeButton != null)
    {
      m_closeButton.gameObject.SetActive(show);
    }

    if (m_infoButton != null)
    {
      m_infoButton.gameObject.SetActive(!show);
    }
  }

  private void SetupStars(bool show, int starCount = 0)
  {
    if (m_starsParent == null)
    {
      m_starsParent = GetComponent<RectTransform>().FindChild("Stars");
    }

    // Needs a Stars parent with at least three children; otherwise nothing changes.
    if (m_starsParent == null || m_starsParent.childCount < 3)
    {
      return;
    }

    if (show)
    {
      // Hides the star images from index starCount up to 2, so a score of 1 disables images 1 and
      // 2 and keeps one star. With show false nothing changes beyond the Stars lookup.
      for (int i = starCount; i < 3; i++)
      {
        if (m_starImages[i] == null || i >= m_starSprites.Length || m_starSprites[i] == null)
        {
          continue;
        }

        m_starImages[i].enabled = false;
      }
  
      m_starsParent.gameObject.SetActive(true);
    }
  }

  private void CollectMissionRewards(int id)
  {
    PhoenixGameFramworkBehavior instance = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;

    // The reward is collected before the popup is popped, in queue order.
    instance.GameInstance.CommandsManager.QueueCommandLine("g_collectMissionReward " + id + " mission");
    instance.GameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
  }

  private void StartMission(int id)
  {
    PhoenixGameFramworkBehavior instance = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;
    var player = instance.GameInstance.Player;

    // The mission ID is stored before the maintenance check, so it stays set even when only the
    // maintenance popup is shown.
    instance.GameInstance.CurrentSoloMission = id;
    
    if (PhoenixGame.IsBattleMaintenance)
    {
      instance.GameInstance.CommandsManager.QueueCommandLine("g_pushPopUp pvpMaintenance");
      return;
    }

    // When auto setup is possible, the army is set up and battle 0 starts at once; otherwise the
    // preparation popup is pushed.
    if (player.IsArmyAutosetupPossible())
    {                                        
      player.Army.ApplyArmyAutoSetup();
      DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.StartBattle(0);
    }
    else
    {
      instance.GameInstance.CommandsManager.QueueCommandLine("g_pushPopUp preparation battle");
    }
  }

  private void CreateTutorialObject()
  {
    var tuorialObj = GetComponent<TutorialObject>();
    if (tuorialObj == null)
    {
      tuorialObj = gameObject.AddComponent<TutorialObject>();
    }

    // The tag is "MissionButton_" plus the ID, for example MissionButton_12, and uses the
    // serialized ID as it is when Start runs.
    tuorialObj.TutorialID = string.Format("MissionButton_{0}", m_missionID);
  }

  public int MissionID
  {
    get { return m_missionID; }
  }
}
