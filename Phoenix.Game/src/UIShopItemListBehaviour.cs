/*
 * Builds the horizontal list of shop entries for one category. Init filters shop data by category,
 * and filters buildings by town hall allowance and placed count. Buildings fall into three groups:
 * available in menu order, maxed out sorted by moreAtLvl, and locked sorted by unlockLvl. Init
 * joins the groups in that order and sizes the list's RectTransform. CreateItems instantiates one
 * prefab per entry a single time, drops entries it could not build and loads icons a frame later.
 * SetSelection deselects every entry except the given one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;

public class UIShopItemListBehaviour : MonoBehaviour
{
    public float m_spaceBetweenItems = 190;

    public GameObject m_shopItemPrefab;
    public string m_category;

    /// <summary>
    /// One shop entry; gameObject stays null until CreateItems runs. unlockLvl and moreAtLvl are
    /// set only for buildings and sort the locked and maxed-out groups.
    /// </summary>
    private struct ShopListItem
    {
        public GameObject gameObject;
        public int menuIndex;
        public int unlockLvl;
        public int moreAtLvl;
        public ShopData shopData;
    }

    public void SetSelection(GameObject go)
    {
        for (int i = 0; i < m_items.Count; i++)
        {
            if ((m_items[i].gameObject != go) && (m_items[i].gameObject != null))
            {
                UIShopItemBehaviour itemBeh = m_items[i].gameObject.GetComponent<UIShopItemBehaviour>();
                if (itemBeh != null)
                {
                    itemBeh.Deselect();
                }
            }
        }
    }

    private List<ShopListItem> m_items = new List<ShopListItem>();

    /// <summary>
    /// Returns how many buildings count as available in this category, which the panel shows as the
    /// category's counter. Entries are appended to m_items without clearing it first.
    /// </summary>
    public int Init(string category)
    {
        int availableShopItem = 0;

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null)
        {
            return 0;
        }

        m_category = category;

        List<ShopListItem> tmpItems = new List<ShopListItem>();
        List<ShopListItem> learnMoreItems = new List<ShopListItem>();

        // This level indexes THAmounts below, so THAmounts must have an entry for it.
        int playerTHLevel = game.GetTownHallLevel(null);
        for (int i = 0; i < PhoenixGame.ShopDataManager.ItemsCount; i++)
        {
            ShopData data = PhoenixGame.ShopDataManager.GetDataByIndex(i);

            if (data.Category != m_category)
            {
                continue;
            }

            ShopListItem item = new ShopListItem();
            item.menuIndex = data.MenuOrder;
            item.shopData = data;

            if (data.Type == ShopItemType.Building)
            {
                BuildingEntityData bd = PhoenixGame.BuildingEntityManager.FindDataByID(data.Item);
                // Entries with missing building data, the guild house building and buildings
                // unsupported on this platform are dropped entirely.
                if (bd == null || bd.ID == PhoenixGame.CurrentGameData.GuildHouseBuilding ||
                    !bd.IsSupportedOnCurrentPlatform())
                {
                    continue;
                }

                int placedBuildingsCount = game.Scene.CountBuildings(bd.ID);
                // How many of this building the current town hall level allows. Example:
                // THAmounts[3] = 2 with 1 placed leaves one to build.
                int availableBuildingsCount = bd.THAmounts[playerTHLevel];

                item.unlockLvl = game.GetMinTHLevelForBuildingEntity(bd, 0);
                item.moreAtLvl = game.GetMinTHLevelForBuildingEntity(bd, availableBuildingsCount);

                // Buildable entries whose shop TownHallLevel is -1 count as available only once
                // the mission in MissionToUnlockRuneLab is finished; until then they join the
                // locked group.
                if (placedBuildingsCount < availableBuildingsCount &&
                    data.TownHallLevel == -1)
                {
                    if (game.Player.SoloManager.WasMissionFinished(PhoenixGame.CurrentGameData.MissionToUnlockRuneLab))
                    {
                        ++availableShopItem;
                        m_items.Add(item);
                    }
                    else
                    {
                        tmpItems.Add(item);
                    }
                    continue;
                }


                // Not allowed at this level at all, so the entry joins the locked group.
                if (availableBuildingsCount == 0)
                {
                    tmpItems.Add(item);
                    continue;
                }

                // Every allowed copy is placed, so the entry joins the maxed-out group.
                if (placedBuildingsCount >= availableBuildingsCount)
                {
                    learnMoreItems.Add(item);
                    continue;
                }
            }

            // Reached by non-building entries and by placeable buildings with a set TownHallLevel;
            // only the buildings add to the count.
            m_items.Add(item);
            if (data.Type == ShopItemType.Building)
            {
                ++availableShopItem;
            }
        }

        // Each comparer orders by a single key, and List.Sort is not stable, so entries with equal
        // keys may come out in any order.
        m_items.Sort((a, b) => { return a.menuIndex != b.menuIndex ? (a.menuIndex < b.menuIndex ? -1 : 1) : 0; });
        tmpItems.Sort((a, b) => { return a.unlockLvl != b.unlockLvl ? (a.unlockLvl < b.unlockLvl ? -1 : 1) : 0; });
        learnMoreItems.Sort((a, b) => { return a.moreAtLvl != b.moreAtLvl ? (a.moreAtLvl < b.moreAtLvl ? -1 : 1) : 0; });

        // Final order: available entries, then maxed-out ones, then locked ones.
        m_items.AddRange(learnMoreItems);
        m_items.AddRange(tmpItems);

        AdjustScrollListWidth();
        return availableShopItem;
    }

    public void CreateItems()
    {
        // Builds only once: if the first entry already has an object, the list was built before.
        // An empty list does nothing.
        if (m_items.Count == 0 || m_items[0].gameObject != null)
        {
            return;
        }

        for (int i = 0; i < m_items.Count; i++)
        {
            ShopListItem item = m_items[i];
            item.gameObject = CreateItem(m_items[i].shopData, transform, m_shopItemPrefab);
            if (item.gameObject == null)
            {
                // The i-- keeps the loop on the entry that slid into this position after the
                // removal.
                m_items.RemoveAt(i--);
                continue;
            }
            // ShopListItem is a struct, so the modified copy has to be written back into the list.
            m_items[i] = item;
        }

        StartCoroutine(LoadIcons());
    }

    /// <summary>
    /// Waits one frame so the new items are set up before icons load. Assumes every item has a
    /// UIShopItemBehaviour; entries CreateItem could not build were removed from the list beforehand.
    /// </summary>
    private IEnumerator LoadIcons()
    {
        yield return null;

        for (int i = 0; i < m_items.Count; i++)
        {
            m_items[i].gameObject.GetComponent<UIShopItemBehaviour>().LoadIcon();
        }
    }

    private void AdjustScrollListWidth()
    {
        float layoutElementWidth = 300;

        LayoutElement layoutElement = m_shopItemPrefab.GetComponent<LayoutElement>();
        HorizontalLayoutGroup layoutGroup = GetComponent<HorizontalLayoutGroup>();
        if (layoutElement != null && layoutGroup != null)
        {
            // Each entry takes its preferred width plus twice the group spacing, or 300 if either
            // component is missing. Example: 250 with spacing 10 gives 270, so 5 entries make the
            // list 1350 wide.
            layoutElementWidth = layoutElement.preferredWidth + layoutGroup.spacing * 2;
        }



        // Uses the entry count from Init, before CreateItems may remove any.
        float listWidth = m_items.Count * layoutElementWidth;

        RectTransform rectTransform = GetComponent<RectTransform>();
        if (rectTransform != null)
        {
            rectTransform.sizeDelta = new Vector2(listWidth, rectTransform.sizeDelta.y);
        }
    }

    /// <summary>
    /// Returns null when the building data is missing, destroying the already instantiated object.
    /// When the level 0 shop data is missing, it returns the object uninitialised.
    /// </summary>
    public static GameObject CreateItem(ShopData data, Transform parent, GameObject shopItemPrefab)
    {
        GameObject go = GameObject.Instantiate(shopItemPrefab);
        if (go != null)
        {
            go.transform.SetParent(parent);
            go.transform.localScale = Vector3.one;
            UIShopItemBehaviour item = go.GetComponent<UIShopItemBehaviour>();
            if (item != null)
            {
                BuildingEntityData bd = PhoenixGame.BuildingEntityManager.FindDataByID(data.Item);
                if (bd == null)
                {
                    PhoenixLog.Log("Error: Building Entity data not found!");
                    GameObject.Destroy(go);
                    return null;
                }
                // The entry is initialised with the shop data of the building's level 0.
                ObjectShopData osd = PhoenixGame.BuildingsDataManager.FindDataByID(bd.GetLevel(0));
                if (osd != null)
                {
                    item.Init(data, osd);

                }
                else
                {
                    PhoenixLog.LogError("Cannot find object shop data for item '" + data.Item.ToString() + "'");
                }
            }
        }

        return go;
    }

    public void SetScrollbar(Scrollbar sb)
    {
        // Works only when this list sits directly under a ScrollRect; otherwise the scrollbar is
        // left unset.
        if (sb == null || transform.parent == null)
        {
            return;
        }

        ScrollRect parentScroll = transform.parent.GetComponent<ScrollRect>();

        if (parentScroll == null)
        {
            return;
        }

        parentScroll.horizontalScrollbar = sb;
    }
}
