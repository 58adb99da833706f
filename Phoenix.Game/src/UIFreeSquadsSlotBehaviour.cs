/*
 * Fills one free-squad slot. Initialize hides the slot for a null entry; otherwise it looks up the
 * unit and entity data, sets the name and "x" count, and remembers the icon path. When the slot is
 * enabled, it loads the icon prefab under the icon image, copies the prefab's sprite onto the
 * image and destroys the prefab, so only the sprite remains.
 */
using Phoenix;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LocalizationKit;
using UnityEngine.UI;

public class UIFreeSquadsSlotBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text m_unitName;

    [SerializeField]
    private Text m_countLabel;

    [SerializeField]
    private Image m_unitIcon;

    [SerializeField]
    private GameObject m_mainObject;

    private AssetPath m_iconPath;

    public void Initialize(FreeSquadsCalculator.SquadToAmount squadToAmount)
    {
        if (squadToAmount == null)
        {
            m_mainObject.SetActive(false);
            return;
        }
        UnitData ud = PhoenixGame.UnitsDataManager.FindDataByID(squadToAmount.UnitDataId);
        UnitEntityData ue = PhoenixGame.UnitEntityManager.FindDataByID(squadToAmount.EntityDataId);
        int squadCount = squadToAmount.Amount;

        if (m_unitName != null)
        {
            m_unitName.text = Loc._(ue.DisplayNameId);
        }

        if (m_countLabel != null)
        {
            // For example, an amount of 3 shows "x3".
            m_countLabel.text = string.Format("x{0}", squadCount);
        }

        // Only the path is stored here; the icon itself is loaded in OnEnable.
        m_iconPath = ud.MainIconPath;
    }
    
    void OnEnable()
    {
        // Loading starts only when a path is known and no prefab child is already under the image.
        if (m_iconPath != null && m_unitIcon.transform.childCount == 0)
        {
            StartCoroutine(SetupIconCoroutine(m_iconPath));
        }
    }


    IEnumerator SetupIconCoroutine(AssetPath iconPath)
    {
        PhoenixGameFramworkBehavior prefabLoadSource = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        // Waits for the prefab load to finish before looking for the created child.
        yield return StartCoroutine(prefabLoadSource.CreatePrefabCoroutine(iconPath, m_unitIcon.transform));
        if (m_unitIcon.transform.childCount > 0)
        {
            Transform child = m_unitIcon.transform.GetChild(0);

            Image im = child.GetComponent<Image>();
            m_unitIcon.sprite = im.sprite;

            // The loaded prefab is only a carrier for its sprite, so it is removed once the sprite
            // is copied.
            Destroy(child.gameObject);
        }
    }
}
