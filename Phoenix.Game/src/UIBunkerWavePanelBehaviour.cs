/*
 * One wave entry in the bunker pop-up, shown either active or locked. Initialize stores the wave,
 * unit and building data and binds the assign button to the troop-switch pop-up. For an empty wave
 * (-1) it clears the icon and hides unit details. Otherwise it loads the unit's data, a 3D icon
 * and a remove button. It then sets the arrow and wave times. InitializeLocked shows the lock
 * panel with the unlock level and greys the arrow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Phoenix;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using System.Collections;
#pragma warning disable CS0618 // Type or member is obsolete
public class UIBunkerWavePanelBehaviour : MonoBehaviour
{
    [SerializeField]
    private Transform   m_unitIconPlace;
    [SerializeField]
    private Button      m_unitInfo;
    [SerializeField]
    private Text        m_unitLevel;
    [SerializeField]
    private Text        m_unitName;
    [SerializeField]
    private GameObject  m_battleStart;
    [SerializeField]
    private GameObject  m_arrow;
    [SerializeField]
    private Text        m_waveTime;
    [SerializeField]
    private Text        m_timeInBattle;
    [SerializeField]
    private Text        m_waveNum;
    [SerializeField]
    private Button      m_assignUnit;
    [SerializeField]
    private GameObject  m_lockedPanel;
    [SerializeField]
    private Text        m_lockedText;
    [SerializeField]
    private Material    m_grayScaleMaterial;
    [SerializeField]
    private Button      m_removeUnit;

    private int m_unitEntityId = -1;
    private int m_waveIndex = -1;

    private BuildingData m_buildingData;

    public void Initialize(int waveIdx, int unitEntityID, BuildingData buildingData, int uniqueID)
    {
        m_unitEntityId = unitEntityID;
        m_waveIndex = waveIdx;
        m_buildingData = buildingData;

        if (m_waveNum != null)
        {
            // Waves are shown one-based, so index 0 reads as wave 1.
            m_waveNum.text = string.Format(LocalizationKit.Loc._("Bunker_Label_Wave"), m_waveIndex + 1);
        }

        if (m_assignUnit != null)
        {
            PhoenixGame Game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            m_assignUnit.onClick.RemoveAllListeners();
            m_assignUnit.onClick.AddListener(() =>
            {
                // The lambda reads the m_waveIndex field at click time, so re-initializing this
                // panel changes the index it sends.
                Game.CommandsManager.QueueCommandLine("g_pushPopUp switchTroop " + uniqueID + " " + m_waveIndex);
            });

            // Gives the tutorial a per-wave handle, such as "ChooseUnit_0" for the first wave.
            TutorialObject tutorialObject = m_assignUnit.gameObject.GetComponent<TutorialObject>();
            if (tutorialObject == null)
                tutorialObject = m_assignUnit.gameObject.AddComponent<TutorialObject>();

            if (tutorialObject != null)
                tutorialObject.TutorialID = "ChooseUnit_" + waveIdx;
            
        }

        if (unitEntityID == -1)
        {
            // Removes any icon left from an earlier unit when a reused panel now shows an empty
            // wave.
            List <GameObject> childList = new List<GameObject>();

            for (int iChild = 0; iChild < m_unitIconPlace.childCount; ++iChild)
                childList.Add(m_unitIconPlace.GetChild(iChild).gameObject);
            
            for (int iObject = 0; iObject < childList.Count; ++iObject)
                Destroy(childList[iObject]);

            if(m_removeUnit != null)
            {
                m_removeUnit.gameObject.SetActive(false);
            }
            SetupNoUnit();
        }
        else
        {
            if (m_removeUnit != null)
            {
                m_removeUnit.gameObject.SetActive(true);
                m_removeUnit.onClick.RemoveAllListeners();
                m_removeUnit.onClick.AddListener(() =>
                {
                    // Setting the unit to -1 empties this wave. The captured waveIdx parameter is
                    // used here.
                    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_setBunkerUnit " + uniqueID + " " + waveIdx + " -1");
                });
            }
            SetupUnit();
        }

        // Active waves get the normal arrow material and a visible wave time.
        SetupArrow(true);
        SetupWaveTime();

        if(m_lockedPanel != null)
        {
            // Panels are reused across fills, so a panel that was locked before must drop its lock
            // overlay.
            m_lockedPanel.SetActive(false);
        }

    }

    public void InitializeLocked(int waveIdx, int unlockAtLevel)
    {
        m_waveIndex = waveIdx;
        if (m_lockedPanel != null)
        {
            m_lockedPanel.SetActive(true);
        }

        if (m_waveNum != null)
        {
            m_waveNum.text = string.Format(LocalizationKit.Loc._("Bunker_Label_Wave"), m_waveIndex + 1);
        }

        if (m_lockedText != null)
        {
            // The level is shown one-based; an unlockAtLevel of 2 reads as level 3.
            m_lockedText.text = LocalizationKit.Loc._("Bunker_Label_UnlockWithBunkerLevel", unlockAtLevel + 1);
        }

        if(m_battleStart != null)
        {
            m_battleStart.SetActive(false);
        }

        SetupArrow(false);
    }

    private void SetupArrow(bool state)
    {
        if (m_arrow == null)
            return;

        Image sprite = m_arrow.GetComponent<Image>();
        if(sprite != null)
        {
            // A null material falls back to the Image default, while a locked wave uses the
            // grayscale material.
            sprite.material = state == true ? null : m_grayScaleMaterial;
        }

        if(m_waveTime != null)
        {
            m_waveTime.gameObject.SetActive(state);
        }
    }

    private void SetupNoUnit()
    {
        if (m_unitInfo != null)
            m_unitInfo.gameObject.SetActive(false);
        if(m_unitLevel != null)
        {
            // The level text is hidden through its parent object.
            m_unitLevel.transform.parent.gameObject.SetActive(false);
        }
        if (m_unitName != null)
            m_unitName.gameObject.SetActive(false);
    }

    private void SetupUnit()
    {
        PhoenixGame Game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        UnitEntityData unitEntityData = null;
        UnitData       unitData = null;
        UnlockEntity   unlockData = null;

        // If the lookup fails, the method returns and the previous icon and details stay as they
        // were.
        if (!Game.Player.GetUnitDatasFromUnitEntityID(m_unitEntityId, out unlockData, out unitEntityData, out unitData))
            return;

        if(m_unitIconPlace != null)
        {
            StartCoroutine(Create3DIcon(unitData.MainIconPath));
        }

        if(m_unitInfo != null)
        {
            m_unitInfo.gameObject.SetActive(true);
            m_unitInfo.onClick.RemoveAllListeners();
            m_unitInfo.onClick.AddListener(() =>
            {
                Game.CommandsManager.QueueCommandLine("g_pushPopUp unitDescription 0 0 "+m_unitEntityId);
            });
        }

        if(m_unitLevel != null)
        {
            m_unitLevel.transform.parent.gameObject.SetActive(true);
            // The unit level is shown one-based.
            m_unitLevel.text = (unlockData.Level + 1).ToString();
        }

        if(m_unitName != null)
        {
            m_unitName.gameObject.SetActive(true);
            m_unitName.text = LocalizationKit.Loc._(unitEntityData.DisplayNameId);
        }
    }

    private void SetupWaveTime()
    {
        // The first wave shows the battle-start marker instead of an arrow.
        if (m_battleStart != null)
            m_battleStart.SetActive(m_waveIndex == 0);

        if (m_arrow != null)
            m_arrow.SetActive(m_waveIndex != 0);

        if (m_waveTime != null)
        {
            m_waveTime.text = UIBehaviour.GetTimeString(m_buildingData.Bunker_WaveTimer);
        }

        if (m_timeInBattle != null)
        {
            // This is cumulative time. With a wave timer of 30, the third wave (index 2) shows the
            // string for 90.
            m_timeInBattle.text = UIBehaviour.GetTimeString(((m_waveIndex + 1) * m_buildingData.Bunker_WaveTimer));
        }
    }

    private IEnumerator Create3DIcon(AssetPath assetPath)
    {
        // Clears the old icon before the new prefab is created under the same parent.
        for (int iChild = 0; iChild < m_unitIconPlace.childCount; ++iChild)
            Destroy(m_unitIconPlace.GetChild(iChild).gameObject);

        PhoenixGameFramworkBehavior phoenixGameFramworkBehavior = GameFrameworkBehavior<Phoenix.PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        // Waits for the framework coroutine that creates the icon prefab under m_unitIconPlace.
        yield return StartCoroutine(phoenixGameFramworkBehavior.CreatePrefabCoroutine(assetPath, m_unitIconPlace, null));
    }
}     
