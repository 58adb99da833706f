using System;
using System.Collections;
using DalviVan;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI pop up window with the information for the Army Camp building
/// </summary>
public class UIArmyCampPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// this is the parent gameobject for the timer UI
    /// we need to reference it so it can be hidden or shown
    /// as the ual camp is upgraded
    /// </summary>
    [SerializeField]
    private GameObject m_upgradeTimerPanel;

    /// <summary>
    /// because one of the buttons in the grid can be a locked unit,
    /// each of those buttons has to be flagged with the grayout material
    /// for the unit to look properly locked
    /// </summary>
    [SerializeField]
    private Material m_grayedoutMaterial;

    /// <summary>
    /// this is the material that runs on top of the saturated (unlocked) units
    /// </summary>
    [SerializeField]
    private Material m_saturatedMaterial;

    /// <summary>
    /// when the user upgrades a unit, a sound effect plays
    /// </summary>
    [SerializeField]
    private AudioClip m_clickSound;

    /// <summary>
    /// this is to keep track if the icons have been updated or not.
    /// it's easier to have an update refresh than wiring up every single element to the OnUnitUpgraded
    /// </summary>
    private bool m_iconsNeedRefreshing;

    /// <summary>
    /// this is where we put our event binders
    /// </summary>
    private void Start()
    {
        // Unsubscribed in OnDestroy; a popup destroyed without that would leave the game instance
        // calling FillValues on a dead object.
        PhoenixGameFramworkBehavior.Instance.GameInstance.UnitUpgraded += OnUnitUpgraded;
    }

    private void OnDestroy()
    {
        //sanity check
        if (PhoenixGameFramworkBehavior.Instance.GameInstance == null)
        {
            // The game instance can already be gone during teardown, and unsubscribing from it
            // would then throw.
            return;
        }

        //remove the event binders
        PhoenixGameFramworkBehavior.Instance.GameInstance.UnitUpgraded -= OnUnitUpgraded;
    }

    /// <summary>
    /// Retrieves the parent x tile.
    /// </summary>
    /// <param name="x">The x location.</param>
    /// <param name="y">The y location.</param>
    /// <returns>
    /// The gameobject located at icon[y]
    /// </returns>
    private GameObject Icon(int x, int y)
    {
        //switches for the three rows of minor computational cost
        if (y == 0)
        {
            // Only rows 0 to 2 exist; any other y yields null, and callers skip that cell. An x
            // past the inspector array length throws instead.
            return m_icons.row0[x];
        }
        else if (y == 1)
        {
            return m_icons.row1[x];
        }
        else if (y == 2)
        {
            return m_icons.row2[x];
        }

        //otherwise
        return null;
    }

    /// <summary>
    /// Provides a quick lookup for a tile
    /// </summary>
    /// <param name="x">The X.</param>
    /// <param name="y">The Y.</param>
    /// <returns>
    /// The unit entity data for the specific tile if found, otherwise null
    /// </returns>
    public static UnitEntityData Unit(int x, int y)
    {
        //just get the data from the unitEntityMgr

        var unitEntityMgr = PhoenixGame.UnitEntityManager;

        // Linear scan over every unit entity for each cell; the first entry whose menu order
        // matches wins, so duplicate grid positions hide later entries.
        for (int i = 0; i < unitEntityMgr.ItemsCount; i++)
        {
            var ued = unitEntityMgr.GetDataByIndex(i);
            if (ued.MenuOrderX == x && ued.MenuOrderY == y)
            {
                return ued;
            }
        }

        //otherwise
        return null;
    }

    /// <summary>
    /// Calculates the grid position for a unit, given its unit entity id
    /// </summary>
    /// <param name="ueId">The unit entity id.</param>
    /// <param name="x">returned location of the tile x value</param>
    /// <param name="y">returned location of the tile y value</param>
    /// <returns>whether or not the unit was found</returns>
    bool UnitPosByEntityId(int ueId, out int x, out int y)
    {
        // Returns -1,-1 when the id is unknown so callers can test the bool or the sentinel;
        // Icon(-1,-1) would return null rather than a tile.
        var unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(ueId);
        if (unitEntityData != null)
        {
            // Set if we found a match
            x = unitEntityData.MenuOrderX;
            y = unitEntityData.MenuOrderY;
            return true;
        }

        // Set to default unfound value
        x = -1;
        y = -1;
        return false;
    }

    /// <summary>
    /// What unit level is currently unlocked on the Barracks remote menu
    /// </summary>
    /// <param name="unitEntityId">DatabaseID of a unit in our UnitEntityManager</param>
    /// <returns>the current selected level</returns>
    int UnitLevel(int unitEntityId)
    {
        var game = PhoenixGameFramworkBehavior.Instance.GameInstance;
        // -1 means locked: either the player has no unlock data yet or this unit entity is not
        // owned. Levels are otherwise 0 based.
        if (game.Player.Unlocks == null || game.Player.Unlocks.Units == null)
        {
            return -1;
        }
        var entity = game.Player.GetUnitEntityByDatabaseID(unitEntityId);
        return entity == null ? -1 : entity.Level;
    }

    /// <summary>
    /// Sets the grey out material to all children who have images on them recursively
    /// now that the elements on the control panel have longer been rectangles,
    /// we're losing buttons as the mask, and thus have to grey out the button
    /// img and text ourselves
    /// </summary>
    /// <param name="go">GameObject.</param>
    /// <param name="material">Material.</param>
    public static void SetMaterialOnImagesRecursively(GameObject go, Material material)
    {
        // GetComponentsInChildren skips inactive children by default, so images that are hidden at
        // this moment keep their old material.
        foreach (var img in go.GetComponentsInChildren<Image>())
        {
            img.material = material;
        }
    }

    /// <summary>
    /// Sets the command on a child button named by childBtnName of the class Button to parent.
    /// If 'childBtnName' is null or empty, it will search for the Button script on parent itself instead.
    /// </summary>
    /// <param name="parent">The parent of the child named "childBtnName".</param>
    /// <param name="childBtnName">The name of the child that needs to receive a different click than the parent.</param>
    /// <param name="command">The command to be sent to the parent's Button.OnClick event or the child's if found(childBtnName).</param>
    private void SetCommandOnChildButton(Transform parent, string childBtnName, string command)
    {
        if (parent == null)
        {
            // Parameter error check
            return;
        }

        // A null or empty child name targets the parent itself, which is how the 2D icon slot is
        // made clickable.
        Transform btnTransform = String.IsNullOrEmpty(childBtnName) ? parent : parent.FindChild(childBtnName);
        if (btnTransform == null)
        {
            return;
        }
        Button btn = btnTransform.GetComponent<Button>();
        if (btn == null)
        {
            return;
        }

        // Set the allowed image transition for the button, the parent images if only the parent has a button
        if(btnTransform == parent && parent.childCount > 0)
        {
            // When the button sits on the parent, its first child's Image becomes the transition
            // graphic. GetChild(0) throws on a parent with no children rather than returning null.
            btn.targetGraphic = parent.GetChild(0).GetComponent<Image>();
        }

        // Set the replacement command we parsed out from above, clear out old handlers since we use Initialize for this code too
        btn.onClick.RemoveAllListeners();
        // Listeners are cleared first because FillValues runs again on refresh and on every
        // upgrade; without this each run would add another copy of the same command.
        btn.onClick.AddListener(() => OnClick(command));
    }

    /// <summary>
    /// the button clicked event handler
    /// </summary>
    /// <param name="command">command to pass on to the console.</param>
    private void OnClick(string command)
    {
        // The click only queues a console command; the actual popup push happens when the commands
        // manager runs it.
        PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine(command);

        //click sound
        if (m_clickSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_clickSound, 1.0f);
        }
    }

    /// <summary>
    /// Initializes the specified pop up manager.
    /// </summary>
    /// <param name="popUpManager">The pop up manager.</param>
    /// <param name="popUpInitParams">The pop up init params.</param>
    /// <param name="popupName">Name of the popup.</param>
    /// <returns>
    /// Success
    /// </returns>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        //our localized title/description
        SetTitle(LocalizationKit.Loc._("Title_ArmySchool"));
        SetBackButtonEnabled(false);

        var gameInstance = PhoenixGameFramworkBehavior.Instance.GameInstance;

        // Timer is placed before the grid fill so the panel shows or hides on the first frame;
        // Update keeps it current afterwards.
        UpdateUpgradeTimer();

        return FillValues();
    }

    /// <summary>
    /// Fills the values from the unitEntityMgr
    /// </summary>
    private bool FillValues()
    {
        var gameInstance = PhoenixGameFramworkBehavior.Instance.GameInstance;
        // Columns come from game data while each row array holds 5 by default; a column count
        // above the array length throws in Icon.
        int numCols = PhoenixGame.CurrentGameData.ArmySchoolNumberOfColumns;

        UnitData unitData;
        bool use3DIcon;

        for (int y = 0; y < 3; y++)
        {
            for (int x = 0; x < numCols; x++)
            {
                var ued = Unit(x, y);
                // Disabled or absent unit entities leave their tile untouched, including any icon
                // and command from an earlier fill.
                if (ued == null || !ued.IsEnabled)
                {
                    continue;
                }
                var unitBtn = Icon(x, y);
                if (unitBtn == null || ued == null)
                {
                    continue;
                }

                int unitLevel = UnitLevel(ued.ID);

                var levelImage = unitBtn.transform.FindChild("LevelImage");
                var unlockedText = unitBtn.transform.FindChild("UnlockText");
                var icon3dPos = unitBtn.transform.FindChild("Icon3D");
                var icon2dPos = unitBtn.transform.FindChild("Icon2D");
                use3DIcon = PhoenixGame.CurrentGameData.ArmySchool3DIcons;


                AssetPath iconPath = null;

                // Locked tile: hide the level badge and show which unit and parent level unlock
                // it.
                if (unitLevel < 0)
                {
                    // Disable the level image UI
                    if (levelImage != null)
                    {
                        levelImage.gameObject.SetActive(false);
                    }
                    
                    // Set the unlocked UI text
                    // to <Unit type Name> Required
                    if (unlockedText != null)
                    {
                        var textField = unlockedText.GetComponent<Text>();
                        // "ERROR" is shown only when no prerequisite tile exists, such as at the
                        // grid origin.
                        string unitPrereqTitle = "ERROR";
                        int reqParentLevel = ued.MinParentLevel;

                        // The prerequisite is the tile to the left; the first column of a row
                        // points to the first tile of the row above. For tile (0,0) this is
                        // Unit(-1,0), which finds nothing.
                        var unitPrereq = x == 0 && y > 0 ? Unit(0, y - 1) : Unit(x - 1, y);
                        if (unitPrereq != null)
                        {
                            unitPrereqTitle = LocalizationKit.Loc._(unitPrereq.DisplayNameId);
                        }

                        textField.text = String.Format(LocalizationKit.Loc._("Lab_UpWith"), unitPrereqTitle, reqParentLevel);
                    }

                    // We don't have the player level so we can use 0 to get the LVL1 icon;                    
                    unitData = PhoenixGame.UnitsDataManager.FindDataByID(ued.GetLevel(0));
                }
                else
                {
                    // Enable the Level image UI
                    if (levelImage != null)
                    {
                        // Enable the parent GameObject of the level image
                        levelImage.gameObject.SetActive(true);
                        var levelText = levelImage.GetComponentInChildren<Text>();
                        if (levelText != null)
                        {
                            // We're 0 based in the code, but 1 based for players
                            levelText.text = (unitLevel + 1).ToString();
                        }
                    }

                    // Disable the unlocked image UI
                    if (unlockedText != null)
                    {
                        unlockedText.gameObject.SetActive(false);
                    }

                    // unitLevel is 0 based here, so level 0 gives the first-level unit data,
                    // matching the locked branch's GetLevel(0).
                    unitData = PhoenixGame.UnitsDataManager.FindDataByID(ued.GetLevel(unitLevel));
                }

                if (unitData != null)
                {
                    // we're using 2d icons since that parts shipped, but we can switch to 3dicons by flipping the check in the config
                    if (use3DIcon)
                    {
                        iconPath = unitData.Icon3DPrefabPath;
                    }
                    else // fall back to 2d icon
                    {
                        iconPath = unitData.MainIconPath;
                    }
                }

                // Create the icon, parent the button, set the text
                StartCoroutine(SetupIconCoroutine(y, x, ued, unitBtn, unitLevel, icon3dPos, icon2dPos, use3DIcon, iconPath));
                    
            } // Pad for loop x
        } // Pad for loop y

        return true;
    }

    /// <summary>
    /// Updates the icon at X,Y only if the icon parent x tile isn't already parented. 
    /// This should help avoid instantiating objects to the scene.
    /// </summary>
    /// <param name="yPos">Row position</param>
    /// <param name="xPos">Column position</param>
    /// <param name="unitData">The UnitEntityData.</param>
    /// <param name="btn">The btn gameobject in the hud.</param>
    /// <returns>
    /// an iterator to the next step.
    /// </returns>
    private IEnumerator SetupIconCoroutine(int yPos, int xPos, UnitEntityData unitData, GameObject btn, int unitLevel, Transform icon3DPosition, Transform icon2DPosition, bool use3DIcon, AssetPath iconPath)
    {
        if (iconPath != null)
        {
            // The cast gives access to CreatePrefabCoroutine on the framework behaviour.
            var pgf = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;

            //instantiating a prefab also instantiates all the scripts and transformations
            //all of the model, texture, and material data is always present, however

            if (use3DIcon && icon3DPosition != null && icon3DPosition.childCount == 0)
            {
                yield return StartCoroutine(pgf.CreatePrefabCoroutine(iconPath, icon3DPosition));
            }
            else if (!(use3DIcon && icon3DPosition != null) && icon2DPosition != null && icon2DPosition.childCount == 0)
            {
                // This branch is also taken when 3D icons are requested but the 3D slot is missing,
                // which loads the 3D path under the 2D slot.
                yield return StartCoroutine(pgf.CreatePrefabCoroutine(iconPath, icon2DPosition));
            }
        }

        Text text = btn.transform.GetComponentInChildren<Text>();
        if (text != null)
        {
            text.text = LocalizationKit.Loc._(unitData.DisplayNameId);

            // Set the command only for actually clicking the button or the same thing as clicking the button, so no images and text
            string command = "g_pushPopUp unitUpgrade " + xPos.ToString() + " " + yPos.ToString();

            // set command on button against background(parent) and on the 2dicon
            SetCommandOnChildButton(btn.transform, "BGButton", command);
            SetCommandOnChildButton(icon2DPosition, null, command);

            // set command on the Text child to get a clickable Text area. 
            // If that becomes object pooling problems change to 2d icon to another button.
            SetCommandOnChildButton(btn.transform, "UnlockText", command);
        }

        // Disable the button if the player doesn't have units for it unlocked yet;
        if (unitLevel < 0)
        {
            // The material is applied after the icon is created so the new icon's images are
            // greyed or saturated too.
            SetMaterialOnImagesRecursively(btn.gameObject, m_grayedoutMaterial);
        }
        else
        {
            SetMaterialOnImagesRecursively(btn.gameObject, m_saturatedMaterial);
        }
    }

    /// <summary>
    /// there's a finite number of entries in the grid, so
    /// we just set a bool to true and refresh on the next update
    /// </summary>
    public override void Refresh()
    {
        // Deferred to Update so several refresh requests in one frame cost a single FillValues.
        m_iconsNeedRefreshing = true;
    }

    /// <summary>
    /// This allows individual levels of the army school to be unlockable
    /// by running another update on all icons
    /// </summary>
    /// <param name="unitEntId">Unit entity identifier.</param>
    private void OnUnitUpgraded(int unitEntId)
    {
        FillValues();
    }

    /// <summary>
    /// this is a way for us to set certain things after a frame has passed, 
    /// which is sometimes required depending on when scripts are initialized
    /// </summary>
    private void Update()
    {
        if (m_iconsNeedRefreshing)
        {
            FillValues();
            m_iconsNeedRefreshing = false;
        }

        // Called every frame so the countdown and price stay current while the window is open.
        UpdateUpgradeTimer();
    }

    /// <summary>
    /// Since units are upgraded from this window, we also need a way to show
    /// and hide a time (like the barracks)
    /// </summary>
    private void UpdateUpgradeTimer()
    {
        // Sanity check that we're set up to display the timer
        if (m_upgradeTimerPanel == null)
        {
            return;
        }

        var pga = PhoenixGameFramworkBehavior.Instance.GameInstance;
        if (pga == null)
        {
            return;
        }

        // Find our building reference
        var building = pga.GetBuildingFromEntityID(PhoenixGame.CurrentGameData.ArmyCampBuilding);
        if (building == null)
        {
            return;
        }

        // The first selected object prices the speed-up. With nothing selected, the button text
        // keeps its previous value.
        var comp = pga.Selection.Count > 0 ? pga.Selection[0] : null;
        // Compare the actions in the building and it's length to selectable units that can speed it up
        if (building.Action == PlayerMapBuilding.BuildingAction.UPGRADE_TROOP)
        {
            m_upgradeTimerPanel.SetActive(true);
            Text upgradeRemainingText = m_upgradeTimerPanel.GetComponentInChildren<Text>();
            if (upgradeRemainingText != null)
            {
                // the actionParam in this case is the Entity ID of the UnlockEntity since it's unlocked
                int databaseId = building.ActionParam;

                // Verify data
                var unlockEntity = pga.Player.GetUnitEntityByDatabaseID(databaseId);
                if (unlockEntity == null)
                {
                    return;
                }

                // Get the UnitEntityData via the Unlock entity to find the upgrade time
                var unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(unlockEntity.DatabaseID);
                if (unitEntityData == null)
                {
                    return;
                }

                // find unit data from the entity level, which is current level + 1
                var unitData = PhoenixGame.UnitsDataManager.FindDataByID(unitEntityData.GetLevel(unlockEntity.Level + 1));
                if (unitData == null)
                {
                    return;
                }

                long currentTime = RealTime.UnixTimestamp;
                long actionStart = building.ActionTimeStamp;
                // Remaining = build time minus elapsed. For example, with a build time of 3600
                // started 1000 s ago, 2600 s remain; overruns are clamped to 0.
                long remainingSecs = unitData.BuildTime - (currentTime - actionStart);
                if (remainingSecs < 0)
                {
                    remainingSecs = 0;
                }
                upgradeRemainingText.text = UIBehaviour.GetTimeString(remainingSecs).ToString();

                // Position the upgradePanel ontop of the upgrading unit, unless it hasn't been unlocked yet.
                int unitEntityId = building.ActionParam;
                int xPos = -1;
                int yPos = -1;
                if (unitEntityId >= 0 && UnitPosByEntityId(unitEntityId, out xPos, out yPos))
                {
                    var unitButton = Icon(xPos, yPos);
                    if (unitButton != null)
                    {
                        var unitUpgradeRect = unitButton.GetComponent<RectTransform>();
                        var timerRect = m_upgradeTimerPanel.GetComponent<RectTransform>();
                        if (unitUpgradeRect != null && timerRect != null)
                        {
                            // We use positive X and negative Y from the root anchored position
                            timerRect.anchoredPosition = unitUpgradeRect.anchoredPosition + m_timerOffset;
                        }

                        // 0 is instant, but 0 needs to be displayed as 'FREE'
                        var btn = m_upgradeTimerPanel.transform.FindChild("Button");
                        if (btn != null)
                        {
                            var btnText = btn.GetComponentInChildren<Text>();
                            if (btnText != null)
                            {
                                if (comp != null)
                                {
                                    var timeLeft = comp.GetTimeLeftToCompleteCurrentActionInSecond();
                                    int cost = PhoenixGame.GetPriceForAccelerationInSeconds(timeLeft, true);
                                    if (cost == 0)
                                    {
                                        btnText.text = LocalizationKit.Loc._("UI_ForFree");
                                        // Return only ends this frame's update, because nothing
                                        // follows the price display.
                                        return;
                                    }
                                    btnText.text = cost.ToString();
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            m_upgradeTimerPanel.SetActive(false);
        }
    }

    /// <summary>
    /// This is the mapping of the building's available units
    /// we originally designed it to choose any arbitrary size
    /// but then realized simple, small coupling wasn't in the
    /// budget
    /// </summary>
    [SerializeField]
    private ButtonArray m_icons = new ButtonArray();

    /// <summary>
    /// This is a button array for X*Y units
    /// </summary>
    [System.Serializable]   // Keep the array serialized in the inspector so the grid needs to be specified
    public class ButtonArray
    {
        /// <summary>
        /// The buttons/icons for the army school row 0, top row
        /// </summary>
        public GameObject[] row0 = new GameObject[5];

        /// <summary>
        /// The buttons/icons for the army school row 1, middle row
        /// </summary>
        public GameObject[] row1 = new GameObject[5];

        /// <summary>
        /// The buttons/icons for the army school row 2, bottom row
        /// </summary>
        public GameObject[] row2 = new GameObject[5];
    }

    /// <summary>
    /// The UAL upgrade timer Image component of the parent gameobject will need to be offset from the unit that is upgrading
    /// </summary>
    [SerializeField]
    private Vector2 m_timerOffset = new Vector2(0f, -210f);

}
