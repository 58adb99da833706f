/*
 * Fills a rune-lab panel for one unit from the unit's static data and the unit and rune the player
 * owns. Initialize is the entry point. It splits on whether the unit is locked (negative level),
 * sets the name, level and a one-time 3D icon, then either builds the rune icon and calls
 * SetupRuneIcons or switches the button to equipping a rune. SetupRuneIcons fills the stat rows,
 * the heal/damage badge and the special-effect tier label from rune, unit and bullet data held in
 * fields, so it must run after Initialize has set them. Icons load through coroutines started on
 * this component, so its GameObject must be active when they start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class RuneLabUnitShowcaseBehaviour : MonoBehaviour {

    [SerializeField]
    private Image[] m_unitNamePlate;
    [SerializeField]
    private Text m_unitName;
    [SerializeField]
    private Text m_unitLevel;
    [SerializeField]
    private Transform m_unitIconPlace;
    [SerializeField]
    private Transform m_runePlace;
    [SerializeField]
    private GameObject m_runeIconPrefab;
    [SerializeField]
    private Button m_enhanceButton;
    [SerializeField]
    private GameObject m_lockedPanel;
    [SerializeField]
    private Text m_unlockText;
    [SerializeField]
    private AudioClip m_clickSound;
    [SerializeField]
    private GameObject m_noRunePanel;

    [SerializeField]
    private Text m_health;
    [SerializeField]
    private Text m_damage;
    [SerializeField]
    private Text m_aps;
    [SerializeField]
    private Text m_armor;
    [SerializeField]
    private Text m_critical;
    [SerializeField]
    private Text m_evade;
    [SerializeField]
    private Text m_criticalMultiplier;
    [SerializeField]
    private Text m_evadeReduction;
    [SerializeField]
    private GameObject m_criticalMultiplierRoot;
    [SerializeField]
    private GameObject m_evadeReductionRoot;
    [SerializeField]
    private GameObject m_criticalRoot;

    [SerializeField]
    private GameObject m_damageImage;
    [SerializeField]
    private GameObject m_healImage;
    [SerializeField]
    private Text m_damageHealLabel;

    [SerializeField]
    private Transform m_specialIconPlace;
    [SerializeField]
    private Text m_specialName;

    [SerializeField]
    private GameObject m_effectsPanel;
    [SerializeField]
    private GameObject m_noEffectPanel;
    [SerializeField]

    private GameObject m_statsPanel;
    [SerializeField]
    private Text[] m_specialUnlockTiers;
    [SerializeField]
    private GameObject m_specialUnlockAtBar;

    private Rune m_rune;
    private RuneData m_runeData;
    private RuneEntityData m_runeEntityData;
    private UnitEntityData m_unitEntityData;
	private UnitData m_unitData;
	private BulletData m_bulletData;
    private UnlockEntity m_unit;
    /// <summary>
    /// Set the first time the unit icon is requested and never cleared, so later Initialize calls
    /// keep the first icon even when they are given a different unit.
    /// </summary>
    private bool m_3DIconInitialized = false;

    /// <summary>
    /// Only ever turns the effects panel on, for runes with a special behaviour; hiding it is left
    /// to Initialize.
    /// </summary>
    private void SetupBaseStatBars(RuneEntityData red, RuneData maxRuneData) {
        if (m_effectsPanel != null && red.SpecialBehaviour)
            m_effectsPanel.SetActive(true);
    }

    void Start () {	
	}

    /// <summary>
    /// Returns without changing anything when the data is null or the player owns no unit with that
    /// database ID. Repeated calls reuse the same widgets: button listeners are cleared and the
    /// previous rune icon is destroyed before new ones are added.
    /// </summary>
    public void Initialize(UnitEntityData ued) {
        if(ued == null) {
            return;
        }

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        var unit = game.Player.GetUnitEntityByDatabaseID(ued.ID);

        if(unit == null) {
            return;
        }

        // unit.Rune holds an inventory ID. m_rune is null when nothing is equipped, and that sends
        // the code down the equip-button path further on.
        m_rune = game.Player.GetRuneByInventoryId(unit.Rune);
        m_unitEntityData = ued;

        // A negative level marks a unit the player has not unlocked yet, so it gets the locked
        // panel and an unlock hint instead of stats.
        if(unit.Level < 0) {
            if(m_lockedPanel != null) {
                m_lockedPanel.SetActive(true);
            }

            if(m_statsPanel != null) {
                m_statsPanel.SetActive(false);
            }

            if(m_noRunePanel != null) {
                m_noRunePanel.SetActive(false);
            }

            if(m_enhanceButton != null) {
                m_enhanceButton.gameObject.SetActive(false);
            }

            if(m_effectsPanel != null) {
                m_effectsPanel.SetActive(false);
            }

            if(m_noEffectPanel != null) {
                m_noEffectPanel.SetActive(false);
            }

            if(m_unlockText != null) {
                // Find parent unit name.
                int level = ued.MinParentLevel;
                string parentName = "";
                int cnt = PhoenixGame.UnitEntityManager.ItemsCount;

                // The parent is the unit one cell to the left (same MenuOrderY, MenuOrderX one
                // less) or one cell up (same MenuOrderX, MenuOrderY one less) in the menu grid,
                // and the first match in manager order wins. Example: a unit at X=2, Y=1 matches
                // one at X=1, Y=1 or at X=2, Y=0. If nothing matches, parentName stays empty and
                // the text is still formatted.
                for(int i = 0; i < cnt; ++i) {
                    UnitEntityData parentUEData = PhoenixGame.UnitEntityManager.GetDataByIndex(i);

                    if(parentUEData == null) {
                        continue;
                    }

                    if(ued.MenuOrderX > 0 && parentUEData.MenuOrderY == ued.MenuOrderY && parentUEData.MenuOrderX == ued.MenuOrderX - 1) {
                        parentName = LocalizationKit.Loc._(parentUEData.DisplayNameId);
                        break;
                    }

                    if(ued.MenuOrderY > 0 && parentUEData.MenuOrderX == ued.MenuOrderX && parentUEData.MenuOrderY == ued.MenuOrderY - 1) {
                        parentName = LocalizationKit.Loc._(parentUEData.DisplayNameId);
                        break;
                    }
                }

                // The localized pattern receives the parent name as {0} and MinParentLevel as {1}.
                m_unlockText.text = string.Format(LocalizationKit.Loc._("Lab_UpWith"), parentName, level);
            }

            // A locked unit has no current level, so the first level's data supplies the icon path
            // used below.
            m_unitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.Levels[0]);

            if (m_unitLevel != null) {
                m_unitLevel.transform.parent.gameObject.SetActive(false);
            }

            // The array is indexed without null checks, so every serialized slot must be assigned.
            for(int i = 0; i < m_unitNamePlate.Length; ++i) {
                m_unitNamePlate[i].color = Color.white;
            }
        } else {
            if(m_lockedPanel != null) {
                m_lockedPanel.SetActive(false);
            }

            // unit.Level is a zero-based index into Levels, while the label shows it one-based:
            // level 0 displays "1".
            m_unitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.Levels[unit.Level]);

            if(m_unitLevel != null) {
                m_unitLevel.text = (unit.Level + 1).ToString();
            }
        }

        if (m_unitName != null) {
            m_unitName.text = LocalizationKit.Loc._(m_unitEntityData.DisplayNameId);
        }

        if(m_unitIconPlace != null && !m_3DIconInitialized) {
            m_3DIconInitialized = true;
            // The icon path comes from whichever level data the branch above chose.
            StartCoroutine(SetupIconCoroutine(m_unitData.MainIconPath, m_unitIconPlace));
        }

        if(m_runeIconPrefab != null && m_runePlace != null) {
            if (m_rune != null) {
                m_runeEntityData = PhoenixGame.RuneEntityManager.FindDataByID(m_rune.DatabaseID);
                // Fills the rune, its entity data and its rune data in one call. SetupRuneIcons
                // reads all three fields.
                game.Player.GetRuneDatasFromInventoryID(m_rune.InventoryID, out m_rune, out m_runeEntityData, out m_runeData);
                m_runeIconPrefab.SetActive(true);

                m_runePlace.gameObject.SetActive(true);

                // Unity defers Destroy to the end of the frame, so the old icon is still a child
                // while the new one is created. Only the first child is removed on each call.
                if (m_runePlace.childCount > 0) { //remove exist icon if exist
                    Destroy(m_runePlace.GetChild(0).gameObject);
                }

                UIRuneIconBehaviour.CreateRuneIconAtPlace(m_runePlace, m_rune.InventoryID, m_runeIconPrefab, m_runeEntityData, false);

                // Must come after the fields above are filled, because SetupRuneIcons returns
                // early when the rune entity data is null.
                SetupRuneIcons();
            } else {
                m_runeIconPrefab.SetActive(false);
                m_runePlace.gameObject.SetActive(false);

                if (m_statsPanel != null) {
                    m_statsPanel.SetActive(false);
                }
            }
        }

        // Runs after the locked/unlocked branch and overrides the panel states it set, so any unit
        // with a rune ends with the stats and effects panels on.
        if (m_rune != null) {
            if (m_statsPanel != null) {
                m_statsPanel.SetActive(true);
            }

            if (m_noRunePanel != null) {
                m_noRunePanel.SetActive(false);
            }

            if (m_effectsPanel != null) {
                m_effectsPanel.SetActive(true);
            }

            if(m_enhanceButton != null) {
                // The inventory ID is copied to a local, so the click handler queues the rune this
                // call saw even if m_rune is replaced later.
                int invId = m_rune.InventoryID;
                // Clears the listeners added from script (not ones set in the Inspector), so
                // repeated Initialize calls do not stack click handlers.
                m_enhanceButton.onClick.RemoveAllListeners();

                Text txt = m_enhanceButton.GetComponentInChildren<Text>();

                if (txt != null) {
                    txt.text = LocalizationKit.Loc._("Button_Show");
                }

                m_enhanceButton.onClick.AddListener(delegate () {
                    game.CommandsManager.QueueCommandLine("g_pushPopUp runeInfo " + invId);

                    if (m_clickSound != null) {
                        UIBehaviour.Instance.PlaySound(m_clickSound, 1.0f);
                    }
                });
            }

            // Showing an equipped rune here clears its "new" flag through a queued command.
            if (m_rune.New) {
                game.CommandsManager.QueueCommandLine(string.Format("g_runeSetNewStatus {0} false", m_rune.InventoryID));
            }
        } else {
            m_enhanceButton.onClick.RemoveAllListeners();

            Text txt = m_enhanceButton.GetComponentInChildren<Text>();

            if (txt != null) {
                txt.text = LocalizationKit.Loc._("Button_Equip");
            }

            m_enhanceButton.onClick.AddListener(delegate () {
                // Unlike the copied inventory ID above, this reads the m_unitEntityData field at
                // click time, so it uses whichever unit the last Initialize call stored.
                game.CommandsManager.QueueCommandLine("g_pushPopUp equipRune unit " + m_unitEntityData.ID);
            });

            // Locked units keep the no-rune panel hidden; only unlocked units without a rune get
            // the prompt.
            if (unit.Level >= 0) {
                if(m_noRunePanel != null) {
                    m_noRunePanel.SetActive(true);
                }
            }

            if (m_effectsPanel != null) {
                m_effectsPanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns only the gain over the base, as green rich text. mod and add are summed into one
    /// multiplier: base 100, mod 1.2 and add 0.1 give 100 * 1.3 - 100 = "+30". With roundToInt
    /// false it keeps three decimals, so 1.5 attacks per second at multiplier 1.2 gives "+0.300".
    /// </summary>
    private string StatText(float baseStat, float modVal, float addVal, bool roundToInt) {
        float mul = modVal + addVal;
        float res = baseStat * mul - baseStat;

        return "<color=#8aff00>+" + (roundToInt ? Mathf.RoundToInt(res).ToString() : res.ToString("F3")) + "</color>";
    }

    /// <summary>
    /// m_runeData and m_rune are read later without checks, so they must be set along with the two
    /// fields tested here.
    /// </summary>
    private void SetupRuneIcons() {
        if(m_unitEntityData == null || m_runeEntityData == null) {
            return;
        }

        SetupBaseStatBars(m_runeEntityData, m_runeData);

        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        m_unit = game.Player.GetUnitEntityByDatabaseID(m_unitEntityData.ID);
        // The rune's UnitLevel is one-based: UnitLevel 1 reads Levels[0]. This replaces the
        // m_unitData that Initialize chose, so the stats shown come from the rune's level rather
        // than the unit's current one.
        m_unitData = PhoenixGame.UnitsDataManager.FindDataByID(m_unitEntityData.Levels[m_runeEntityData.UnitLevel - 1]);
		// Damage and crit values come from the bullet the unit fires, not from the unit record.
		m_bulletData = PhoenixGame.BulletsDataManager.FindDataByID(m_unitData.Bullet);

        if (m_health != null) {
            // Health is checked against mod 1, as the other stats are.
            if(m_runeData.HpMod != 1.0f || m_runeData.HpAdd != 0.0f) {
                // The row toggled here sits three levels above the Text, so the prefab's hierarchy
                // depth matters; each stat row below uses the same offset. A rune with mod 1 and
                // add 0 leaves the stat unchanged, so its row is hidden.
                m_health.transform.parent.parent.parent.gameObject.SetActive(true);
                m_health.text = StatText(m_unitData.Health, m_runeData.HpMod, m_runeData.HpAdd, true);
            } else {
                m_health.transform.parent.parent.parent.gameObject.SetActive(false);
            }
        }

        if (m_damage != null) {
            if (m_runeData.DamageMod != 1.0f || m_runeData.DamageAdd != 0.0f) {
                m_damage.transform.parent.parent.parent.gameObject.SetActive(true);
                m_damage.text = StatText(m_bulletData.Damage, m_runeData.DamageMod, m_runeData.DamageAdd, true);
            } else {
                m_damage.transform.parent.parent.parent.gameObject.SetActive(false);
            }
        }

        if (m_aps != null) {
            if (m_runeData.AttacksPerSecondMod != 1.0f || m_runeData.AttacksPerSecondAdd != 0.0f) {
                m_aps.transform.parent.parent.parent.gameObject.SetActive(true);
                m_aps.text = StatText(m_unitData.AttacksPerSecond, m_runeData.AttacksPerSecondMod, m_runeData.AttacksPerSecondAdd, false);
            } else {
                m_aps.transform.parent.parent.parent.gameObject.SetActive(false);
            }
        }

        if (m_armor != null) {
            if (m_runeData.ArmorMod != 1.0f || m_runeData.ArmorAdd != 0.0f) {
                m_armor.transform.parent.parent.parent.gameObject.SetActive(true);
                m_armor.text = StatText(m_unitData.Armor, m_runeData.ArmorMod, m_runeData.ArmorAdd, true);
            } else {
                m_armor.transform.parent.parent.parent.gameObject.SetActive(false);
            }
        }

        if (m_critical != null && m_criticalRoot != null) {
            // The crit chance and multiplier are shown when the rune changes either of them. The
            // multiplier is shown as a bonus over 1x, so 1.5 becomes 50%.
            if (m_runeData.CriticalValueMul != 1.0f || m_runeData.CriticalValueAdd != 0.0f ||
                m_runeData.CriticalChanceMul != 1.0f || m_runeData.CriticalChanceAdd != 0.0f) {
                m_criticalRoot.SetActive(true);
                m_criticalMultiplierRoot.SetActive(true);

                float baseMult = m_bulletData.CriticalHitValueMul;
                float val = m_bulletData.CriticalChance;

                // Unlike StatText, crit and evade show the resulting value rather than the gain,
                // with add applied after scaling. Example: base multiplier 2, rune mul 1.25 and
                // add 0 give 2.5, which is passed on as 1.5.
                float multiplier = m_runeData.CriticalValueMul * baseMult + m_runeData.CriticalValueAdd;
                float chance = m_runeData.CriticalChanceMul * val + m_runeData.CriticalChanceAdd;

                m_critical.text = UIBehaviour.FactorToPercentageString(chance, false);
                m_criticalMultiplier.text = UIBehaviour.FactorToPercentageString(multiplier - 1.0f, true);
            } else {
                m_criticalRoot.SetActive(false);
                m_criticalMultiplierRoot.SetActive(false);
            }
        }

        if(m_evade != null) {
            if (m_runeData.EvadeChanceMul != 1.0f || m_runeData.EvadeChanceAdd != 0.0f) {
                m_evade.transform.parent.parent.parent.gameObject.SetActive(true);
                m_evadeReductionRoot.SetActive(true);

                // Evade chance and damage factor follow the same rule, mul times base plus add.
                float evade = m_runeData.EvadeChanceMul * m_unitData.EvadeChance + m_runeData.EvadeChanceAdd;
                float red = m_runeData.EvadeDamageFactorMul * m_unitData.EvadeDamageFactor + m_runeData.EvadeDamageFactorAdd;

                m_evade.text = UIBehaviour.FactorToPercentageString(evade, true);
                // The damage factor is passed on as 2 - red: red 0.75 passes 1.25, and red 1
                // passes 1.
                m_evadeReduction.text = UIBehaviour.FactorToPercentageString(1.0f - (red - 1.0f), false);
            } else {
                m_evadeReductionRoot.SetActive(false);
                m_evade.transform.parent.parent.parent.gameObject.SetActive(false);
            }
        }

        // Units with no strong-against type are treated as healers and get the heal badge.
        SetupHealing(m_unitEntityData?.StrongAgainst == UnitEntityData.WeakStrongAgainstType.None);

        if(m_specialIconPlace != null) {
            m_specialIconPlace.gameObject.SetActive(m_runeEntityData.SpecialBehaviour);

            if (m_runeEntityData.SpecialBehaviour) {
                if(m_specialName != null) {
                    m_specialName.text = LocalizationKit.Loc._(m_runeEntityData.EffectNameId);
                    m_specialName.gameObject.SetActive(true);
                }

                if(m_noEffectPanel != null) {
                    m_noEffectPanel.SetActive(false);
                }

                // Once the rune's XP tier reaches EffectTier - 1, the next tier label (tier + 1)
                // shows as unlocked, or none from tier 2 up. Below that point, tier 0 shows the
                // EffectTier - 1 label as locked and other tiers show none. Example: EffectTier 2
                // with tier 0 calls SpecialSetupTier(1, true); EffectTier 1 with tier 0 calls
                // SpecialSetupTier(1, false).
                var tier = m_runeEntityData.GetTierForXp(m_rune.Xp, PhoenixGame.RuneManager);

                if(tier >= m_runeEntityData.EffectTier - 1) {
                    if(tier < 2) {
                        SpecialSetupTier(tier + 1, false);
                    } else {
                        SpecialSetupTier(-1, false);
                    }
                } else {
                    if(tier == 0) {
                        SpecialSetupTier(m_runeEntityData.EffectTier - 1, true);
                    } else {
                        SpecialSetupTier(-1, true);
                    }
                }

                // Not guarded by a flag the way the unit icon is, so this load starts on every
                // call with a special rune.
                StartCoroutine(SetupIconCoroutine(m_runeEntityData.EffectIconPath, m_specialIconPlace));
            } else {
                if(m_specialName != null) {
                    m_specialName.gameObject.SetActive(false);
                }

                if (m_noEffectPanel != null) {
                    m_noEffectPanel.SetActive(true);
                }

                SpecialSetupTier(-1, false);
            }
        }

    }

    /// <summary>
    /// A non-negative tier leaves exactly the label at that index active. -1 leaves the labels
    /// untouched and hides the unlock bar. An empty array makes the call do nothing, which also
    /// keeps the index 0 accesses below in range.
    /// </summary>
    private void SpecialSetupTier(int tier, bool locked) {
        if (m_specialUnlockTiers.Length == 0) {
            return;
        }

        if(tier >= 0) {
            m_specialUnlockTiers[0].transform.parent.gameObject.SetActive(true);

            for (int i = 0; i < m_specialUnlockTiers.Length; ++i) {
                m_specialUnlockTiers[i].gameObject.SetActive(tier == i);
            }

            if(m_specialUnlockAtBar != null) {
                m_specialUnlockAtBar.SetActive(locked);
            }
        } else {
            if(m_specialUnlockAtBar != null) {
                m_specialUnlockAtBar.SetActive(false);
            }
        }

        // The final visibility of the labels' parent follows locked alone, whatever tier was
        // given, so the activation earlier in this method is overridden here.
        m_specialUnlockTiers[0].transform.parent.gameObject.SetActive(locked);
    }

    /// <summary>
    /// Waits for the framework's prefab coroutine for iconPlace to finish. The cast relies on the
    /// framework instance being of that type.
    /// </summary>
    private IEnumerator SetupIconCoroutine(AssetPath iconPath, Transform iconPlace) {
        PhoenixGameFramworkBehavior framework = PhoenixGameFramworkBehavior.Instance as PhoenixGameFramworkBehavior;

        yield return StartCoroutine(framework.CreatePrefabCoroutine(iconPath, iconPlace));
    }

    /// <summary>
    /// Keeps exactly one of the two badges active and sets the matching localized label. Does
    /// nothing unless all three widgets are assigned.
    /// </summary>
    private void SetupHealing(bool isHealer) {
        if (m_damageImage == null || m_healImage == null || m_damageHealLabel == null) {
            return;
        }

        m_damageImage.SetActive(isHealer == false);
        m_healImage.SetActive(isHealer);

        m_damageHealLabel.text = isHealer ? LocalizationKit.Loc._("Icon_Healing") : LocalizationKit.Loc._("Icon_Damage");
    }
}
