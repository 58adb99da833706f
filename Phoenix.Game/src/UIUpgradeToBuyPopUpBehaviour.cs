/*
 * Shows a small prompt for one resource type and, on OK, moves the player to the lowest-level
 * storage building for that resource. Initialize reads the resource number from the first init
 * parameter and uses it to pick which icon is shown. OnOkBtn reuses that number to find the
 * storage building.
 */
using DalviVan;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using UnityEngine;

public class UIUpgradeToBuyPopUpBehaviour : UIPopUpWindowBehaviour
{
    [UnityEngine.SerializeField]
    private GameObject[] m_buildingIcons;

    private int m_resource;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // The parameters are checked before base.Initialize, so invalid input rejects the pop-up
        // before the base window is set up.
        if (popUpInitParams.GetLength(0) < 1)
        {
            PhoenixLog.LogError("Not enough params!");
            return false;
        }
        // 1 selects gold and 2 selects elixir in OnOkBtn. -1 and non-numeric values are rejected.
        if (!int.TryParse(popUpInitParams[0], out m_resource) || m_resource == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }
        for (int i = 0; i < m_buildingIcons.Length; i++)
        {
            // Icons are indexed from 0 while resources start at 1, so resource 1 shows
            // m_buildingIcons[0]. Any other value hides every icon.
            m_buildingIcons[i].SetActive(i + 1 == m_resource);
        }
        base.Initialize(popUpManager, popUpInitParams, popupName);
        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);
        return true;
    }

    public void OnOkBtn()
    {
        PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        long mask = ArchetypeData.IdToMask(PhoenixGame.ArchetypeDataManager.FindDataByName("Container").ID);
        List<PhoenixActor> list = new List<PhoenixActor>();
        instance.Scene.GetBuildingsWithArchetype(mask, list, true);
        PhoenixActor phoenixActor = null;
        // The strict "<" keeps the first building found when levels tie. Starting at 1000 means a
        // building at level 1000 or higher is never picked.
        int lowestLevel = 1000;
        for (int i = 0; i < list.Count; i++)
        {
            BuildingData objectData = list[i].GetObjectData<BuildingData>();
            // A candidate must not be under construction, must store the requested resource, and
            // must have StorageResource() of at least 0.
            if (objectData != null && objectData.DefaultAction != PlayerMapBuilding.BuildingAction.BUILDING && ((objectData.MaxGold > 0 && m_resource == 1) || (objectData.MaxElixir > 0 && m_resource == 2)) && list[i].PlayerMapBuilding.BuildingLevel < lowestLevel && objectData.StorageResource() >= 0)
            {
                phoenixActor = list[i];
                lowestLevel = phoenixActor.PlayerMapBuilding.BuildingLevel;
            }
        }
        if (phoenixActor != null)
        {
            InGameCameraBehaviour component = Camera.main.GetComponent<InGameCameraBehaviour>();
            if ((Object)component != (Object)null)
            {
                component.CenterCameraOnPoint(phoenixActor.LogicPosition, 1f, null);
            }
            instance.CommandsManager.QueueCommandLine("g_selectBuilding " + phoenixActor.PlayerMapBuilding.UniqueID, null);
        }
        // These steps run even when no building matched, so OK always closes every pop-up and
        // leaves move mode.
        instance.CommandsManager.QueueCommandLine("g_popAllPopUps", null);
        UIEditModeBehaviour.Instance.CancelAndCloseMoveMode();
    }
}
