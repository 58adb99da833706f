/*
 * Fills a building-info popup for the one currently selected building. It reads that instance's
 * BuildingData and the BuildingEntityData found by its map building ID, then sets the title and
 * name. SetupStats asks the entity data which stats may be shown, and for each one either writes
 * the value through PositionStat or hides the row through DisableStat. PositionStat places each
 * visible row one m_yspace step below the previous one, counted by the shared ic index, so hidden
 * rows leave no gap. SetupStats also starts loading a 3D icon prefab under m_buildingIconPosition
 * and sets the description text.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using static LocalizationKit.Loc;

public class UIBuildingInfoPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_targetStatValue;
  
    [SerializeField]
    private Text m_splashOrSingleStatValue;
    
    [SerializeField]
    private Text m_healthStatValue;
           
    [SerializeField]
    private Text m_armorStatValue;

    [SerializeField]
    private Text m_dpsStatValue;

    [SerializeField]
    private Text m_rangeStatValue;
            
    [SerializeField]
    private Text m_elixirProdStatValue;

    [SerializeField]
    private Text m_goldProdStatValue;
   
    [SerializeField]
    private Text m_elixirMaxStatValue;
   
    [SerializeField]
    private Text m_goldMaxStatValue;

    [SerializeField]
    private Text m_waveCapacity;

    [SerializeField]
    private Text m_maxManaStatValue;

    [SerializeField]
    private Text m_manaPerSecondStatValue;

    [SerializeField]
    private Text m_storageCapacity;

    [SerializeField]
    private Text m_bunkerWaveTimeValue;

    [SerializeField]
    private Text m_name;
                   
    [SerializeField]
    private bool m_displayZeroValues = false;
    
    [SerializeField]
    private GameObject m_buildingIconPosition;
   
    /// <summary>
    /// Vertical distance between consecutive visible stat rows.
    /// </summary>
    [SerializeField]
    private float m_yspace = 190;
    /// <summary>
    /// Top row's y position; SetupStats overwrites it from the health row's current position, so
    /// this value only applies when that row or its RectTransform is missing.
    /// </summary>
    private float m_posY = 488;

    [SerializeField]
    private Text m_description;
    
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Exactly one selected actor is required; any other count returns false before base
        // initialisation runs.
        if(DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection.Count != 1)
            return false;

        base.Initialize( popUpManager, popUpInitParams, popupName);
        SetTitle(_("UI_Title_BuildingInfo"));
        var actor = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Selection[0];
        if(actor==null)
            return false;
        var bdata = actor.GetObjectData<BuildingData>();
        if(bdata==null)
            return false;

        // Display name, description, icon and which stats to show come from this entity data; the
        // numbers come from bdata.
        var data = PhoenixGame.BuildingEntityManager.FindDataByID(actor.PlayerMapBuilding.ID);

        if (data == null)
        {
            DalviVan.PhoenixLog.Log("Error: Building Entity data not found!");
            return false;
        }

        if (m_name != null)
            m_name.text = _(data.DisplayNameId);

        SetupStats(bdata,data);
        return true;
    }

    /// <summary>
    /// Writes the value rounded up (12.3 shows as 13), moves the row's parent to m_posY - ic *
    /// m_yspace and advances ic. With m_displayZeroValues off, a zero value hides the row and
    /// leaves ic unchanged, so the next row takes its slot.
    /// </summary>
    private void PositionStat(Text value, float stat, ref int ic)
    {
        if (value != null)
        {
            value.text = Mathf.CeilToInt(stat).ToString();
            RectTransform rt = null;
            if (value != null)
                rt = (value.transform.parent).GetComponent<RectTransform>();
            if (rt != null)
            {
                rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, m_posY - ic * m_yspace);
            }

            if (!m_displayZeroValues && stat==0)
            {
                value.transform.parent.gameObject.SetActive(false);
            }
            else {
                ic++;
            }
        }
    }

    /// <summary>
    /// Text variant: a null or empty string hides the row; otherwise the text is placed like the
    /// numeric rows, with ic advancing only when the parent has a RectTransform.
    /// </summary>
    private void PositionStat(Text value, string stat, ref int ic)
    {
        if (value == null)
            return;
        if (string.IsNullOrEmpty(stat))
        {
            value.transform.parent.gameObject.SetActive(false);
            return;
        }
        value.text = stat;
        RectTransform rt = null;
        if (value != null)
            rt = (value.transform.parent).GetComponent<RectTransform>();
        if (rt != null)
        {
            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, m_posY - ic * m_yspace);
            ic++;
        }
    }

    /// <summary>
    /// Hides the row by deactivating the parent of the given value object, the same parent that
    /// PositionStat moves.
    /// </summary>
    private void DisableStat(GameObject stat)
    {
        if (stat == null)
            return;
        stat.transform.parent.gameObject.SetActive(false);
    }

    private void  SetupStats(BuildingData data, BuildingEntityData bed )
    {
        // ic counts the rows placed so far and is shared by reference across every PositionStat
        // call, so the order of the blocks below is the on-screen order.
        int ic = 0;
        if (m_healthStatValue != null)
        {
            // Later rows are measured down from where the health row currently sits in the layout.
            var rt = m_healthStatValue.rectTransform.parent.GetComponent<RectTransform>();
            if (rt != null)
                m_posY = rt.anchoredPosition.y;
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.Health))
        {
            PositionStat(m_healthStatValue, data.Health,ref ic);
        }
        else
        {
            DisableStat(m_healthStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.Armor))
        {
            PositionStat(m_armorStatValue, data.Armor, ref ic);
        }
        else
        {
            DisableStat(m_armorStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.Dps))
        {
            var bdata = PhoenixGame.BulletsDataManager.FindDataByID(data.Bullet);
            if (bdata != null)
            {
                // Damage per second is attack rate times the bullet's damage, e.g. 1.5 attacks per
                // second with 20 damage shows 30. If no bullet data is found, the row is neither
                // filled nor hidden.
                var dps = data.AttacksPerSecond * bdata.Damage;
                PositionStat(m_dpsStatValue, dps, ref ic);
            }
        }
        else
        {
            DisableStat(m_dpsStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.AttackRange))
        {
            PositionStat(m_rangeStatValue, data.AttackRange, ref ic);
        }
        else
        {
            DisableStat(m_rangeStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.TargetAir))
        {
            PositionStat(m_targetStatValue, bed.TargetString, ref ic);
        }
        else
        {
            DisableStat(m_targetStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.SingleOrSplashDamage))
        {
            PositionStat(m_splashOrSingleStatValue, bed.SplashDamage ? _("UI_Damage_Splash") : _("UI_Damage_Single"),  ref ic);
        }
        else
        {
            DisableStat(m_splashOrSingleStatValue.gameObject);
        }

        // Resource rows also need a positive value, so a building that stores or produces nothing
        // hides them even when the stat is allowed.
        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.MaxElixir) && data.MaxElixir > 0)
        {
            PositionStat(m_elixirMaxStatValue, data.MaxElixir, ref ic);
        }
        else
        {
            DisableStat(m_elixirMaxStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.ProductionElixir) && data.ProdutionElixir > 0)
        {
            PositionStat(m_elixirProdStatValue, data.ProdutionElixir, ref ic);
        }
        else
        {
            DisableStat(m_elixirProdStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.MaxElixir) && data.MaxGold > 0)
        {
            PositionStat(m_goldMaxStatValue, data.MaxGold, ref ic);
        }
        else
        {
            DisableStat(m_goldMaxStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.ProductionElixir) && data.ProdutionGold > 0)
        {
            PositionStat(m_goldProdStatValue, data.ProdutionGold, ref ic);
        }
        else
        {
            DisableStat(m_goldProdStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.MaxMana) && data.MaxMana > 0)
        {
            PositionStat(m_maxManaStatValue, data.MaxMana, ref ic);
        }
        else
        {
            DisableStat(m_maxManaStatValue.gameObject);
        }

        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.ManaPerSecond) && data.ManaPerSecond > 0)
        {
            PositionStat(m_manaPerSecondStatValue, data.ManaPerSecond, ref ic);
        }
        else
        {
            DisableStat(m_manaPerSecondStatValue.gameObject);
        }
               
       if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.BunkerWaveTime) && data.Bunker_WaveTimer > 0)
        {
            PositionStat(m_bunkerWaveTimeValue, data.Bunker_WaveTimer, ref ic);
        }
        else
        {
            DisableStat(m_bunkerWaveTimeValue.gameObject);
        }

        // Storage capacity is shown only for the building whose ID matches the current game's
        // RuneLabBuilding; every other case hides both the wave-capacity and storage rows.
        if (bed.CanDisplayInfoStat(BuildingEntityData.StatsToDisplay.StorageCapacity) && bed.ID == PhoenixGame.CurrentGameData.RuneLabBuilding)
        {
            PositionStat(m_storageCapacity, data.StorageCapacity, ref ic);
        }
        else
        {
            DisableStat(m_waveCapacity.gameObject);
            DisableStat(m_storageCapacity?.gameObject);
        }

        // The icon prefab loads only when a non-empty resources path exists. The coroutine is
        // started on this popup, so it stops if the popup is deactivated before loading finishes.
        if (m_buildingIconPosition != null && data.Icon3DPrefabPath!=null && !string.IsNullOrEmpty(data.Icon3DPrefabPath.PathInResources))
        {
            var fb = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
            StartCoroutine(fb.CreatePrefabCoroutine(data.Icon3DPrefabPath,m_buildingIconPosition.transform));
           
        }
        if (m_description != null)
        {
            m_description.text =_(data.DescriptionId);
        }
    }
}
