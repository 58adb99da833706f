/*
 * Builds pop-up windows and context-menu buttons for the town UI. Both castle pop-ups scan every
 * building entity for ones whose per-town-hall-level allowance (THAmounts) rises between two
 * adjacent levels. They make a shop card for each matching shop entry, then size the card row
 * through the shared static AdjustScrollListWidth. The choice, confirm and disconnect pop-ups hide
 * window chrome, then either pass a bool to a callback from the command arguments or start a
 * reconnect. The context buttons act on the single selected actor, and several steps run by
 * queuing text command lines rather than direct calls.
 */
using Phoenix;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using LocalizationKit;
using DalviVan;
using GameFramework = DalviVan.GameFramework;

/// <summary>
/// Behavior class for UICastleUpgradedPopUpWindow
/// </summary>


public class UICastleUpgradedPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Parent of the created cards; AdjustScrollListWidth also reads its first child's
    /// LayoutElement and its own HorizontalLayoutGroup and RectTransform.
    /// </summary>
    [SerializeField]
    private Transform m_buildingsPanel;
    [SerializeField]
    private GameObject m_shopItemPrefab;
    [SerializeField]
    private Text m_titleText;

    /// <summary>
    /// Set in Initialize to the town hall entity; FillBuildingList indexes its Levels, so
    /// Initialize has to run first.
    /// </summary>
    protected BuildingEntityData m_buildingEntityData;

    /// <summary>
    /// Any missing piece (game instance, town hall entity, castle actor in the scene) makes this
    /// return false, and then no cards are built.
    /// </summary>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
            return false;

        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        PhoenixGame gameInstance = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (gameInstance == null)
            return false;

        PhoenixActor building = null;
        m_buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(PhoenixGame.CurrentGameData.TownHallBuilding);
        if (m_buildingEntityData == null)
        {
            PhoenixLog.Log("Error: Building Entity data not found!");
            return false;
        }

        // Only the archetype of Levels[0] is used, to find the placed castle actor in the scene.
        BuildingData townHallData = PhoenixGame.BuildingsDataManager.FindDataByID(m_buildingEntityData.Levels[0]);

        List<PhoenixActor> resultList = new List<PhoenixActor>();
        gameInstance.Scene.GetBuildingsWithArchetype(townHallData.Archetype, resultList, true);
        // The first match is taken as the castle; an empty result leaves building null and fails
        // below.
        if (resultList.Count > 0)
            building = resultList[0];
               
        if (building == null)
        {
            PhoenixLog.Log("Error: Cannot find Castle!");
            return false;
        }

        if (m_titleText != null)
        {
            // The format argument is GetTownHallLevel() + 1, so a returned level of 3 is shown as
            // 4.
            m_titleText.text = string.Format(LocalizationKit.Loc._("UI_CastleUpgraded"), gameInstance.GetTownHallLevel() + 1);
        }

        FillBuildingList();

        return true;
    }

    void FillBuildingList()
    {
        PhoenixGame gameInstance = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance == null)
            return;

        int currentTHLevel = gameInstance.GetTownHallLevel();
        // The lookup uses currentTHLevel - 1, so a level of 0 cannot be used here; a null result
        // ends the method with no cards built.
        BuildingData currentBuilding = PhoenixGame.BuildingsDataManager.FindDataByID(m_buildingEntityData.Levels[currentTHLevel - 1]);
        if (currentBuilding == null)
            return;

        int itemsCount = PhoenixGame.BuildingEntityManager.ItemsCount;

        List<BuildingEntityData> resultBuildingList = new List<BuildingEntityData>();
        List<int> oldLvl = new List<int>();
        List<int> newLvl = new List<int>();
        for (int i = 0; i < itemsCount; i++)
        {
            BuildingEntityData building = PhoenixGame.BuildingEntityManager.GetDataByIndex(i);
            
            // Keeps only buildings whose allowance grew from the previous level to the current
            // one. For example, with level 3, THAmounts[2] = 1 and THAmounts[3] = 2, the building
            // is kept with old 1 and new 2. The three lists are appended together, so index i
            // means the same building in each.
            if( building.THAmounts[currentTHLevel] > building.THAmounts[currentTHLevel - 1])
            {
                oldLvl.Add(building.THAmounts[currentTHLevel - 1]);
                newLvl.Add(building.THAmounts[currentTHLevel]);
                resultBuildingList.Add(building);
            }
        }

        for(int i = 0; i < resultBuildingList.Count; i++)
        {
            // Every shop entry whose Item equals the building ID gets a card. A building with two
            // entries gets two cards, and one with none gets no card.
            for (int j = 0; j < PhoenixGame.ShopDataManager.ItemsCount; j++)
            {
                ShopData shopData = PhoenixGame.ShopDataManager.GetDataByIndex(j);
                if(shopData.Item == resultBuildingList[i].ID)
                {
                    GameObject item = UIShopItemListBehaviour.CreateItem(shopData, m_buildingsPanel.transform, m_shopItemPrefab);
                    if (item != null)
                    {
                        UIShopItemBehaviour shopItemComponent = item.GetComponent<UIShopItemBehaviour>();

                        if (shopItemComponent != null)
                        {
                            // oldLvl[i] and newLvl[i] line up with resultBuildingList[i] because
                            // the three lists were filled in the same order.
                            shopItemComponent.InitUpgradeItemPreview(oldLvl[i], newLvl[i]);
                            shopItemComponent.LoadIcon();
                        }
                    }
                }
            }
        }

        if(resultBuildingList.Count > 0)
        {
            // Width is sized from the number of kept buildings, using the other pop-up's static
            // helper.
            UICastleUpgradePopUpBehaviour.AdjustScrollListWidth(m_buildingsPanel, resultBuildingList.Count);
            // The Scrollbar is looked up on this pop-up's own GameObject; a value of 0 moves it to
            // the start.
            Scrollbar scrollbar = GetComponent<Scrollbar>();
            if (scrollbar != null)
                scrollbar.value = 0.0f;
        }     
    }

    public void OnClicked( )
    {
        // Takes this pop-up's command off the list that ReopenClosedPopUps replays after a
        // reconnect, so a confirmed pop-up is not shown again.
        UIBehaviour.Instance.ValidateCommand("g_pushPopUp castleUpgraded");

        PhoenixGame gameInstance = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance == null)
            return;

        // The close is queued, so this pop-up leaves when the command queue runs, not at once.
        gameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
              
        // Guild steps happen only when the town hall level equals the guild-unlock level exactly.
        if (gameInstance.GetTownHallLevel() == PhoenixGame.CurrentGameData.THLevelToUnlockGuild)
        {
            // A name starting with "Player" queues the enterName pop-up with castleUpgraded as its
            // parameter and returns, which skips CheckRating.
            if (gameInstance.Player.Name.StartsWith("Player"))
            {
                gameInstance.CommandsManager.QueueCommandLine("g_pushPopUp enterName castleUpgraded");
                return;
            }
            else
            {
                UIEditModeBehaviour.Instance.OpenGuildsPanel();
            }
        }

        UIReviewAppPopUpBehaviour.CheckRating();
    }
}///
/// Behavior class for UICastleUpgradePopUpWindow
/// 


public class UICastleUpgradePopUpBehaviour : UIUpgradePopUpBehaviour
{
    [SerializeField]
    private Transform m_buildingsPanel;
    [SerializeField]
    private GameObject m_maxLevelPanel;
    [SerializeField]
    private GameObject m_unlocksPanel;
    [SerializeField]
    private GameObject m_shopItemPrefab;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Exactly one actor must be selected. This is checked before base.Initialize, so otherwise
        // nothing is set up, and the game instance is used here without a null check.
        if (GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection.Count != 1)
            return false;

        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
            return false;

        FillBuildingList();

        return true;
    }

    void FillBuildingList()
    {
        PhoenixGame gameInstance = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance == null)
            return;

        int currentTHLevel = gameInstance.GetTownHallLevel();
        // Looks up the next level's data. A null result means there is no next level, so the
        // max-level panel is shown, the unlocks panel is hidden and no cards are built.
        BuildingData currentBuilding = PhoenixGame.BuildingsDataManager.FindDataByID(m_buildingEntityData.Levels[currentTHLevel + 1]);
        if (currentBuilding == null)
        {
            if (m_maxLevelPanel != null)
                m_maxLevelPanel.SetActive(true);
            if (m_unlocksPanel != null)
                m_unlocksPanel.SetActive(false);
            return;
        }
        if (m_maxLevelPanel != null)
            m_maxLevelPanel.SetActive(false);
        if (m_unlocksPanel != null)
            m_unlocksPanel.SetActive(true);
        
        int itemsCount = PhoenixGame.BuildingEntityManager.ItemsCount;

        List<BuildingEntityData> resultBuildingList = new List<BuildingEntityData>();
        List<int> oldLvl = new List<int>();
        List<int> newLvl = new List<int>();
        for (int i = 0; i < itemsCount; i++)
        {
            BuildingEntityData building = PhoenixGame.BuildingEntityManager.GetDataByIndex(i);

            // Same scan as the upgraded pop-up but one level ahead. With THAmounts[current] = 2
            // and THAmounts[current + 1] = 3, the card previews 2 to 3.
            if (building.THAmounts[currentTHLevel] < building.THAmounts[currentTHLevel + 1] )
            {
                oldLvl.Add(building.THAmounts[currentTHLevel]);
                newLvl.Add(building.THAmounts[currentTHLevel + 1]);
                resultBuildingList.Add(building);
            }
        }

        for (int i = 0; i < resultBuildingList.Count; i++)
        {
            for (int j = 0; j < PhoenixGame.ShopDataManager.ItemsCount; j++)
            {
                ShopData shopData = PhoenixGame.ShopDataManager.GetDataByIndex(j);
                if (shopData.Item == resultBuildingList[i].ID)
                {
                    GameObject item = UIShopItemListBehaviour.CreateItem(shopData, m_buildingsPanel.transform, m_shopItemPrefab);
                    if (item != null)
                    {
                        UIShopItemBehaviour shopItemComponent = item.GetComponent<UIShopItemBehaviour>();

                        if (shopItemComponent != null)
                        {
                            shopItemComponent.InitUpgradeItemPreview(oldLvl[i], newLvl[i]);
                            shopItemComponent.LoadIcon();
                        }
                    }
                }
            }
        }

        if (resultBuildingList.Count > 0)
        {
            AdjustScrollListWidth(m_buildingsPanel, resultBuildingList.Count);
            Scrollbar scrollbar = GetComponent<Scrollbar>();
            if (scrollbar != null)
                scrollbar.value = 0.0f;
        }
    }

    /// <summary>
    /// Each item's width is the first child's preferredWidth plus twice the group spacing, or 300
    /// if either component is missing. For example, 200 + 2 × 10 = 220, so four items give 880.
    /// Only the panel's width changes and its height is kept; the panel must already have at least
    /// one child.
    /// </summary>
    public static void AdjustScrollListWidth(Transform panel, int count)
    {
        float width = 300.0f;
        LayoutElement layout = panel.GetChild(0).GetComponent<LayoutElement>();
        HorizontalLayoutGroup layoutGroup = panel.GetComponent<HorizontalLayoutGroup>();
        if (layout != null && layoutGroup != null)
        {
            width = layout.preferredWidth + layoutGroup.spacing * 2.0f;
        }

        float sum = count * width;				
        RectTransform rect = panel.GetComponent<RectTransform>();
        if (rect != null)
        {
            rect.sizeDelta = new Vector2(sum, rect.sizeDelta.y);
        }
    }
}///
/// Behavior class for UIChoicePopUpWindow
/// 


public class UIChoicePopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_messageLabel;

    /// <summary>
    /// Filled from the command arguments in Initialize; it stays null when no
    /// ChoiceCallbackCommandArgs were passed.
    /// </summary>
    private Action<bool> m_callback;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "", ConsoleCommandArgs commandArgs = null)
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
            return false;

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);
        
        // base.Initialize and the chrome changes have already run when an empty parameter list
        // returns false.
        if (popUpInitParams.Length == 0)
            return false;

        // One parameter is the localization key alone. With more, the rest are format arguments:
        // ["Key", "5"] calls Loc._("Key", ["5"]).
        if (popUpInitParams.Length == 1)
        {
            m_messageLabel.text = LocalizationKit.Loc._(popUpInitParams[0]);
        }
        else
        {
            m_messageLabel.text = LocalizationKit.Loc._(popUpInitParams[0], popUpInitParams.Skip(1).ToArray());
        }

        // Any other argument type, or null, gives a null callback, and OnChoice then does nothing.
        m_callback = (commandArgs as ChoiceCallbackCommandArgs)?.Callback;

        return true;
    }

    /// <summary>
    /// Only passes the choice on; this method does not close the pop-up.
    /// </summary>
    public void OnChoice(bool confirmed)
    {
        if(m_callback != null)
            m_callback(confirmed);
    }
}
///
/// Behavior class for UIConfirmPopUpWindow
/// 


public class UIConfirmPopUpBehaviour : UIPopUpWindowBehaviour
{
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // The result of base.Initialize is ignored, so this always returns true.
        base.Initialize(popUpManager, popUpInitParams, popupName);
        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        return true;
    }
}///
/// Behavior class for UIContextCollect
/// 


public class UIContextCollectBehaviour : MonoBehaviour
{
    [SerializeField]
    private AudioClip m_clickSound;

	/// <summary>
	/// Acts only when exactly one actor is selected. The view GameObject comes from the actor's
	/// UnityIntegrationData, and the click sound plays whether or not the collect component exists.
	/// </summary>
	public void OnClickCommand()
	{
        PhoenixGame gameInstance = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (gameInstance.Selection.Count != 1)
            return;

        GameObject buildingView = gameInstance.Selection[0].UnityIntegrationData as GameObject;
        BuildingActionActorComponent actionCompnent = buildingView.GetComponent<BuildingActionActorComponent>();
        if (actionCompnent != null)
            actionCompnent.CollectEffect(gameInstance.Selection[0]);

        if (m_clickSound != null)
            UIBehaviour.Instance.PlaySound(m_clickSound);
    }
}///
/// Behavior class for UIContextDisableOnAction
/// 


public class UIContextDisableOnAction : MonoBehaviour
{
    /// <summary>
    /// Building actions that make this button non-interactable while the selected building is doing
    /// one of them.
    /// </summary>
    [SerializeField]
    private PlayerMapBuilding.BuildingAction[] m_disablingAction;

    private void OnEnable()
    { 
        // Subscribing here and unsubscribing in OnDisable keeps OnTick running only while the
        // object is active.
        GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked += OnTick;
    }

    private void OnDisable()
    { 
        GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Ticked -= OnTick;
    }

    /// <summary>
    /// Runs every game tick. When the selection is not exactly one actor, the button keeps its last
    /// state.
    /// </summary>
    void OnTick()
    {
        if (GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection == null || 
            GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection.Count != 1)
            return;

        PhoenixActor selected = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection[0];


        Button button = GetComponent<Button>();
        if (button == null) return;

        bool interactable = true;
        for (int i = 0; i < m_disablingAction.Length; ++i)
        {
            if (selected.PlayerMapBuilding.Action == m_disablingAction[i])
            {
                interactable = false;
                break;
            }
        }
        // interactable is written only when it changes, so the button is not updated every tick
        // for nothing.
        if (button.interactable != interactable)
            button.interactable = interactable;
    }
}///
/// Behavior class for UIContextRemoveBehaviour
/// 


public class UIContextRemoveBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text  m_price;
    [SerializeField]
    private Text m_label;
    [SerializeField]
    private Text m_accVal;

    [SerializeField]
    private Image m_icon;

    [SerializeField]
    private Button m_button;

    [SerializeField]
    private AudioClip m_clickSound;

    /// <summary>
    /// Runs each time the context button appears and switches between two layouts: acceleration
    /// while removing, and gold price otherwise.
    /// </summary>
    private void OnEnable()
    {
        if (m_price == null || GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection == null || 
            GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection.Count != 1)
            return;

        PhoenixActor selected = GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection[0];

        if (selected.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.REMOVING)
        {
            // Clearing before adding keeps repeated enables from stacking click handlers.
            m_button.onClick.RemoveAllListeners();
            m_button.onClick.AddListener(() =>
            {
                this.OnClickCommand();
            });
            m_price.enabled = false;
            m_accVal.gameObject.SetActive(true);
            // The gem price comes from the seconds left on the current action; a price of 0 shows
            // the free text instead of a number.
            int price = PhoenixGame.GetPriceForAccelerationInSeconds(selected.GetTimeLeftToCompleteCurrentActionInSecond(), true);
            if(price == 0)
                m_accVal.text = LocalizationKit.Loc._("UI_ForFree");
            else
                m_accVal.text = string.Format("Accelerate\n {0} Gems", price);
            m_icon.enabled = false;
            m_label.enabled = false;
            m_price.text = "";
            return;
        }

        // A selection without BuildingData returns here and leaves the previous layout in place.
        BuildingData building = selected.GetObjectData<BuildingData>();

        if (building == null)
            return;

        // This path restores the parts hidden in the demolish branch.
        m_button.onClick.RemoveAllListeners();
        m_price.enabled = true;
        m_accVal.gameObject.SetActive(false);
        m_icon.enabled = true;
        m_label.enabled = true;
        // The gold price text is shown only when the selection has BuildingData.
        m_price.text = building.GoldPrice.ToString();
    }

    private void OnClickCommand()
    {
        // Accelerates the current action on the selected building by queuing a command line.
        GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_accelerateActionOnSelection");

        if (m_clickSound != null)
            UIBehaviour.Instance.PlaySound(m_clickSound);
    }
}///
/// Behavior class for DisconnectedByServer
/// 


public class UIDisconnectedByServerPopUpBehaviour : UIPopUpWindowBehaviour
{
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (!base.Initialize(popUpManager, popUpInitParams, popupName))
            return false;

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        return true;
    }

    /// <summary>
    /// OK starts a reconnect and does not pop this window itself.
    /// </summary>
    public void OKClicked()
    {
        NetworkManager.Singleton.Reconnect(false, true);
    }

    /// <summary>
    /// Always reports that this pop-up can't be popped, so only OKClicked acts on it.
    /// </summary>
    public override bool CanBePopped()
    {
        return false;
    }
}
