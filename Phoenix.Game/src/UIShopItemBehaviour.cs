/*
 * Drives one shop entry. Init fills in the name, description, prices and offer badge from the
 * item's shop data, then UpdateRequirements decides whether the entry is locked, recolours its
 * images and sets the button's interactability. Clicking a non-gem entry selects it in the parent
 * list (a second click deselects it), and building entries also raise the game's
 * shop-button-selected event. Clicking a gem entry starts an in-app purchase and sends an
 * analytics event. Icons load through a coroutine while the object is active, and product entries
 * listen for payments initialisation so their local price text can be refreshed.
 */
using DalviVan;
using static DalviVan.GameFramework.GameBase;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIShopItemBehaviour : MonoBehaviour
{
    [SerializeField] private Color m_defTitleColor = Color.white;
    [SerializeField] private Text m_capacity;
    [SerializeField] private Transform m_lockedContent;
    [SerializeField] private Transform m_unlockedContent;
    [SerializeField] private Transform m_buildingIconPos;
    [SerializeField] private Material m_greyoutMaterial;
    [SerializeField] private Material m_saturatedMaterial;
    [SerializeField] private GameObject m_lockIcon;
    [SerializeField] private AudioClip m_clickSound;
    [SerializeField] private GameObject m_itemNumChange;
    [SerializeField] private GameObject[] m_offerItems;

    private GameObject m_icon;
    /// <summary>
    /// Static, so the one-second click debounce is shared by all shop items: a click on any item
    /// blocks clicks on every other item for that time.
    /// </summary>
    private static float m_lastInputTime;

    private Button m_buttonBehaviour;
    private Image m_main;
    private Text m_name;
    private Text m_description;
    [SerializeField] private Text m_requirements;
    [SerializeField] private Text m_buildTime;
    [SerializeField] private Image m_priceIcon;
    [SerializeField] private Text m_priceValue;
    [SerializeField] private Image m_priceIconElx;
    [SerializeField] private Text m_priceValueElx;
    /// <summary>
    /// Captured in Init before any selection tint, so Deselect can restore it.
    /// </summary>
    private Color m_originalColor;

    private bool m_selected;
    private ShopData m_shopData;
    private ObjectShopData m_objectShopData;
    /// <summary>
    /// Guards against subscribing twice, since both OnEnable and Init call AttachEvents.
    /// </summary>
    private bool m_eventsAttached;

    public bool IconWasLoaded
    {
        get { return m_icon != null; }
    }

    private void OnEnable()
    {
        GetButton();
        // Before Init has set the shop data no icon can be chosen, so that first load is left to
        // LoadIcon.
        if (m_icon == null && m_shopData != null)
        {
            StartCoroutine(CreateIconCoroutine());
        }

        AttachEvents();
    }

    private void OnDisable()
    {
        DettachEvents();
    }

    private void GetButton()
    {
        if (m_buttonBehaviour == null)
        {
            m_buttonBehaviour = GetComponent<Button>();
        }
    }

    public void OnClick()
    {
        // Uses unscaled time so pausing or time scaling does not affect the debounce; a click at
        // 10.4 s after one at 10.0 s is ignored.
        if (Time.unscaledTime - m_lastInputTime < 1.0f || m_buttonBehaviour == null || !m_buttonBehaviour.interactable)
        {
            return;
        }

        m_lastInputTime = Time.unscaledTime;

        // Gem entries never get selected and always go to the purchase branch; an already selected
        // entry takes the same branch and is deselected.
        if (!m_selected && m_shopData.Type != Phoenix.ShopItemType.Gems)
        {
            Transform parent = transform.parent;
            if (parent != null)
            {
                UIShopItemListBehaviour list = parent.GetComponent<UIShopItemListBehaviour>();
                if (list != null)
                {
                    // The selection flag and tint are only set when the parent carries the list
                    // component.
                    list.SetSelection(gameObject);
                    m_selected = true;

                    m_main.color = new Color(1, 0.5f, 0.5f, 0.8f);
                }
            }

            if (m_shopData.Type == ShopItemType.Building)
            {
                var gameBehavior = GameFrameworkBehavior<PhoenixGame>.Instance;
                PhoenixGame gameInstance = gameBehavior.GameInstance;
                gameInstance.InvokeShopButtonSelected(m_shopData.ID, m_shopData.Item, true);
            }
        }
        else
        {
            // For gem entries this does nothing because they are never selected.
            Deselect();

            if (m_shopData.Type == ShopItemType.Building)
            {
                var gameBehavior = GameFrameworkBehavior<PhoenixGame>.Instance;
                PhoenixGame gameInstance = gameBehavior.GameInstance;
                gameInstance.InvokeShopButtonSelected(m_shopData.ID, m_shopData.Item, false);
            }
            else if(m_shopData.Type == ShopItemType.Gems)
            {
                // The purchase and the analytics event only happen when the product ID resolves to
                // product data.
                InAppProductData productData = PhoenixGame.InAppProductDataManager.FindDataByID(m_shopData.ProductID);
                if (productData != null)
                {
                    Payments.GetInstance().BuyItem(productData);
                    Analytics.SendEvent("packOfGems", Analytics.CreateData().AddParam("packType", productData.Name).AddParam("gemsToAdd", productData.RewardAmount).AddParam("price", productData.Price));
                }
            }
        }

        if (m_clickSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_clickSound);
        }
    }

    public void Deselect()
    {
        if (m_selected)
        {
            m_selected = false;
            if (m_main != null)
            {
                m_main.color = m_originalColor;
            }
        }
    }

    public void Init(ShopData shopData, ObjectShopData objectShopData)
    {
        // Also calls GetButton, because Init may run before OnEnable has looked up the button.
        GetButton();
        m_shopData = shopData;
        m_objectShopData = objectShopData;

        m_main = GetComponent<Image>();
        if (m_main != null)
        {
            m_originalColor = m_main.color;
        }

        // Parse texts for name and description and assign.
        Transform nameTransform = transform.Find("Name");
        if (nameTransform != null)
        {
            m_name = nameTransform.GetComponent<Text>();
            // The title's current colour replaces the serialized default title colour.
            Text name = m_name.GetComponent<Text>();
            if (name != null)
            {
                m_defTitleColor = name.color;
            }
        }

        Transform descriptionTransform = transform.Find("Description");
        if (descriptionTransform != null)
        {
            m_description = descriptionTransform.GetComponent<Text>();
        }

        if (m_name != null)
        {
            // Every entry first gets its localized name; product entries overwrite it just below.
            m_name.text = Loc._(shopData.DisplayNameId);
        }

        if (m_description != null && shopData.ShortDescriptionId != null)
        {
            m_description.text = Loc._(shopData.ShortDescriptionId);
        }

        // A nonzero product ID marks a purchasable product: the name becomes the reward amount and
        // the description a dollar price, which UpdateProduct then replaces with the store's local
        // price when one is known.
        if(shopData.ProductID != 0)
        {
            InAppProductData productData = PhoenixGame.InAppProductDataManager.FindDataByID(shopData.ProductID);

            if (m_name != null)
            {
                m_name.text = productData.RewardAmount.ToString();
            }

            if(m_description != null)
            {
                m_description.text = string.Format("{0}{1}", "$", productData.Price.ToString());
            }
        }

        UpdateProduct();

        // OnEnable may already have run while m_shopData was null, so AttachEvents returned early
        // there; this subscribes gem entries now that the data is set.
        if(shopData.Type == ShopItemType.Gems)
        {
            AttachEvents();
        }

        if (m_priceValue != null)
        {
            // Prices are rounded up for display, so a gold price of 12.2 shows as 13.
            m_priceValue.text = Mathf.CeilToInt(objectShopData.GoldPrice).ToString();
        }

        if (m_priceValueElx != null)
        {
            //if priceElx is -1 it should not be displayed
            if (objectShopData.ElixirPrice > 0)
            {
                // A positive elixir price shows only the elixir price and hides the gold text and
                // icon; otherwise the elixir text and icon are hidden and gold stays. This only
                // runs when the elixir text is assigned.
                m_priceValueElx.text = Mathf.CeilToInt(objectShopData.ElixirPrice).ToString();
                m_priceValue.gameObject.SetActive(false);
                m_priceIcon.gameObject.SetActive(false);
            }
            else
            {
                m_priceValueElx.gameObject.SetActive(false);
                m_priceIconElx.gameObject.SetActive(false);
            }
        }

        // Each Init call adds a further TutorialObject component to this object.
        CreateTutorialObject();
        UpdateRequirements();
        // Runs after the prices are written, so UpdateRequirements can turn them red when
        // resources are short.
        UpdateOfferType(shopData.OfferType);
    }

    public void LoadIcon()
    {
        if (gameObject.activeInHierarchy)
        {
            // Coroutines cannot start on an inactive object; an inactive item loads its icon in
            // OnEnable instead.
            StartCoroutine(CreateIconCoroutine());
        }
    }

    public void InitUpgradeItemPreview(int oldCount, int newCount)
    {
        // Shows a "new" label when there were none before, otherwise the increase, e.g. 2 to 5
        // shows "+3".
        if (m_itemNumChange == null) return;

        m_itemNumChange.SetActive(true);

        Transform numText = m_itemNumChange.transform.FindChild("NumText");
        if (numText == null) return;

        Transform newText = m_itemNumChange.transform.FindChild("NewText");
        if (newText == null) return;

        if (oldCount == 0)
        {
            numText.gameObject.SetActive(false);
            newText.gameObject.SetActive(true);
        }
        else
        {
            numText.gameObject.SetActive(true);
            newText.gameObject.SetActive(false);

            Text text = numText.GetComponent<Text>();
            if (text != null)
            {
                text.text = "+" + (newCount - oldCount);
            }            
        }
    }

    public bool IsInteractible()
    {
        if (m_buttonBehaviour == null)
        {
            return false;
        }

        // Unlike the interactable property, Selectable.IsInteractable is also false when a parent
        // CanvasGroup blocks interaction.
        return m_buttonBehaviour.IsInteractable();
    }

    public void UpdateRequirements()
    {
        // Gem entries have no building requirements, so their lock state and button are left
        // untouched.
        if (m_shopData == null || m_shopData.Type == Phoenix.ShopItemType.Gems)
        {
            return;
        }

        // Take minimum level of item.
        BuildingEntityData entityData = PhoenixGame.BuildingEntityManager.FindDataByID(m_shopData.Item);
        if (entityData == null)
        {
            PhoenixLog.Log("Error: Building Entity data not found!");
            return;
        }

        // Uses the first level's data, so the build time and requirement check are those for
        // placing a new building.
        BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(entityData.GetLevel(0));
        if (buildingData == null)
        {
            PhoenixLog.Log("Error: Building data not found!");
            return;
        }

        var gameBehavior = GameFrameworkBehavior<PhoenixGame>.Instance;
        PhoenixGame gameInstance = gameBehavior.GameInstance;
        if (gameInstance == null)
        {
            return;
        }

        bool resourcesNotEnough;
        // The returned flag covers the game's own requirement checks, while a lack of resources is
        // reported separately through resourcesNotEnough.
        bool requirementsChecked = gameInstance.CheckBuildingRequirements(entityData.ID, buildingData.ID, out resourcesNotEnough);

        if (m_buildTime != null)
        {
            m_buildTime.text = UIBehaviour.GetTimeString(buildingData.BuildTime);
        }

        // Check capacity
        int THLevel = (int)gameInstance.Scene.GetTownHallLevel();
        // THAmounts is indexed by the town hall level, e.g. at level 3 with THAmounts[3] = 2 and
        // two already built, capacity reads "2/2" in red.
        int maxAmount = entityData.THAmounts[THLevel];
        int count = gameInstance.Scene.CountBuildings(m_shopData.Item);

        if (m_capacity != null)
        {
            // Check if we have enough slots to build it
            m_capacity.text = count + "/" + maxAmount;
            m_capacity.color = count >= maxAmount ? Color.red : Color.green;

            // The capacity limit only lowers requirementsChecked when the capacity text is
            // assigned.
            if(requirementsChecked)
            {
                requirementsChecked = count < maxAmount;
            }
        }

        if(requirementsChecked && m_shopData.TownHallLevel == -1)
        {
            // A town hall level of -1 marks items that unlock by finishing the configured solo
            // mission rather than by town hall level.
            requirementsChecked = gameInstance.Player.SoloManager.WasMissionFinished(PhoenixGame.CurrentGameData.MissionToUnlockRuneLab);
        }

        // Set when only resources are lacking, so the entry stays unlocked and clickable with red
        // prices; the branches below clear it when another reason blocks building.
        bool canBuildMore = false;
        // If resources are not enough
        if (resourcesNotEnough)
        {
            canBuildMore = true;
            if (m_priceValue != null && m_priceValueElx != null)
            {
                // Write as red.
                m_priceValue.color = Color.red;
                m_priceValueElx.color = Color.red;
            }
        }

        if (!requirementsChecked && m_requirements != null)
        {
            // A max amount of 0 means none are allowed at this town hall level. The message shows
            // the first level that allows one, displayed one higher (a level value of 2 shows as
            // 3), or names the unlocking mission.
            if (maxAmount == 0 || (count < maxAmount && m_shopData.TownHallLevel == -1))
            {
                int THLev = gameInstance.GetMinTHLevelForBuildingEntity(entityData, 0);
                if (m_shopData.TownHallLevel == -1)
                {
                    SoloMapData SoloMission = PhoenixGame.SoloMapsManager.FindDataByID(PhoenixGame.CurrentGameData.MissionToUnlockRuneLab);
                    if (SoloMission != null)
                    {
                        m_requirements.text = string.Format(Loc._("Shop_UnlockAfter"), Loc._(SoloMission.DisplayNameId));
                    }
                    else
                    {
                        PhoenixLog.LogError("Invalid mission assigned for shop item: " + m_shopData.Name);
                    }
                }
                else
                {
                    m_requirements.text = string.Format(Loc._("Shop_UnlockAt"), THLev + 1);
                }
                canBuildMore = false;
            }
            else if (count >= maxAmount)
            {
                // Asks for the level that allows one more than the current maximum; 10 or above is
                // treated as no further level, so "max count" is shown instead.
                int TH = gameInstance.GetMinTHLevelForBuildingEntity(entityData, maxAmount);
                if (TH >= 10)
                {
                    m_requirements.text = Loc._("Shop_MaxCount");
                    canBuildMore = false;
                }
                else
                {
                    m_requirements.text = string.Format(Loc._("Shop_MoreAt"), TH + 1);
                    m_lockIcon.SetActive(false);
                    canBuildMore = false;
                }
            }
            else if (count >= m_shopData.MaxQuantity)
            {
                // Here canBuildMore is left as set above, so an entry short only on resources can
                // stay unlocked even at its quantity limit.
                m_requirements.text = Loc._("Shop_MaxCount");
            }
        }

        // Toggle between Locked and UnLocked contents.
        if (m_lockedContent != null)
        {
            // The locked and unlocked contents are always shown exclusively of each other.
            m_lockedContent.gameObject.SetActive(!requirementsChecked && !canBuildMore);
        }

        if (m_unlockedContent != null)
        {
            m_unlockedContent.gameObject.SetActive(requirementsChecked || canBuildMore);
        }

        // Reskin icons in footer.
        if (m_buildingIconPos != null)
        {
            // Includes this object's own Image; images whose grandparent is the icon anchor, i.e.
            // the loaded building icon, are skipped in both loops.
            Image[] images = gameObject.GetComponentsInChildren<Image>();
            if (images != null && images.Length > 0)
            {
                if (!requirementsChecked && !canBuildMore)
                {
                    if (m_greyoutMaterial != null)
                    {
                        for (int i = 0; i < images.Length; i++)
                        {
                            // Only images whose red, green and blue channels are all above zero
                            // are greyed, so an image with any zero channel keeps its material.
                            if (images[i].transform.parent.parent != m_buildingIconPos &&
                                images[i].color.r > 0 && images[i].color.g > 0 && images[i].color.b > 0)
                            {
                                images[i].material = m_greyoutMaterial;
                            }
                        }
                    }
                }
                else
                {
                    if (m_saturatedMaterial != null)
                    {
                        for (int i = 0; i < images.Length; i++)
                        {
                            if (images[i].transform.parent.parent != m_buildingIconPos)
                            {
                                images[i].material = m_saturatedMaterial;
                            }
                        }
                    }
                }
            }
        }

        // Free up button if it's disabled.
        if (m_buttonBehaviour == null)
        {
            return;
        }

        m_buttonBehaviour.interactable = requirementsChecked || canBuildMore;
        if (!m_buttonBehaviour.interactable)
        {
            // Non-interactable entries move to the end of the sibling order, so a layout group
            // lists them after the available ones.
            transform.SetAsLastSibling();
        }
    }

    private void CreateTutorialObject()
    {
        TutorialObject comp = gameObject.AddComponent<TutorialObject>();
        // Each entry gets a tutorial ID built from its shop ID, e.g. "ShopItem_" followed by that
        // ID.
        comp.TutorialID = "ShopItem_" + m_shopData.ID;
    }

    IEnumerator CreateIconCoroutine()
    {
        // Once an icon exists it is not loaded again.
        if (m_icon != null)
        {
            yield break;
        }

        if (m_buildingIconPos != null && m_shopData != null)
        {
            AssetPath path = null;

            if(m_shopData.Type == ShopItemType.Building)
            {
                // Building icons come from the object shop data, which must be BuildingData with
                // an icon path; otherwise no icon is created.
                BuildingData buildingData = m_objectShopData as BuildingData;
                if(buildingData == null || buildingData.MainIconPath == null)
                {
                    yield break;
                }
                path = buildingData.MainIconPath;
            }
            else if(m_shopData.Type == ShopItemType.Gems)
            {
                path = m_shopData.IconPath;
            }

            var gameBehavior = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

            AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
            // Waits for the nested loader coroutine, which fills result.asset with the instance
            // created under the icon anchor.
            yield return StartCoroutine(gameBehavior.CreatePrefabCoroutine(path, m_buildingIconPos, result));

            m_icon = result.asset;
        }
    }

    private void UpdateOfferType(OfferItemType offerType)
    {
        if (offerType == OfferItemType.None || m_offerItems == null)
        {
            return;
        }

        for (int i = 0; i < m_offerItems.Length; ++i)
        {
            // Offer types map to array slots shifted by one: a value of 2 activates only
            // m_offerItems[1] and hides the others.
            m_offerItems[i].SetActive((int)offerType - 1 == i);
        }
    }

    private void UpdateProduct()
    {
        if(m_shopData == null || m_shopData.ProductID == 0)
        {
            return;
        }

        InAppProductData productData = PhoenixGame.InAppProductDataManager.FindDataByID(m_shopData.ProductID);
        if (m_name != null)
        {
            m_name.text = productData.RewardAmount.ToString();
        }

        string currencySign = "";
        bool leftSignSide = true;
        // Without a local price or currency from the store, the base price is written back into
        // LocalPrice and shown with a dollar sign.
        if(string.IsNullOrEmpty(productData.LocalPrice) || string.IsNullOrEmpty(productData.LocalCurrency))
        {
            productData.LocalPrice = productData.Price.ToString();
            currencySign = "$";
        }
        else
        {
            GetCurrencySignDetails(productData.LocalCurrency, out currencySign, out leftSignSide);
        }

        // Cuts the price to at most two decimals: "4.9900" becomes "4.99", while "4.9" and "12"
        // stay as they are; a string starting with a dot is left alone because dotPos must be
        // above 0.
        int dotPos = productData.LocalPrice.IndexOf(".");
        string priceStr = productData.LocalPrice;
        if (dotPos > 0)
        {
            priceStr = priceStr.Substring(0, Math.Min(dotPos + 3, priceStr.Length));
        }

        if (m_description != null)
        {
            // Prefix signs give "$4.99"; suffix signs give "4.99 €".
            if(leftSignSide)
            {
                m_description.text = string.Format("{0}{1}", currencySign, priceStr);
            }
            else
            {
                m_description.text = string.Format("{0} {1}", priceStr, currencySign);
            }
        }
    }

    private void AttachEvents()
    {
        // Only product entries need the payments event, because it only refreshes the price text.
        if(m_eventsAttached || m_shopData == null || m_shopData.ProductID == 0)
        {
            return;
        }

        var gameBehavior = GameFrameworkBehavior<PhoenixGame>.Instance;
        PhoenixGame gameInstance = gameBehavior.GameInstance;
        if (gameInstance == null)
        {
            return;
        }

        gameInstance.PaymentsInitialized += UpdateProduct;
        m_eventsAttached = true;
    }

    private void DettachEvents()
    {
        if(!m_eventsAttached)
        {
            return;
        }

        var gameBehavior = GameFrameworkBehavior<PhoenixGame>.Instance;
        PhoenixGame gameInstance = gameBehavior.GameInstance;
        if (gameInstance == null)
        {
            return;
        }

        // If the game instance is missing here, the flag stays set and the handler stays
        // subscribed.
        gameInstance.PaymentsInitialized -= UpdateProduct;
        m_eventsAttached = false;
    }

    private void GetCurrencySignDetails(string currencyCode, out string currencySign, out bool leftSide)
    {
        // USD and CAD use a leading "$" and GBP a leading "£". EUR puts "€" after the price, and
        // any other code is shown after the price as the code itself, e.g. "120 JPY".
        leftSide = true;
        currencySign = "$";

        if(currencyCode == "USD" || currencyCode == "CAD")
        {
            currencySign = "$";
        }
        else if(currencyCode == "EUR")
        {
            currencySign = "€";
            leftSide = false;
        }
        else if(currencyCode == "GBP")
        {
            currencySign = "£";
        }
        else
        {
            currencySign = currencyCode;
            leftSide = false;
        }
    }
}
