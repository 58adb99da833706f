/*
 * Runs the shop panel, with one tab per shop category. On the first Update after each enable, it
 * collects the categories and instantiates list prefab i for category i. Each list's Init fills it
 * and sets the counter and label on button i, and buttons beyond the category count are hidden.
 * Whenever m_selectedList changes, usually through OnChangeCategory, only the selected list is
 * activated. Its items are created the first time it is shown, and after a category change its
 * scroll position is reset to the start.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using DalviVan;
using Phoenix;

public class UIShopItemsPanelBehaviour : MonoBehaviour
{
    public List<GameObject> m_shopItemListPrefabs;
    public List<GameObject> m_listButtons = new List<GameObject>();
    /// <summary>
    /// Index into m_itemLists and m_listButtons. While it equals m_lastUpdatedList, Update leaves
    /// the lists alone, as with -1 right after Initialize.
    /// </summary>
    public int m_selectedList = -1;
    public Scrollbar m_scrollbar;
    public Vector2 m_shopListOffset = new Vector2(0, -100);

    private List<GameObject> m_itemLists = new List<GameObject>();
    private List<string> m_allCategories = new List<string>();
    private List<bool> m_itemsCreated = new List<bool>();
    /// <summary>
    /// Starts true so the first shown category scrolls to the start; OnChangeCategory sets it
    /// again.
    /// </summary>
    private bool m_updateScrollbar = true;
    public Animator m_animator;
    private bool m_initialized;
    private int m_lastUpdatedList = -1;

    public void OnChangeCategory(int cat)
    {
        m_selectedList = cat;
        // Without an animator the selection is still stored, but no scrollbar reset is requested.
        if (m_animator == null)
        {
            return;
        }

        m_animator.SetInteger("SelectedCategory", cat);
        m_animator.SetTrigger("ChangeCategory");
        m_updateScrollbar = true;
    }

    private void OnEnable()
    {
        // Forces Initialize on the next Update, so the lists are rebuilt from current shop data
        // each time the panel is enabled.
        m_initialized = false;
    }

    /// <summary>
    /// Collects categories in first-seen data order, skipping Cat_Internal. Category i uses prefab
    /// i and button i, so both lists need at least as many entries as there are categories. Calling
    /// this again destroys the previous lists and clears the collections before rebuilding.
    /// </summary>
    void Initialize()
    {
        foreach (GameObject oldList in m_itemLists)
        {
            Destroy(oldList);
        }
        m_itemLists.Clear();
        m_allCategories.Clear();
        m_itemsCreated.Clear();
        m_lastUpdatedList = -1;

        for (int i = 0; i < PhoenixGame.ShopDataManager.ItemsCount; i++)
        {
            ShopData data = PhoenixGame.ShopDataManager.GetDataByIndex(i);

            if ((m_allCategories.IndexOf(data.Category) == -1) && data.Category != "Cat_Internal")
            {
                m_allCategories.Add(data.Category);
            }
        }

        int count = m_allCategories.Count;

        for (int i = 0; i < count; i++)
        {
            // m_itemLists and m_itemsCreated grow together, so their indices match category
            // indices only while every prefab instantiates.
            GameObject shopList = CreateItemList(i);
            if (shopList != null)
            {
                m_itemLists.Add(shopList);
                m_itemsCreated.Add(false);
                // Must follow the Add, because InitializeCategory reads m_itemLists[i].
                InitializeCategory(i);
                Transform txtTransform = m_listButtons[i].transform.Find("Text");
                if (txtTransform != null)
                {
                    Text txt = txtTransform.GetComponent<Text>();
                    if (txt != null)
                    {
                        txt.text = LocalizationKit.Loc.@_(m_allCategories[i]); 
                    }
                }
            }
        }

        for(int i = count; i < m_listButtons.Count; ++i )
        {
            m_listButtons[i].SetActive(false);   
        }

        m_initialized = true;
    }

    void Update()
    {
        if (!m_initialized)
        {
            Initialize();
        }

        // The lists are touched only when the selection changes, not every frame.
        if (m_selectedList != m_lastUpdatedList)
        {
            for (int i = 0; i < m_itemLists.Count; i++)
            {
                bool enabled = (i == m_selectedList);
                m_itemLists[i].SetActive(enabled);
                if (enabled)
                {
                    m_listButtons[i].GetComponent<UIShopCategoryBehaviour>().OnCategorySelect(enabled);
                    CreateCategoryItems(i);
                }
            }

            // The reset needs the scrollbar active in the hierarchy. If it is not,
            // m_updateScrollbar stays true and the reset waits for the next selection change.
            if (m_updateScrollbar && m_scrollbar != null && m_scrollbar.gameObject.activeInHierarchy)
            {
                m_scrollbar.value = 0;
                ScrollRect scroll = m_itemLists[m_selectedList].GetComponent<ScrollRect>();
                if (scroll != null)
                {
                    scroll.horizontalNormalizedPosition = 0;
                }
                m_updateScrollbar = false;
            }

            m_lastUpdatedList = m_selectedList;
        }
    }

    void CreateCategoryItems(int catIdx)
    {
        // Items are created once per category per Initialize, because Initialize clears
        // m_itemsCreated.
        if (m_itemsCreated[catIdx])
        {
            return;
        }

        Transform itemListGO = m_itemLists[catIdx].transform.Find("ItemList");
        if (itemListGO != null)
        {
            UIShopItemListBehaviour itemList = itemListGO.GetComponent<UIShopItemListBehaviour>();
            if (itemList != null)
            {
                itemList.CreateItems();
            }
        }

        m_itemsCreated[catIdx] = true;
    }

    void InitializeCategory(int catIdx)
    {
        Transform itemListGO = m_itemLists[catIdx].transform.Find("ItemList");
        if (itemListGO != null)
        {
            UIShopItemListBehaviour itemList = itemListGO.GetComponent<UIShopItemListBehaviour>();
            if (itemList != null)
            {
                int size = itemList.Init(m_allCategories[catIdx]);
                itemList.SetScrollbar(m_scrollbar);
                Transform counter = m_listButtons[catIdx].transform.FindChild("counter");               
                if (counter != null)
                {      
                    Text text = counter.GetComponentInChildren<Text>();
                    // A zero count hides the counter rather than showing 0.
                    if (size> 0)
                    {
                        text.text = size.ToString();
                    }
                    else
                    {
                        counter.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    GameObject CreateItemList(int catIdx)
    {


        GameObject panel = GameObject.Instantiate<GameObject>(m_shopItemListPrefabs[catIdx]);
        if (panel != null)
        {

            // Lists go under the panel's first child if there is one, else under the panel itself;
            // false keeps the prefab's local position and scale.
            panel.transform.SetParent(transform.childCount > 0 ? transform.GetChild(0) : transform, false);             
        }
        
        return panel;
    }
}
