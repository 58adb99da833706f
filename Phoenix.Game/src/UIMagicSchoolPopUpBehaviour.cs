/*
 * Magic school popup. Initialize keeps the first selected actor and fills a three-row grid of icon
 * objects, where each slot shows the spell whose MenuOrderX and MenuOrderY equal its column and
 * row. Locked spells get the grayed-out material and an unlock hint naming the spell found in the
 * row above. Unlocked spells get the saturated material and their level, and the buttons of every
 * filled slot queue a spellUpgrade popup for its coordinates. Refresh and the game's SpellUpgraded
 * event rebuild the grid. On each frame UpdateUpgradeTimer shows, places and fills the timer panel
 * while the actor's building upgrades a spell, and hides it otherwise.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using LocalizationKit;
using DalviVan.GameFramework.Unity;

public class UIMagicSchoolPopUpBehaviour : UIPopUpWindowBehaviour
{
    /// <summary>
    /// Serialized icon grid. The default of 5 icons per row is replaced by the lengths set in the
    /// inspector, which GetColumnsForRow reads.
    /// </summary>
    [SerializeField]                    UIMagicSchoolPopUpBehaviour.ButtonArray m_icons = new UIMagicSchoolPopUpBehaviour.ButtonArray();
    [System.Serializable]
    public class                    ButtonArray
    {
        public GameObject[]         row0 = new GameObject[5];
        public GameObject[]         row1 = new GameObject[5];
        public GameObject[]         row2 = new GameObject[5];
    }
    [SerializeField] private GameObject m_upgradeTimerPanel;
    [SerializeField] private Material m_grayedoutMaterial;
    [SerializeField] private Material m_saturatedMaterial;
    [SerializeField] private AudioClip m_clickSound;

    /// <summary>
    /// Set in Initialize from the selection and read on every frame by UpdateUpgradeTimer.
    /// </summary>
    PhoenixActor m_magicSchoolActor = null;

    private void Start()
    {
        // Stays subscribed for the component's lifetime; OnDestroy removes the handler when the
        // game still exists.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellUpgraded += OnSpellUpgraded;
    }
    private void OnDestroy()
    {
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
        {
            return;
        }

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.SpellUpgraded -= OnSpellUpgraded;
    }
    GameObject Icon(int x, int y)
    {
        // Rows outside 0 to 2 give null, and the column must lie within that row's array.
        switch (y)
        {
            case 0:
                return m_icons.row0[x];
            case 1:
                return m_icons.row1[x];
            case 2:
                return m_icons.row2[x];
        }
        return null;
    }
    /// <summary>
    /// Scans all spell entities in order and returns the first one whose menu position matches, or
    /// null.
    /// </summary>
    public static SpellEntityData Spell(int x, int y)
    {
        var ObjectDataManager = PhoenixGame.SpellEntityManager;
        for (int i = 0; i < ObjectDataManager.ItemsCount; ++i)
        {
            var spell = ObjectDataManager.GetDataByIndex(i);
            if (spell.MenuOrderX == x && spell.MenuOrderY == y)
            {
                return spell;
            }
        }
        return null;
    }
    bool SpellPosByEntityId(int ueId, out int x, out int y)
    {
        SpellEntityData ent = PhoenixGame.SpellEntityManager.FindDataByID(ueId);
        if (ent != null)
        {
            x = ent.MenuOrderX;
            y = ent.MenuOrderY;
            return true;
        }
        else
        {
            // Unknown ids report -1, -1 and false.
            x = -1;
            y = -1;
            return false;
        }
    }
    int SpellLevel(int spellEntityId)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // -1 means locked: either there is no unlock data or there is no entry for this spell.
        // Other values are zero-based and are shown as level plus one.
        if (game.Player.Unlocks == null || game.Player.Unlocks.Spells == null)
        {
            return -1;
        }

        UnlockEntity spell = game.Player.GetSpellEntityByDatabaseID(spellEntityId);
        return spell != null ? spell.Level : -1;
    }
    public static void SetMaterialOnImagesRecursively(GameObject go, Material material)
    {
        // GetComponentsInChildren includes the object itself but skips inactive children, so
        // images under hidden children keep their material.
        foreach (var img in go.GetComponentsInChildren<UnityEngine.UI.Image>())
        {
            img.material = material;
        }
    }
    void SetCommandOnChildButton(GameObject parent, string childBtnName, string command)
    {
        Transform chld = parent.transform.FindChild(childBtnName);
        if (chld == null)
        {
            return;
        }
        Button btn1 = chld.GetComponent<Button>();
        if (btn1 == null)
        {
            return;
        }
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // Removing listeners first keeps repeated FillValues calls from stacking handlers. This
        // clears only listeners added from code, not persistent ones set in the inspector.
        btn1.onClick.RemoveAllListeners();
        btn1.onClick.AddListener(() =>
        {
            // game is captured when the button is wired, not when it is clicked.
            game.CommandsManager.QueueCommandLine(command);
            if (m_clickSound != null)
            {
                UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
            }

        });
    }

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetTitle( LocalizationKit.Loc._("Title_MagicS") );

        SetBackButtonEnabled(false);

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        // With no selected actor the popup reports failure, after the base popup and the title
        // have already been set.
        if (game.Selection.Count == 0)
        {
            return false;
        }

        m_magicSchoolActor = game.Selection[0];

        UpdateUpgradeTimer();

        return FillValues();
    }
    int GetColumnsForRow(int row)
    {
        switch (row)
        {
            case 0:
                return m_icons.row0.Length;
            case 1:
                return m_icons.row1.Length;
            case 2:
                return m_icons.row2.Length;
        }
        return 0;
    }
    bool FillValues()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        int i_TotalColumnsInOneRow = PhoenixGame.CurrentGameData.MagicSchoolNumberOfColumns;

        // The row count is fixed at 3 to match the three icon arrays.
        for (int i_Row = 0; i_Row < 3; i_Row++)
        {
            for (int i_Column = 0; i_Column < GetColumnsForRow(i_Row); i_Column++)
            {
                SpellEntityData spellEntity = Spell(i_Column, i_Row);
                GameObject icon = Icon(i_Column, i_Row);

                // Slots with no icon object, or with no spell at that position, are skipped and
                // keep whatever they showed before.
                if (icon == null || spellEntity == null)
                    continue;

                int VarSpellLevel = SpellLevel(spellEntity.ID);

                var lvlImg = icon.transform.FindChild("LevelImage") as Transform;
                var unlkText = icon.transform.FindChild("UnlockText") as Transform;
                
                if (VarSpellLevel < 0)
                {
                    // The material is set while LevelImage is still active, so its images are
                    // grayed too.
                    SetMaterialOnImagesRecursively(icon.gameObject, m_grayedoutMaterial);

                    //Jesli nie jest odblokowany to znajdz jego poprzednika i z jakiej lvl odblokowany
                    if (lvlImg != null) lvlImg.gameObject.SetActive(false);
                    if (unlkText != null)
                    {
                        var txtVal = unlkText.GetComponent<Text>();
                        string prevSpellName = "ERROR";
                        int neededLvl = spellEntity.MinParentLevel;
                        // The previous spell is column 0 of the row above for row 1 and for
                        // columns 0 and 1, otherwise column 1. So row 2 column 3 uses Spell(1, 1),
                        // and row 2 column 1 uses Spell(0, 1).
                        SpellEntityData prevSpell = (i_Row == 1 || i_Column < 2) ? Spell(0, i_Row - 1) : Spell(1, i_Row - 1);
                        if (prevSpell != null)
                        {
                            prevSpellName = LocalizationKit.Loc._(prevSpell.DisplayNameId);
                        }
                        // Lab_UpWith is formatted with the previous spell's name and
                        // MinParentLevel as its arguments.
                        txtVal.text = string.Format( LocalizationKit.Loc._("Lab_UpWith"), prevSpellName, neededLvl);
                   }
                    
                }
                else
                {
                    if(lvlImg != null)
                    {
                        // LevelImage is activated before the saturated material is set, so its
                        // images pick it up; UnlockText is hidden first and keeps its material.
                        lvlImg.gameObject.SetActive(true);
                        Text value = lvlImg.GetComponentInChildren<Text>();
                        if (value != null)
                        {
                            value.text = (VarSpellLevel + 1).ToString();
                        }
                    }
                    if (unlkText != null) unlkText.gameObject.SetActive(false);

                    SetMaterialOnImagesRecursively(icon.gameObject, m_saturatedMaterial);
                }

                // The first Text found in the icon's hierarchy is treated as the name label, and
                // the buttons are wired only when one exists.
                Text name = icon.transform.GetComponentInChildren<Text>();
                if (name != null)
                {
                    name.text = LocalizationKit.Loc._(spellEntity.DisplayNameId);

                    // Column comes before row, so column 2 row 1 gives g_pushPopUp spellUpgrade 2
                    // 1.
                    string cmd = "g_pushPopUp spellUpgrade " + i_Column.ToString() + " " + i_Row.ToString();
                    SetCommandOnChildButton(icon.gameObject, "BGButton", cmd);
                    SetCommandOnChildButton(icon.gameObject, "Icon", cmd);
                    SetCommandOnChildButton(icon.gameObject, "UnlockText", cmd);
                }
            }
        }
        // Always true, so Initialize succeeds whenever an actor is selected.
        return true;
    }

    public override void Refresh()
    {
        FillValues();
    }

    private void OnSpellUpgraded(int spellEntId)
    {
        FillValues();
    }

    private void Update()
    {
        UpdateUpgradeTimer();
    }

    private void UpdateUpgradeTimer()
    {
        if (m_upgradeTimerPanel == null)
        {
            return;
        }

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        PhoenixActor actor = m_magicSchoolActor;

        // The timer panel is shown only while the building's action is a spell upgrade.
        if (actor.PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE_SPELL)
        {
            m_upgradeTimerPanel.SetActive(true);

            Text value = m_upgradeTimerPanel.GetComponentInChildren<Text>();
            if (value != null)
            {
                // ActionParam holds the database id of the spell being upgraded.
                int spellEntityId = actor.PlayerMapBuilding.ActionParam;
                UnlockEntity spell = game.Player.GetSpellEntityByDatabaseID(spellEntityId);
                // Any missing data returns early and leaves the panel active with its previous
                // text.
                if (spell == null) return;
                SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID(spell.DatabaseID);
                if (spellEntityData == null) return;
                // The upgrade time comes from the data of the next level, spell.Level + 1.
                SpellData spellData = PhoenixGame.SpellsDataManager.FindDataByID(spellEntityData.GetLevel(spell.Level + 1));
                if (spellData == null) return;

                long currTime = RealTime.UnixTimestamp;
                long oldTime = actor.PlayerMapBuilding.ActionTimeStamp;
                // Remaining seconds, clamped at 0: an UpgradeTime of 3600 with the action started
                // 1000 seconds ago leaves 2600.
                long resultSeconds = spellData.UpgradeTime - (currTime - oldTime);
                if (resultSeconds < 0)
                {
                    resultSeconds = 0;
                }
                value.text = UIBehaviour.GetTimeString(resultSeconds).ToString();


                //ustawianie pozycji
                int spElId = actor.PlayerMapBuilding.ActionParam;
                if (spElId >= 0)
                {
                    int col = -1;
                    int row = -1;
                    if (SpellPosByEntityId(spElId, out col, out row))
                    {
                        GameObject go = Icon(col, row);
                        if (go != null)
                        {
                            RectTransform elemRect = go.GetComponent<RectTransform>();
                            RectTransform timerRect = m_upgradeTimerPanel.GetComponent<RectTransform>();

                            if (elemRect != null && timerRect != null)
                            {
                                // Places the panel 120 units below the icon's anchored position.
                                timerRect.anchoredPosition = elemRect.anchoredPosition + new Vector2(0, -120);
                            }

                            Transform tr = m_upgradeTimerPanel.transform.FindChild("Button");
                            if (tr != null)
                            {
                                Text tColor = tr.GetComponentInChildren<Text>();
                                if (tColor != null)
                                {
                                    int val = PhoenixGame.GetPriceForAccelerationInSeconds(actor.GetTimeLeftToCompleteCurrentActionInSecond(), true);

                                    // A zero acceleration price shows the UI_ForFree text instead
                                    // of 0.
                                    if (val == 0)
                                    {
                                        tColor.text = LocalizationKit.Loc._("UI_ForFree");
                                    }
                                    else
                                    {
                                        tColor.text = val.ToString();
                                    }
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

    private void OpenDetails(int id)
    {
        // Queues a spellDetails popup with the id appended after a space.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_pushPopUp spellDetails " + id);
    }
}
