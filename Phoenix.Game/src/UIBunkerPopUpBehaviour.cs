/*
 * Pop-up listing the defense waves of a bunker or castle. Initialize resolves the building's
 * unique ID from the first parameter, or else from a single selected building. It sets the title
 * by whether the archetype includes TownHall, then fills the panel. OnEnable subscribes once to
 * BunkerUnitSwitched and refills, refilling again only for events about this building. Filling
 * rebinds clear-all, reuses or creates one wave panel per wave, marks waves added by higher levels
 * as locked, and widens the container.
 */
using UnityEngine;
using Phoenix;
using UnityEngine.UI;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;

public class UIBunkerPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private GameObject m_wavePrefab;
    [SerializeField]
    private Transform m_wavesPanel;
    [SerializeField]
    private Button m_clearAllButton;

    /// <summary>
    /// -1 means no building has been resolved. Initialize fails while it stays negative.
    /// </summary>
    private int m_uniqueID = -1;

    private BuildingData m_buildingData;
    private PlayerMapBuilding m_pmb;

    private bool m_initialized;

    private void OnEnable()
    {
        PhoenixGame Game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // The flag keeps repeated enables from adding the handler more than once. It is removed
        // only in OnDestroy.
        if (!m_initialized)
        {
            Game.BunkerUnitSwitched += OnBunkerUnitSwitched;
        }

        m_initialized = true;

        FillValues();
    }

    private void OnDestroy()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BunkerUnitSwitched -= OnBunkerUnitSwitched;
    }
    private void OnBunkerUnitSwitched(int uniqueId, int unitEntityId, int waveId)
    {
        // m_pmb is set by FillValues, and switches on other buildings are ignored.
        if (m_pmb.UniqueID != uniqueId)
            return;
        
        FillValues();
    }

    private void FillValues()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        PhoenixActor actor = game.Scene.FindActorByUniqueBuildingID(m_uniqueID);
        if (actor == null)
            return;

        m_pmb = actor.PlayerMapBuilding;
        m_buildingData = actor.GetObjectData<BuildingData>();
        if (m_buildingData == null)
            return;
        
        if (m_clearAllButton != null)
        {
            m_clearAllButton.gameObject.SetActive(true);
            // Clearing listeners first keeps refills from stacking several clear commands on one
            // click.
            m_clearAllButton.onClick.RemoveAllListeners();
            m_clearAllButton.onClick.AddListener(() =>
            {
                // The lambda reads m_pmb at click time, so it targets the building from the latest
                // fill.
                game.CommandsManager.QueueCommandLine("g_clearBunker " + m_pmb.UniqueID);
            });
        }

        InitWaves();
        UpdatePanelSize();
    }
    private void InitWaves()
    {
        if (m_wavesPanel == null || m_wavePrefab == null)
            return;


        int waveIndex = 0;

        // Waves available at the current level reuse existing child panels by index and
        // instantiate only the missing ones.
        for (; waveIndex < m_buildingData.Bunker_WaveCount; ++waveIndex)
        {
            GameObject newWave = null;
            if (m_wavesPanel.childCount > waveIndex)
            {
                newWave = m_wavesPanel.GetChild(waveIndex).gameObject;
            }
            else
            {
                newWave = Instantiate(m_wavePrefab);
                newWave.transform.SetParent(m_wavesPanel, false);
            }

            // A wave beyond the length of BunkerWaveUnits gets -1, meaning no unit is assigned.
            newWave.GetComponent<UIBunkerWavePanelBehaviour>().Initialize(waveIndex, m_pmb.BunkerWaveUnits.Count > waveIndex ? m_pmb.BunkerWaveUnits[waveIndex] : -1, m_buildingData, m_pmb.UniqueID);
        }

        BuildingEntityData buildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(m_pmb.ID);
        // The last entry in Levels is the highest level, whose data gives the largest wave count.
        BuildingData baseBuildingData = PhoenixGame.BuildingsDataManager.FindDataByID(buildingEntityData.Levels[buildingEntityData.LevelCount - 1]);
        
        // Continues from the current count. Example: 2 waves now and 4 at the top level makes
        // indices 2 and 3 locked.
        for (; waveIndex < baseBuildingData.Bunker_WaveCount; ++waveIndex)
        {
            GameObject newWave = null;
            if (m_wavesPanel.childCount > waveIndex)
            {
                newWave = m_wavesPanel.GetChild(waveIndex).gameObject;
            }
            else
            {
                newWave = Instantiate(m_wavePrefab);
                newWave.transform.SetParent(m_wavesPanel, false);
            }

            UIBunkerWavePanelBehaviour bunkerWaveBehaviour = newWave.GetComponent<UIBunkerWavePanelBehaviour>();

            // Finds the first level above the current one whose wave count exceeds waveIndex, and
            // passes that level as the unlock level.
            for(int iLevel = m_pmb.BuildingLevel + 1; iLevel < buildingEntityData.LevelCount ; ++iLevel)
            {
                if(PhoenixGame.BuildingsDataManager.FindDataByID(buildingEntityData.Levels[iLevel]).Bunker_WaveCount > waveIndex)
                {
                    bunkerWaveBehaviour.InitializeLocked(waveIndex, iLevel);
                    break;
                }
            }
        }
    }

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game.Player == null)
            return false;

        // If the parameter is not a number, the ID falls back to the selection only when exactly
        // one actor is selected.
        if (!int.TryParse(popUpInitParams[0], out m_uniqueID))
        {
            if (game.Selection.Count == 1)
            {
                m_uniqueID = game.Selection[0].PlayerMapBuilding.UniqueID;
            }
        }

        if (m_uniqueID < 0)
            return false;

        PhoenixActor actor = game.Scene.FindActorByUniqueBuildingID(m_uniqueID);
        if (actor == null)
            return false;

        m_buildingData = actor.GetObjectData<BuildingData>();
        if (m_buildingData == null)
        {
            return false;
        }

        int BunkerUnitID = actor.PlayerMapBuilding.UnitEntityID;

        // Archetype is a bitmask, and IdToMask gives the TownHall bit to test against it.
        long ArchetypeMask = ArchetypeData.IdToMask(PhoenixGame.ArchetypeDataManager.FindDataByName("TownHall").ID);
        if ((m_buildingData.Archetype & ArchetypeMask) != 0)
        {
            SetTitle(LocalizationKit.Loc._("Title_Castle"));
        }
        else
        {
            SetTitle(LocalizationKit.Loc._("Title_Bunker"));
        }

        // This repeats the actor lookup, now with m_uniqueID set, and builds the wave panels.
        FillValues();

        return true;
    }

    private void UpdatePanelSize()
    {
        if (m_wavesPanel == null || m_wavePrefab == null)
            return;
        
        RectTransform rect = m_wavesPanel.GetComponent<RectTransform>();

        LayoutElement layout = m_wavePrefab.GetComponent<LayoutElement>();

        if (layout == null || rect == null)
            return;

        // Width is child count times the prefab's minimum width. Example: 4 panels at 200 give
        // 800.
        rect.sizeDelta = new Vector2(m_wavesPanel.childCount * layout.minWidth, rect.sizeDelta.y);
    }
}         
