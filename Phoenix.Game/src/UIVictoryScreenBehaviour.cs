/*
 * Builds and runs the end-of-battle popup: it reads the finished battle from the game's
 * BattleManager and picks the win or lose layout, music, title, chests, reward keys and the star
 * count for the Animator. It then starts coroutines that count up the loot, lay out icons for the
 * troops used and, in PvP, fill the rank bar and fill in fame and league points. Initialize must
 * run first, because it caches the Animator, AudioSource, tutorial flag, storage-full flag and
 * chest flag that the later steps read. Pressing OK picks the next popup or mode switch through
 * queued command lines, hides the 3D pieces and fades the screen to black.
 */
using System.Collections.Generic;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Facebook.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI component of victory screen popup.
/// </summary>
public class UIVictoryScreenBehaviour : UIPopUpWindowBehaviour
{
    #region c&d
    // Internal
    private Animator  m_animator;
    /// <summary>
    /// Filled in only when OK is pressed and the battle granted a rune; its ID goes into the queued
    /// youDiscovered popup command.
    /// </summary>
    private RuneEntityData m_runeEntityData;
    /// <summary>
    /// True when a non-PvP battle gave neither a rune nor an item reward; OnOKButtonPressed reads
    /// it to decide whether to move straight on.
    /// </summary>
    private bool m_wasMissionChestCollected = false;
    private bool m_isTutorial   = false;
    private AudioSource m_audioSource;
    /// <summary>
    /// Set once in Initialize: true only when storage is full and no rune was granted.
    /// </summary>
    private bool m_isStorageFull = false;
    
    // Inspector
    [SerializeField]
    private UnityEngine.UI.Text m_windowTitle;
    [SerializeField]
    private GameObject m_casualtiesPanel;
    [SerializeField]
    private GameObject[] m_animatedChick;
    [SerializeField]
    private GameObject m_animatedStars;

    [SerializeField]
    private Image[] m_stars = new Image[3];

    [SerializeField]
    private GameObject m_unitBg;

    [SerializeField]
    private GameObject m_noUnitLostText;

    [SerializeField]
    private Text[] m_lootResourceCounters = new Text[3];

    [SerializeField]
    private Image m_blackBackground;

    [SerializeField]
    private GameObject[] m_chests;

    [SerializeField]
    private GameObject m_okButton;

    /// <summary>
    /// Seconds each loot counter takes to run from zero to its final value.
    /// </summary>
    [SerializeField]
    private float m_maxCounterTime = 3.0f;
    /// <summary>
    /// Seconds each loot counter waits before it starts counting.
    /// </summary>
    [SerializeField]
    private float m_countingInitialDelay = 2.0f;
    /// <summary>
    /// Horizontal gap between the centres of neighbouring troop icons in the casualties panel.
    /// </summary>
    [SerializeField]
    private float m_iconSpacing = 200.0f;

    /// <summary>
    /// Particle prefabs indexed like the loot counters; only indices 0 and 1 are used.
    /// </summary>
    [SerializeField]
    private GameObject[] m_resParticlesPrefabs = new GameObject[2];
    /// <summary>
    /// Fraction of a counter's final value between particle bursts; 0.1 gives roughly ten bursts
    /// over one count.
    /// </summary>
    [SerializeField]
    private float m_particleSpawnPerPart = 0.1f;

    [SerializeField]
    private GameObject m_chest3d;
    [SerializeField]
    private GameObject m_winContent;
    [SerializeField]
    private GameObject m_looseContent;
    /// <summary>
    /// Seconds the glow fade takes; the second-step content and OK button appear when it ends.
    /// </summary>
    [SerializeField]
    private float m_firstStepTime = 3.0f;
    [SerializeField]
    private GameObject m_secondStepContent;
    [SerializeField]
    private float m_fadeoutTime = 2.0f;
    [SerializeField]
    private AudioClip m_initialSound;
    [SerializeField]
    private AudioClip m_starEarned;
    [SerializeField]
    private AudioClip m_lootClip;
    [SerializeField]
    private AudioClip m_clickSound;
    
    [SerializeField]
    private GameObject m_silverKey;
    [SerializeField]
    private GameObject m_goldKey;
    [SerializeField]
    private GameObject m_keysRoot;
    [SerializeField]
    private GameObject m_storageFullText;
    [SerializeField]
    private Text m_keyInfo;

    /// <summary>
    /// 3D unit icons loaded by Create3DIcon, kept so that OK can hide them.
    /// </summary>
    private List<GameObject> m_3dIcons = new List<GameObject>();

    [SerializeField]
    private GameObject m_pvpReward;
    [SerializeField]
    private GameObject m_pvpLost;
    [SerializeField]
    private Text m_pvpLeaguePointsLost;
    [SerializeField]
    private Text m_pvpScore;
    [SerializeField]
    private Image m_pvpRankProgress;
    [SerializeField]
    private Transform m_pvpRankIconPlace;
    [SerializeField]
    private Text m_pvpLeaguePoints;
    [SerializeField]
    private Text m_playerRankLabel;
    [SerializeField]
    private Text m_playerNewRankLabel;
    [SerializeField]
    private Text m_fameLabel;
    [SerializeField]
    private GameObject m_pvpFame;
    /// <summary>
    /// Seconds for each fill pass of the PvP rank bar; a rank-up runs two passes.
    /// </summary>
    [SerializeField]
    private float m_pvpRankProgressFillTime = 3.0f;
    /// <summary>
    /// Multiplier applied to the casualties panel's current scale when more than three troop types
    /// were used.
    /// </summary>
    [SerializeField]
    private float m_overThreeSlotsPanelScale = 0.9f;

    /// <summary>
    /// Shown only when ReplayKit is available and StopRecording succeeds in Initialize.
    /// </summary>
    [SerializeField]
    private GameObject m_shareRecordingButton;

    /// <summary>
    /// Hash of the Pulse trigger, computed once so that each particle burst can reuse it.
    /// </summary>
    private int m_pulseTriggerHash = Animator.StringToHash("Pulse");
    #endregion

    /// <summary>
    /// UI initialization function. Must be called to initialize this component.
    /// Note: it is a UI AsyncPrefabInstantiator interface requirement.
    /// </summary>
    /// <param name="popupName">instance name of this popup window.</param>
    /// <param name="popUpManager">reference to the manager of this popup.</param>
    /// <param name="popUpInitParams">params passed to popup while creation.</param>
    /// <returns>true if instance is OK.</returns>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Returns false when the game has no scene or BattleManager, and also when the casualties
        // panel is missing. In the second case the loot counters have already started, but the
        // troop icons and PvP setup do not run.
        base.Initialize(popUpManager, popUpInitParams, popupName);

        // Cached because OnOKButtonPressed and the chest logic both branch on the tutorial flag.
        m_isTutorial = TutorialEngine.Instance.IsTutorial;

        m_animator = GetComponent<Animator>();
        m_audioSource = GetComponent<AudioSource>();
        if(m_audioSource != null && UIBehaviour.Instance != null)
        {
            m_audioSource.outputAudioMixerGroup = UIBehaviour.Instance.GetUIAudioGroup();
        }
        // Plays through the shared UI player in PlaySound, not through this popup's own
        // AudioSource.
        PlaySound(m_initialSound);

        SetTitleBarEnabled(false);
        SetCloseButtonEnabled(false);
        SetBackButtonEnabled(false);
        SetBackgroundEnabled(false);

        // The && short-circuits, so StopRecording is called only when ReplayKit is available.
        m_shareRecordingButton.SetActive(ReplayKit.Available && ReplayKit.StopRecording());

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game.Scene == null || game.BattleManager == null)
        {
            return false;
        }

        // A rune reward cancels the storage-full state, so the warning text and chest component
        // removal apply only to battles without a rune.
        m_isStorageFull = game.IsStorageFull() && game.BattleManager.RuneIdReward == 0;
        if (m_isStorageFull && m_storageFullText != null)
        {
            m_storageFullText.SetActive(true);
        }

        switch(game.BattleManager.WhoWon)
        {
            case BattleManager.BattleWonPlayer.Attacker:
                if(MusicPlayer.Instance != null)
                {
                    MusicPlayer.Instance?.OverrideMusic(MusicPlayer.Instance.BattleWonMusic, MusicPlayer.Instance.BattleWonMusicURL);
                }

                if (m_windowTitle != null)
                {
                    m_windowTitle.text = "BattleUI_Victory".Loc();
                }

                if(m_animatedStars != null && m_animatedStars.GetComponent<Animation>() != null)
                {
                    m_animatedStars.GetComponent<Animation>().Play();
                }

                if(m_chests != null)
                {
                    if(game.BattleManager.InPvp == false)
                    {
                       
                        // chestIndex is fixed at 0, so only the first chest is shown. The
                        // collected flag and the 3D chest state come out the same on every pass.
                        for(int i = 0; i < m_chests.Length; ++i)
                        {
                            int chestIndex = 0;
                            m_wasMissionChestCollected = game.BattleManager.RuneIdReward == 0 && game.BattleManager.ItemReward == 0;
                            m_chest3d.SetActive(!m_wasMissionChestCollected);
                            m_chests[i].SetActive(i == chestIndex);

                            // With full storage, every chest loses its
                            // UIVictoryScreenChestBehaviour, which leaves only the shown chest
                            // model.
                            if(m_isStorageFull){
                                Destroy(m_chests[i].GetComponent<UIVictoryScreenChestBehaviour>());
                            }
                        }
                    }
                    else
                    {
                        // In PvP no mission chest is shown at all.
                        for(int i = 0; i < m_chests.Length; ++i)
                        {
                            m_chests[i].SetActive(false);
                        }
                    }
                }

                // HandleUiElements calls StopAllCoroutines, so it runs before the loot, troop and
                // PvP coroutines below are started and does not cancel them.
                HandleUiElements(true);

                break;
            case BattleManager.BattleWonPlayer.Defender:
                if(MusicPlayer.Instance != null)
                {
                    MusicPlayer.Instance?.OverrideMusic(MusicPlayer.Instance.BattleLostMusic, MusicPlayer.Instance.BattleLostMusicURL);
                }

                if (m_windowTitle != null)
                {
                    m_windowTitle.text = "BattleUI_Fail".Loc();
                }

                HandleUiElements(false);
                break;
            // A battle with no winner is shown with the victory layout and music.
            case BattleManager.BattleWonPlayer.NoOne:
                if(MusicPlayer.Instance != null)
                {
                    MusicPlayer.Instance?.OverrideMusic(MusicPlayer.Instance.BattleWonMusic, MusicPlayer.Instance.BattleWonMusicURL);
                }

                if(m_windowTitle != null)
                {
                    m_windowTitle.text = "BattleUI_Victory".Loc();
                }

                HandleUiElements(true);
                break;
            default:
                break;
        }
        
        // The tutorial hides the 3D chest whatever the battle result.
        if(m_isTutorial && m_chest3d != null)
        {
            m_chest3d.gameObject.SetActive(false);
        }

        if(m_animator != null)
        {
            // Drives the star animation states with the battle score.
            m_animator.SetInteger("StarCount", game.BattleManager.TotalScore);
        }

        SetupKeys();
        
        // Only the first two counters are animated. With stars, the value is the attacker's loot
        // times the PvP multiplier, floored, minus the defender's loot: 1000 at 1.5 minus 200
        // gives +1300. With no stars, PvP shows the defender's loot as a negative number and other
        // battles show 0.
        for (int i = 0; i < 2; ++i)
        {
            if(m_lootResourceCounters[i] != null)
            {
                StartCoroutine(CountUpTo(m_lootResourceCounters[i], (game.BattleManager.TotalScore > 0 ? Mathf.FloorToInt(game.BattleManager.LootCollectedByAttacker(i) * GetMultiplier()) - game.BattleManager.LootCollectedByDefender(i) : (game.BattleManager.InPvp ? -game.BattleManager.LootCollectedByDefender(i) : 0)), m_resParticlesPrefabs[i]));
            }
        }

        if(m_casualtiesPanel == null)
        {
            return false;
        }
        
        StartCoroutine(LoadTroopsUsed(game));

        if(m_blackBackground != null)
        {
            m_blackBackground.gameObject.SetActive(false);
        }

        // The PvP panels need both the player's PvP mode data and the reward panel to be present.
        if(game.BattleManager.InPvp && game.Player.PvPMode != null && m_pvpReward != null)
        {
            if(m_pvpScore != null)
            {
                m_pvpScore.text = "+" + game.BattleManager.TotalScore.ToString();
            }
            StartCoroutine(SetupPvPProgressCoroutine());

            // The same league-points value fills the gain label and, on a loss, the lost-points
            // label; the sign prefix is added only for positive numbers.
            int leaguePointsAdded = game.BattleManager.AttackerLeaguePoints;
            if(m_pvpLeaguePoints != null)
            {
                m_pvpLeaguePoints.text = (leaguePointsAdded > 0 ? "+" : "") + leaguePointsAdded.ToString();
            }

            if(game.BattleManager.WhoWon == BattleManager.BattleWonPlayer.Defender)
            {
                if(m_pvpLeaguePointsLost != null)
                {
                    m_pvpLeaguePointsLost.text = (leaguePointsAdded > 0 ? "+" : "") + leaguePointsAdded.ToString();
                }

                StartCoroutine(SetupLostPvPProgress());
            }
        }
        return true;
    }
    
    /// <summary>
    /// Shows the PvP loss panel three seconds after the popup opens.
    /// </summary>
    private System.Collections.IEnumerator SetupLostPvPProgress(){
        yield return new WaitForSeconds(3);
        
        if(m_pvpLost != null){
            m_pvpLost.SetActive(true);
        }
    }

    /// <summary>
    /// Loot multiplier for the counters: the PvP attacker bonus from game data in PvP, otherwise 1.
    /// </summary>
    private float GetMultiplier()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(game == null)
        {
            return 1.0f;
        }

        if(game.BattleManager.InPvp)
        {
            return PhoenixGame.CurrentGameData.PvPAttackerMultiplierBonus;
        }

        return 1.0f;
    }

    /// <summary>
    /// Waits five seconds, then shows the PvP reward panel and starts the rank-bar fill and fame
    /// setup.
    /// </summary>
    private System.Collections.IEnumerator SetupPvPProgressCoroutine()
    {
        yield return new WaitForSeconds(5);
        m_pvpReward.SetActive(true);
        SetupPvPProgress();
    }

    /// <summary>
    /// Waits one frame before building the troop list. For each slot, the unit data, entity data
    /// and use count go into three parallel lists at the same index.
    /// </summary>
    private System.Collections.IEnumerator LoadTroopsUsed(PhoenixGame game)
    {
        yield return null;
        
        List<UnitData> unitsUsed = new List<UnitData>();
        List<int> unitsUsedCount = new List<int>();
        List<UnitEntityData> unitEntitiesUsed = new List<UnitEntityData>();

        for(int i = 0; i != game.Player.UnitSlotsManager.Slots.Count; ++i)
        {
            if(game.Player.UnitSlotsManager.Slots[i] != null)
            {
                UnitActionSlot unitSlot = game.Player.UnitSlotsManager.Slots[i] as UnitActionSlot;
                if(unitSlot != null)
                {
                    BuildingData buildingData = unitSlot.GetOriginalBuildingData();
                    if(unitSlot.GetBuildingData() != null)
                    {
                        int usedUnitsOnSlot = unitSlot.TotalUses;

                        // Slots that were never used are left out, so each icon stands for a troop
                        // type the player actually spent.
                        if(usedUnitsOnSlot > 0)
                        {                          
                            unitsUsed.Add(unitSlot.GetUnitData());
                            unitEntitiesUsed.Add(unitSlot.GetUnitEntityData());
                            unitsUsedCount.Add(usedUnitsOnSlot);
                        }
                    }
                }
            }
        }

        if(m_noUnitLostText != null){
            m_noUnitLostText.SetActive(unitsUsed.Count == 0);
        } 

        // With more than three troop types, the panel's current scale is multiplied once by
        // m_overThreeSlotsPanelScale.
        RectTransform rectTransform = m_casualtiesPanel.GetComponent<RectTransform>();

        // Check if the player used more than 3 units
        if(unitsUsed.Count > 3)
        {
            // Decrease the entire Panel scale to fit more units
            rectTransform.localScale = new Vector3(m_overThreeSlotsPanelScale * rectTransform.localScale.x, 
                                                   m_overThreeSlotsPanelScale * rectTransform.localScale.y, 
                                                   m_overThreeSlotsPanelScale * rectTransform.localScale.z);
        }

        float centerX = rectTransform.sizeDelta.x;
        float totalIconsWidth = ((unitsUsed.Count - 1) * m_iconSpacing);

        // This works out to minus half the total icon width, which centres the row on the panel's
        // middle. With three icons 200 apart the offset is -200, so the icons sit at -200, 0 and
        // 200.
        float offsetLeft = (centerX - totalIconsWidth) /2.0f - centerX /2.0f;

        for(int i = 0; i < unitsUsed.Count; ++i)
        {
            // Each icon waits one frame after it is created and waits for its 3D model to finish
            // loading before the next icon starts, so icons appear one after another.
            GameObject icon = Instantiate(m_unitBg);

             yield return null;
            
            icon.SetActive(true);

            UIVictoryScreenUnitIconBehaviour behaviour = icon.GetComponent<UIVictoryScreenUnitIconBehaviour>();
            if(behaviour != null)
            {
                behaviour.Initialize(unitEntitiesUsed[i], unitsUsedCount[i]);

                RectTransform iconRectTransform = icon.GetComponent<RectTransform>();
                if(iconRectTransform != null)
                {
                    
                    iconRectTransform.anchoredPosition = new Vector2(offsetLeft + i * m_iconSpacing, 0.0f);
                    
                    // Parented with worldPositionStays false, so the anchored position set above
                    // is kept relative to the panel.
                    icon.transform.SetParent(m_casualtiesPanel.transform, false);
                }

                Transform iconPlaceTransform = icon.transform.FindChild("Icon");
                yield return StartCoroutine(Create3DIcon(unitsUsed[i].MainIconPath, iconPlaceTransform));
            }
        }
    }

    /// <summary>
    /// Hides both key icons, then shows the silver or gold key and its description when the
    /// battle's item reward is one of the two chest keys. With no item reward the whole keys group
    /// is hidden.
    /// </summary>
    private void SetupKeys()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if (m_silverKey == null || m_goldKey == null)
        {
            return;
        }

        m_silverKey.SetActive(false);
        m_goldKey.SetActive(false);

        if (game.BattleManager.ItemReward == 0)
        {
            m_keysRoot.SetActive(false);
            return;
        }

        // The item's Name chooses the key; any other name leaves both keys hidden but the keys
        // group still visible.
        ItemData itemData = PhoenixGame.ItemDataManager.FindDataByID(game.BattleManager.ItemReward);

        if (itemData.Name == "WeakChestKey")
        {
            m_silverKey.SetActive(true);
            m_keyInfo.text = "Victory_SilverKey_Desc".Loc();
        }
        else if (itemData.Name == "StrongChestKey")
        {
            m_goldKey.SetActive(true);
            m_keyInfo.text = "Victory_GoldKey_Desc".Loc();
        }
    }
    
    /// <summary>
    /// used to hide and show the win/loose content in the popup
    /// </summary>
    /// <param name="won">Indicates if the game has been won or lost</param>
    private void HandleUiElements(bool won)
    {
        // Returns before doing anything when either content root is missing. Otherwise it stops
        // every coroutine on this component, shows the win or lose content and starts fading that
        // content's glow child. With no glow child the fade does not start, so the second-step
        // content and OK button are not shown from here.
        if (m_winContent == null || m_looseContent == null)
        {
            return;
        }

        // Stop the running animations
        StopAllCoroutines();

        if (won)
        {
            m_winContent.SetActive(true);
            
            // Animate First Step Content (Remove the sparkeling light)
            var glow = m_winContent.transform.FindChild("glow");
            if (glow == null)
            {
                return;
            }
            StartCoroutine(HandleGlowFading(glow.gameObject));
        }
        else
        {
            m_looseContent.SetActive(true);

            // Animate First Step Content (Remove the sparkeling light)
            var glow = m_looseContent.transform.FindChild("glow");
            if (glow == null)
            {
                return;
            }
            StartCoroutine(HandleGlowFading(glow.gameObject));
            
            if(m_chest3d != null){
                m_chest3d.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// used for gradually removing the light glow from the victory screen
    /// </summary>
    /// <param name="obj">the glowing game object</param>
    private System.Collections.IEnumerator HandleGlowFading(GameObject obj)
    {
        // Fades every Image and Text under the glow object together, lowering alpha by deltaTime
        // divided by m_firstStepTime each frame. With m_firstStepTime of 3, the fade lasts about
        // three seconds; a value of 0 falls back to a rate of 1 per second.
        Image[] img = obj.GetComponentsInChildren<Image>();
        Text[] txt  = obj.GetComponentsInChildren<Text>();

        var alpha = 1.0f;
        
        if (txt != null && txt.Length != 0)
        {
            alpha = img[0].color.a;
        }

        if (txt != null && txt.Length != 0)
        {
            alpha = img[0].color.a;
        }

        var stepFactor = m_firstStepTime != 0 ? 1.0f / m_firstStepTime : 1.0f;
        while (alpha > 0 )
        {
            for (var i = 0; i < txt.Length; i++)
            {
                var cc = txt[i].color;
                cc.a = alpha;
                txt[i].color = cc;
            }

            for (var i = 0; i < img.Length; ++i)
            {
                var cc = img[i].color;
                cc.a = alpha;
                img[i].color = cc;
            }

            alpha -= Time.deltaTime * stepFactor;

            yield return new WaitForEndOfFrame();
        }

        // When the fade finishes, the second step appears: the second-step content and the OK
        // button.
        if(m_secondStepContent != null)
        {
            m_secondStepContent.SetActive(true);
        }

        if (m_okButton != null)
        {
            m_okButton.SetActive(true);
        }

    }

    /// <summary>
    /// create the icon 3d interpretation
    /// </summary>
    /// <param name="assetPath">the asset path</param>
    /// <param name="parent">the parent transform</param>
    private System.Collections.IEnumerator Create3DIcon(AssetPath assetPath, Transform parent)
    {
        // Loads the prefab asynchronously under the given parent and keeps the new instance so
        // that OK can hide it later.
        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();

        // Create the item prefab
        PhoenixGameFramworkBehavior gameBehaviour = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        yield return StartCoroutine(gameBehaviour.CreatePrefabCoroutine(assetPath, parent, result));
        if (result.asset != null)
        {
            m_3dIcons.Add(result.asset);
        }
    }
    #region I/F

    /// <summary>
    /// button press event of OK.
    /// </summary>
    public void OnOKButtonPressed()
    {
        // Decides what follows the popup, then hides the casualties panel, chest, chicks and 3D
        // icons and fades to black.
        PlaySound(m_clickSound); 

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(game == null)
        {
            return;
        }

        if(m_casualtiesPanel != null)
        {
            m_casualtiesPanel.SetActive(false);
        }
            // Outside PvP, a rune reward first queues a youDiscovered popup appended after this
            // one. A defender win or the tutorial then moves on: the tutorial reloads the player
            // map and closes all popups, and a loss goes to the free-squads check. A victory moves
            // on only if there was no reward or storage is full; otherwise nothing further is
            // queued here.
            if(game.BattleManager.InPvp == false)
            {
            if(game.BattleManager.RuneIdReward != 0)
            {
                m_runeEntityData = PhoenixGame.RuneEntityManager.FindDataByID(game.BattleManager.RuneIdReward);
                if(m_runeEntityData != null)
                {
                    game.CommandsManager.QueueCommandLine("g_appendPopUp youDiscovered " + m_runeEntityData.ID.ToString() + " victoryScreen");
                }
            }
            if(game.BattleManager.WhoWon == BattleManager.BattleWonPlayer.Defender || m_isTutorial == true)
            {
                 if(m_isTutorial == true)
            {
                TutorialEngine.Instance.LoadPlayerMap();
                game.CommandsManager.QueueCommandLine("g_popAllPopUps");
            }else{
                CheckFreeSquadsObtained();
            }
                    
            }
            else if(m_wasMissionChestCollected || m_isStorageFull)
            {
                CheckFreeSquadsObtained();
            }
        }else{
            // PvP battles always go to the free-squads check.
            CheckFreeSquadsObtained();
        }

        if(m_chest3d != null){
            m_chest3d.SetActive(false);
        }

        for(int i = 0; i < m_animatedChick.Length; ++i)
        {
            m_animatedChick[i].SetActive(false);
        }

        // hide the 3d icons that were loaded
        for (int i = 0; i < m_3dIcons.Count; ++i)
        {
            m_3dIcons[i].SetActive(false);
        }

        // The fade runs on this component, so it keeps running while the popup stays active.
        StartCoroutine(BlackOut(m_fadeoutTime));
    }

    /// <summary>
    /// button press event of Share replay
    /// </summary>
    public void OnShareRecordingButtonPressed()
    {
        ReplayKit.ShowPreview();
    }

    /// <summary>
    /// go to edit mode and closes all popups
    /// </summary>
    private void GoToEditMode()
    {
        // Gets the current game and, if there is one, hands over to the static overload.
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(game == null)
        {
            return;
        }

        GoToEditMode(game);
    }

    /// <summary>
    /// Chooses the next screen. When there are free squads, the freeSquads popup opens. Otherwise
    /// the first reward ID from the last collected PvP rewards is passed to the pvpRewards popup,
    /// and with no rewards the game switches to edit mode.
    /// </summary>
    private void CheckFreeSquadsObtained()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if(game == null)
        {
            return;
        }

        if(game.Player.FreeSquads.UnitsCount == 0)
        {
            List<int> rewardsProvided = game.Player.PvPManager.LastCollectedRewards;
            if(rewardsProvided == null || rewardsProvided.Count == 0)
            {
                GoToEditMode(game);
            }
            else
            {
                game.CommandsManager.QueueCommandLine("g_pushPopUp pvpRewards " + rewardsProvided[0]);
            }
        }
        else
        {
            game.CommandsManager.QueueCommandLine("g_pushPopUp freeSquads");
        }
        
    }

    /// <summary>
    /// Throws away any ReplayKit recording when ReplayKit is available, then queues the switch to
    /// edit mode followed by closing all popups, in that order.
    /// </summary>
    private static void GoToEditMode(PhoenixGame game)
    {
        if(ReplayKit.Available)
        {
            ReplayKit.Discard();
        }

        game.CommandsManager.QueueCommandLine("g_switchMode edit");
        game.CommandsManager.QueueCommandLine("g_popAllPopUps");
    }

    #endregion
    /// <summary>
    /// Only waits the given number of seconds.
    /// </summary>
    private System.Collections.IEnumerator ShowCollectButton(float fullTime)
    {
        yield return new WaitForSeconds(fullTime);
    }
    
    /// <summary>
    /// Counts the label from 0 to value over m_maxCounterTime after an initial delay, with a sign
    /// prefix for values of zero or more. A particle burst spawns each time c divided by the step
    /// size changes: 1300 with a 0.1 step gives a step of 130 and about ten bursts. For zero or
    /// negative values the step is not positive, so no particles spawn and no loop sound plays.
    /// </summary>
    private System.Collections.IEnumerator CountUpTo(Text text, int value, GameObject particlesPrefab)
    {
        yield return new WaitForSeconds(m_countingInitialDelay);
        if(value > 0)
        {
            LoopSound(m_lootClip);
        }
        float fullTime  = m_maxCounterTime;
        float startTime = Time.time;
        int   c = 0;
        int prevHundret = 0;
        int particleSpawnPer = Mathf.RoundToInt(m_particleSpawnPerPart * value);

        while (Time.time - startTime < fullTime)
        {
            // calculate the current value in time passed
            c = Mathf.RoundToInt(((Time.time - startTime) / fullTime) * value);

            // Each burst is parented to the label, destroyed after eight seconds, and fires the
            // Pulse trigger on the nearest Animator above the label.
            if(particleSpawnPer > 0 && prevHundret != c / particleSpawnPer)
            {
                prevHundret = c / particleSpawnPer;
                if(particlesPrefab != null)
                {
                    GameObject newParticle = (GameObject)Instantiate(particlesPrefab);
                    newParticle.transform.SetParent(text.transform, false);
                    Destroy(newParticle, 8.0f);
                    Animator animator = text.GetComponentInParent<Animator>();
                    if(animator != null)
                    {
                        animator.SetTrigger(m_pulseTriggerHash);
                    }
                }
            }

            // asign the current value to the text
            text.text = (c >= 0 ? "+" : "") + c;
            yield return new WaitForEndOfFrame();
        }
        
        // asign the final value to the text
        c = Mathf.RoundToInt(value);
        // Sets the exact final value, since the last frame of the loop can fall short of it.
        text.text = (c >= 0 ? "+" : "") + c;

        if(text.GetComponent<Animation>())
        {
            text.GetComponent<Animation>().Play();
        }
        // Both counters share m_audioSource, so whichever counter finishes first stops the loop
        // sound for both.
        LoopStop();
    }
    
    /// <summary>
    /// used to black out the whole victory screen
    /// </summary>
    /// <param name="fullTime">the full time of fading</param>
    private System.Collections.IEnumerator BlackOut(float fullTime)
    {
        // Fades a black overlay from clear to opaque over fullTime, with alpha equal to the
        // fraction of time passed: halfway through, alpha is 0.5. It finishes on solid black, and
        // a fullTime of 0 goes straight to black.
        if (m_blackBackground == null)
        {
            yield break;
        }

        m_blackBackground.gameObject.SetActive(true);
        var startTime = Time.time;

        while (Time.time - startTime < fullTime)
        {
            var factor = (fullTime - (Time.time - startTime)) / fullTime;
            m_blackBackground.color = new Color(0, 0, 0, (1.0f-factor));

            yield return new WaitForSeconds(0.001f);
        }

        m_blackBackground.color = Color.black;
    }
    #region sounds
    /// <summary>
    /// play a given sound
    /// </summary>
    /// <param name="clip">the audio clip</param>
    private void PlaySound(AudioClip clip)
    {
        // One-shot clips go through the global UI player at full volume; a null clip is ignored.
        if (clip == null)
        {
            return;
        }

        UIBehaviour.Instance.PlaySound(clip, 1.0f);
    }

    /// <summary>
    /// Loops the clip on this popup's own AudioSource, which Initialize routes to the UI mixer
    /// group.
    /// </summary>
    private void LoopSound(AudioClip clip)
    {
        if(m_audioSource == null || clip == null)
        {
            return;
        }
        m_audioSource.clip = clip;
        m_audioSource.loop = true;
        m_audioSource.Play();
    }

    /// <summary>
    /// Clears the loop flag and clip so the AudioSource is left in its idle state.
    /// </summary>
    private void LoopStop()
    {
        m_audioSource.Stop();
        m_audioSource.loop = false;
        m_audioSource.clip = null;
    }
    #endregion

    /// <summary>
    /// Public entry point that plays the star-earned clip through PlaySound.
    /// </summary>
    public void PlayStarEarned()
    {
        PlaySound(m_starEarned);
    }

    /// <summary>
    /// Compares rank progress for the star count before this battle (total stars minus this
    /// battle's score, at least 0) with progress for the current total. If the earlier factor is
    /// larger, the bar wrapped into a new rank: 0.8 before and 0.2 now plays the rank-up fill.
    /// Otherwise the bar fills straight from the earlier value to the new one.
    /// </summary>
    private void SetupPvPProgress()
    {
        if(m_pvpRankProgress == null)
        {
            return;
        }

        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        PvPProgressData prevRankData = null;
        PvPProgressData curRankData = null;

        int pvpStarsWithoutBattle = Mathf.Max(0, game.Player.PvPManager.PvPStarCount - game.BattleManager.TotalScore);

        // curRankData receives the rank for the stars before the battle and prevRankData the rank
        // for the current total; they are passed in that order.
        float prevValue = UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out curRankData, pvpStarsWithoutBattle);
        float value = UIRewardsScreenPopUpBehaviour.GetPvPProgressFactor(out prevRankData);
        if(m_playerRankLabel != null)
        {
            m_playerRankLabel.text = curRankData.TitleId.Loc();
        }

        if(prevValue > value)
        {
            StartCoroutine(FillUpPvPProgressNewRank(curRankData, prevRankData, m_pvpRankProgress, prevValue, value, m_pvpRankProgressFillTime));
        }
        else if(m_pvpRankProgress != null)
        {
            StartCoroutine(FillUpPvPProgress(prevRankData, m_pvpRankProgress, prevValue, value, m_pvpRankProgressFillTime));
        }

        SetupFame();

        // League points are shown only when leagues are unlocked for the player and a league is in
        // progress.
        bool isLeagueVisible = game.Player.PvPManager.AreLeaguesUnlocked() && game.LeagueManager.IsLeagueInProgress();
        if(m_pvpLeaguePoints != null)
        {
            m_pvpLeaguePoints.transform.parent.gameObject.SetActive(isLeagueVisible);
        }
    }

    /// <summary>
    /// The first rank argument is the rank before the battle and the second is the rank after it.
    /// The bar fills to 1 under the old rank, then the new-rank label appears and the title
    /// changes, and finally the bar fills from 0 to the new value under the new rank.
    /// </summary>
    private System.Collections.IEnumerator FillUpPvPProgressNewRank(PvPProgressData prevRank, PvPProgressData currentRank, Image pvpRankProgress, float prevValue, float value, float time)
    {
        Animator animator = m_playerNewRankLabel.GetComponentInParent<Animator>();
        if(animator != null)
        {
            animator.SetTrigger("rankup");
        }

        yield return StartCoroutine(FillUpPvPProgress(prevRank, m_pvpRankProgress, prevValue, 1.0f, m_pvpRankProgressFillTime));

        if(m_playerNewRankLabel != null)
        {
            m_playerNewRankLabel.gameObject.SetActive(true);
        }
        if(m_playerRankLabel != null)
        {
            m_playerRankLabel.text = currentRank.TitleId.Loc();
        }

        yield return StartCoroutine(FillUpPvPProgress(currentRank, m_pvpRankProgress, 0.0f, value, m_pvpRankProgressFillTime));
    }

    /// <summary>
    /// Loads the rank's big icon first and waits for it, then moves fillAmount linearly. Filling
    /// from 0.2 to 0.6 over 3 seconds reads 0.4 at 1.5 seconds, and the bar ends exactly on value.
    /// </summary>
    private System.Collections.IEnumerator FillUpPvPProgress(PvPProgressData currentRank, Image pvpRankProgress, float prevValue, float value, float time)
    {
        if(m_pvpRankIconPlace != null && currentRank != null)
        {
            yield return StartCoroutine(SetupIconCoroutine(currentRank.BigIconPath, m_pvpRankIconPlace));
        }

        float startTime = Time.time;

        while (Time.time - startTime < time)
        {
            pvpRankProgress.fillAmount = prevValue + (value - prevValue) * ((Time.time - startTime)  / time)  ;                

            yield return new WaitForEndOfFrame();
        }

        pvpRankProgress.fillAmount = value;
    }


    /// <summary>
    /// shortened version of unit/deck slot icon setup
    /// </summary>
    /// <param name="assetPath">the asset path to the icon prefab</param>
    /// <param name="iconContainer">the container where icon should be creted</param>
    private System.Collections.IEnumerator SetupIconCoroutine(AssetPath assetPath, Transform iconContainer)
    {
        // Clear the previous prefab
        int childCount = iconContainer.childCount;
        for (int i = 0; i < childCount; ++i)
        {
            Destroy(iconContainer.GetChild(0).gameObject);
        }

        // Loads the icon prefab under the container and waits until the load finishes.
        PhoenixGameFramworkBehavior gameBehaviour = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;

        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
        yield return StartCoroutine(gameBehaviour.CreatePrefabCoroutine(assetPath, iconContainer, result));
    }

    /// <summary>
    /// Fame is shown only for guild members; without a guild its parent is hidden. A score of 0 or
    /// less shows +0. Otherwise GuildFame is indexed by score minus one, so 3 stars reads
    /// GuildFame[2].
    /// </summary>
    private void SetupFame()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if(game == null || m_pvpFame == null || m_fameLabel == null)
        {
            return;
        }

        if(game.Player.GuildID == 0)
        {
            m_fameLabel.transform.parent.gameObject.SetActive(false);
            return;
        }

        if(game.BattleManager.TotalScore <= 0)
        {
            m_fameLabel.text = "+0";
            return;
        }

        m_fameLabel.text = "+" + (PhoenixGame.CurrentGameData.GuildFame[game.BattleManager.TotalScore - 1]);
    }

    /// <summary>
    /// Always refuses to be popped, so the popup closes only through the commands queued from the
    /// OK button.
    /// </summary>
    public override bool CanBePopped()
    {
        return false;
    }
}
