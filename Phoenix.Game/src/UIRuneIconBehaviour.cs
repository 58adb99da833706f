/*
 * Drives a UI rune icon: it fills text, rarity and tier indicators, light colors and an optional
 * unit image from rune data, and toggles selection, mask and notification visuals. The data comes
 * from one of three sources: the player's inventory by ID, a RuneEntityData shown with default
 * tier values, or a raw name and level. The unit image is loaded by a coroutine through the game
 * framework and parented under the unit icon, whose grandparent object is shown or hidden. Start
 * records the selection images' colors so SetSelection can restore them later. Two static helpers
 * place a new or cached icon under a parent transform and center it.
 */
using System.Collections;
using System.Collections.Generic;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using LocalizationKit;

public class UIRuneIconBehaviour : MonoBehaviour
{
    [SerializeField] private Text m_levelStarText;
    [SerializeField] private Text m_nameText;
    /// <summary>
    /// When set, the name key gets an "f" prefix before it is localized.
    /// </summary>
    [SerializeField] private bool m_useRuneOfPrfix = false;
    [SerializeField] private GameObject m_unitIcon;
    [SerializeField] private GameObject m_checkIcon;
    /// <summary>
    /// Indexed by rarity as an int, so only the entry matching the rune's rarity is active.
    /// </summary>
    [SerializeField] private GameObject[] m_runeRarities;
    [SerializeField] private Image m_tierFillImage;
    [SerializeField] private GameObject[] m_tierNumbers;
    [SerializeField] private Image[] m_affectedBySelection;
    [SerializeField] private GameObject m_newNotification;
    [SerializeField] private float m_unitIconScale = 1.0f;
    [SerializeField] private Image[] m_maskImages;
    [SerializeField] private GameObject[] m_backgroundImages;
    [SerializeField] private Image[] m_lightImages;

    /// <summary>
    /// Light colors indexed by rarity; a rarity past the end of the array falls back to blue.
    /// </summary>
    [SerializeField] private Color[] m_rarityColors;

    /// <summary>
    /// Colors captured in Start from m_affectedBySelection and read back by SetSelection to undo
    /// the selection tint.
    /// </summary>
    private List<Color> m_originalColors = new List<Color>();

    private void Start()
    {
        if (m_affectedBySelection == null || m_originalColors == null)
        {
            return;
        }
        
        // Captures the colors before any selection tint is applied, so SetSelection(false) can
        // restore them; null images are skipped.
        for (int i = 0; i < m_affectedBySelection.Length; i++)
        {
            var image = m_affectedBySelection[i];

            if (image != null)
            {
                m_originalColors.Add(image.color);
            }
        }
        
    }

    /// <summary>
    /// Refreshes every visual from the rune stored under the given inventory ID; if the player
    /// lookup fails, nothing is changed.
    /// </summary>
    public void UpdateGraphics(int runeInventoryId, bool showUnitIcon = true, bool showName = true)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        Rune rune;
        RuneData runeData;
        RuneEntityData runeEntity;

        if (!game.Player.GetRuneDatasFromInventoryID(runeInventoryId, out rune, out runeEntity, out runeData, true))
        {
            return;
        }

        var level = runeEntity.UnitLevel;

        //Update level star.
        if (m_levelStarText != null)
        {
            m_levelStarText.text = level.ToString();
        }

        var rarity = (int) runeEntity.Rarity;

        int i = 0;
        //Set Rarity star
        for (i = 0; i < m_runeRarities.Length; i++)
        {
            // Example: rarity 2 with four entries activates only index 2, while a rarity at or
            // past the array length leaves all entries off.
            m_runeRarities[i].SetActive(rarity == i);
        }

        //Set Light Color
        for (i = 0; i < m_lightImages.Length; i++)
        {
            m_lightImages[i].color = m_rarityColors.Length > rarity ? m_rarityColors[rarity] : Color.blue;
        }

        //Set Name
        if (m_nameText!= null)
        {
            if (showName == true)
            {
                m_nameText.text = Loc._((m_useRuneOfPrfix ? "f" : "") + runeEntity.DisplayNameID);
            }
            else
            {
                m_nameText.gameObject.SetActive(false);
            }
        }

        //Set Unit Icon
        if (m_unitIcon != null & showUnitIcon == true)
        {
            CreateIcon(runeEntity);
        }

        RuneData currentRuneData = null;
        RuneData nextRuneData = null;

        // Finds the tier data bracketing the rune's XP; the fill bar below uses both MinXp values.
        runeEntity.GetRunesForXp(out currentRuneData, out nextRuneData, rune.Xp, PhoenixGame.RuneManager);

        //Update Tier star.
        for (i = 0; i < m_tierNumbers.Length; i++)
        {
            // Only the tier object whose index equals the tier computed from the rune's XP is
            // active.
            m_tierNumbers[i].SetActive(i == runeEntity.GetTierForXp(rune.Xp, PhoenixGame.RuneManager));
        }

        //Set fill amount.
        if (m_tierFillImage != null)
        {
            if (nextRuneData != null)
            {
                // Progress within the current tier: with a current MinXp of 100, a next MinXp of
                // 300 and Xp 150, the fill is 50 / 200 = 0.25.
                m_tierFillImage.fillAmount = (float) (rune.Xp - currentRuneData.MinXp) / 
                                             (float) (nextRuneData.MinXp - currentRuneData.MinXp);
            }
            else
            {
                // No next tier means the rune is in its last tier, shown as a full bar.
                m_tierFillImage.fillAmount = 1.0f;
            }
        }

        //Scale the unit icon down.
        if (m_unitIcon != null)
        {
            m_unitIcon.transform.localScale = new Vector3(m_unitIconScale, m_unitIconScale, m_unitIconScale);
        }

        // Each refresh hides the new-item badge; callers can show it afterwards with
        // UpdateNewNotification(true).
        UpdateNewNotification(false);
    }

    public void UpdateNewNotification(bool show)
    {
        if (m_newNotification != null)
        {
            m_newNotification.SetActive(show);
        }
    }

    /// <summary>
    /// Runs the framework's prefab creation coroutine for the asset with the given parent and
    /// finishes when that coroutine does.
    /// </summary>
    IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform parent)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        yield return StartCoroutine(game.CreatePrefabCoroutine(assetPath, parent));
    }


    /// <summary>
    /// Toggles the unit icon's grandparent, so the mask layers above the image are shown or hidden
    /// with it.
    /// </summary>
    private void SetUnitIconActive(bool val)
    {
        m_unitIcon.transform.parent.parent.gameObject.SetActive(val);
    }

    /// <summary>
    /// Fills only the level and name from raw values; rank is not used, and rarity, tier, lights
    /// and backgrounds keep their current state. The unit icon is only hidden here, never shown.
    /// </summary>
    public void UpdateGraphics(string name, int level, int rank, bool showUnitIcon = true, bool showName = true)
    {
        //Update level star.
        if (m_levelStarText != null)
        {
            m_levelStarText.text = level.ToString();
        }

        //Set Name
        if (m_nameText != null)
        {
            if (showName == true)
            {
                m_nameText.text = name;
            }
            else
            {
                m_nameText.gameObject.SetActive(false);
            }
        }

        //Set Unit Icon
        if (m_unitIcon != null & showUnitIcon == false)
        {
            m_unitIcon.SetActive(false);
        }
    }

    /// <summary>
    /// Shows a rune type at tier 0 with an empty fill bar, plus rarity, name, an optional unit
    /// image and background visibility. Light colors are not set here, and null input leaves the
    /// icon untouched.
    /// </summary>
    public void UpdateDefaultGraphics(RuneEntityData runeEntity, bool showUnitIcon = true, bool showName = true, bool showBackground = false)
    {
        if (runeEntity == null)
        {
            return;
        }

        var level = runeEntity.UnitLevel;

        //Update level star.
        if (m_levelStarText != null)
        {
            m_levelStarText.text = level.ToString();
        }

        var rarity = (int)runeEntity.Rarity;

        int i = 0;
        //Set Rarity star
        for (i = 0; i < m_runeRarities.Length; i++)
        {
            m_runeRarities[i].SetActive(rarity == i);
        }

        //Set Name
        if (m_nameText != null)
        {
            if (showName == true)
            {
                m_nameText.text = Loc._((m_useRuneOfPrfix ? "f" : "") + runeEntity.DisplayNameID);
            }
            else
            {
                m_nameText.gameObject.SetActive(false);
            }
        }

        //Set Unit Icon
        if (m_unitIcon != null & showUnitIcon == true)
        {
            CreateIcon(runeEntity);
        }

        //Update Tier star.
        for (i = 0; i < m_tierNumbers.Length; i++)
        {
            m_tierNumbers[i].SetActive(i == 0);
        }

        //Set fill amount.
        if (m_tierFillImage != null)
        {
            m_tierFillImage.fillAmount = 0;       
        }

        //Scale the unit icon down.
        if (m_unitIcon != null)
        {
            m_unitIcon.transform.localScale = new Vector3(m_unitIconScale, m_unitIconScale, m_unitIconScale);
        }

        //Show or hide backgrounds
        for (i = 0; i < m_backgroundImages.Length; i++)
        {
            m_backgroundImages[i].SetActive(showBackground);
        }

        UpdateNewNotification(false);
    }


    //Unit icon is runeicon/icon/icon/unit_mask/Icon_mask/unit_image
    //We cant set the parent directly to unitIcon cuz It masks.
    private void CreateIcon(RuneEntityData runeEntity)
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        
        // Runes not limited to spells show the unit named by their UnitEntity; if that unit can't
        // be resolved, the icon container is hidden.
        if (runeEntity.ApplyableTo != RuneEntityData.Applyability.Spells)
        {
            UnlockEntity unlockEntity;
            UnitEntityData unitEntityData;
            UnitData unitData;

            if (game.Player.GetUnitDatasFromUnitEntityID(runeEntity.UnitEntity, out unlockEntity, out unitEntityData, out unitData))
            {
                // Without an icon path, the container is still shown and keeps whatever image it
                // already holds.
                if (unitData != null && unitData.MainIconPath != null)
                {
                    // Loads asynchronously, so the unit image appears after this method returns,
                    // parented under the unit icon. Images from earlier refreshes are removed first.
                    foreach (Transform child in m_unitIcon.transform)
                    {
                        Destroy(child.gameObject);
                    }
                    StartCoroutine(SetupIconCoroutine(unitData.MainIconPath, m_unitIcon.transform));
                }

                SetUnitIconActive(true);
            }
            else
            {
                SetUnitIconActive(false);
            }
        }
        else if (runeEntity.ApplyableTo != RuneEntityData.Applyability.Units)
        {
            SetUnitIconActive(false);
        }
    }

    /// <summary>
    /// Tints the selection images green when selected and restores the colors captured in Start
    /// otherwise; the check icon follows the same flag.
    /// </summary>
    public void SetSelection(bool val)
    {
        for (int i = 0; i < m_affectedBySelection.Length; i++)
        {
            var image = m_affectedBySelection[i];
            
            if (image != null)
            {
                if (val == false)
                {
                    image.color = m_originalColors[i];
                }
                else
                {
                    image.color = Color.green;
                }
            }
        }
        if (m_checkIcon != null)
        {
            m_checkIcon.SetActive(val);
        }
    }

    public void SetMaskImages(bool val)
    {
        for (int i = 0; i < m_maskImages.Length; i++)
        {
            // SetActive is called only when the current hierarchy state differs from the requested
            // one.
            if (m_maskImages[i] != null && m_maskImages[i].gameObject != null && m_maskImages[i].gameObject.activeInHierarchy != val)
            {
                m_maskImages[i].gameObject.SetActive(val);
            }
        }
    }

    /// <summary>
    /// Instantiates a fresh prefab copy, fills it from the inventory ID and lets a
    /// UIRuneBuilderBehaviour rebuild from runeEntity. It then parents and centers the copy, and
    /// returns null when no place is given.
    /// </summary>
    public static GameObject CreateRuneIconAtPlace(Transform runeIconPlace, int m_runeInventoryId, GameObject runePrefab, RuneEntityData runeEntity, bool showUnitIcon = true)
    {
        if (runeIconPlace == null)
        {
            return null;
        }

        GameObject newInstance = Instantiate(runePrefab) as GameObject;

        var runeIcon = newInstance.GetComponent<UIRuneIconBehaviour>();
        if (runeIcon != null)
        {
            runeIcon.UpdateGraphics(m_runeInventoryId, showUnitIcon, true);
        }

        var runeBuilder = newInstance.GetComponent<UIRuneBuilderBehaviour>();
        if (runeBuilder != null)
        {
            runeBuilder.Rebuild(runeEntity);
        }

        if (newInstance != null)
        {
            // Passing false keeps the local layout values rather than the world position, so the
            // pivot and anchored position below center the icon in the place.
            newInstance.transform.SetParent(runeIconPlace, false);

            newInstance.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            newInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }

        return newInstance;
    }

    /// <summary>
    /// Takes an instance from the framework's rune cache, keyed by prefab and entity ID, instead of
    /// instantiating one, then parents and centers it; the graphics are not refreshed here.
    /// </summary>
    public static GameObject CreateRuneIconAtPlace(Transform runeIconPlace, GameObject runePrefab, RuneEntityData runeEntity, bool showUnitIcon = true, bool useDefault = false)
    {
        if (runeIconPlace == null)
        {
            return null;
        }

        var game = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        GameObject newInstance = game.RuneCacheGetFromPrefabAndID(runePrefab, runeEntity.ID, -1);

        if (newInstance != null)
        {
            newInstance.transform.SetParent(runeIconPlace, false);

            newInstance.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
            newInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        }

        return newInstance;
    }
}
