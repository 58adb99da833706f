/*
 * Drives one chapter button on the chapter selection screen. On Start it reads the chapter's
 * unlock state and star totals from the solo manager, fills the labels, and grays out images for
 * locked or unknown chapters. Clicking an unlocked chapter either opens the storage-full pop-up
 * and hides the adventure map, or asks the game to choose that chapter. The chest indicator is
 * shown only for an unlocked chapter with chests to collect, and it is refreshed only after Start
 * has set m_initialized.
 */
using DalviVan;
using DalviVan.GameFramework.Unity;
using DalviVan.Utils;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

class UIChapterButton : MonoBehaviour 
{
    #region private variables

    [SerializeField]
    private Text        m_chapterNumber;
    [SerializeField]
    private Text        m_chapterTitle;
    [SerializeField]
    private GameObject  m_lockIcon;
    [SerializeField]
    private GameObject  m_starIcon;
    [SerializeField]
    private Text        m_starLabel;
    [SerializeField]
    private Image[]     m_imagesToGray;
    [SerializeField]
    private Material    m_grayoutMaterial;
    [SerializeField]
    private GameObject m_chestIndicator;

    private bool        m_isUnlocked    = false;
    private bool        m_initialized   = false;

    /// <summary>
    /// m_chapterIndex is the zero-based position used for the displayed number and the title key,
    /// while m_chapterId selects the chapter data and unlock state.
    /// </summary>
    public int m_chapterIndex           = -1;

    [SerializeField]
    private int         m_chapterId     = -1;
    #endregion

    #region unity methods

    void Start()
    {
        var player = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player;
        if (player == null)
            return;

        var soloManager = player.SoloManager;
        if(soloManager == null)
            return;

        // For an unknown chapter ID, the images are grayed and m_initialized stays false, so the
        // chest indicator is never updated.
        if (PhoenixGame.SoloChapterManager.FindDataByID(m_chapterId) == null)
        {
            GrayoutImages();
            return;
        }

        m_isUnlocked = soloManager.IsChapterUnlocked(m_chapterId);

        if (m_chapterNumber)
        {
            m_chapterNumber.text = string.Format(Loc._("Play_Chapter"), m_chapterIndex + 1);
        }

        if (m_chapterTitle)
        {
            m_chapterTitle.gameObject.SetActive(m_isUnlocked);
            // The title key uses the one-based index, so index 2 reads "Title_Chapter3".
            m_chapterTitle.text = string.Format(Loc._("Title_Chapter" + (m_chapterIndex + 1).ToString()));
        }

        if(m_lockIcon)
        {
            m_lockIcon.SetActive(!m_isUnlocked);
        }

        if (m_starIcon)
        {
            m_starIcon.SetActive(m_isUnlocked);
        }

        if (m_starLabel)
        {
            m_starLabel.gameObject.SetActive(m_isUnlocked);
            // Shows collected stars over the chapter maximum, for example "7/15".
            m_starLabel.text = soloManager.CalculateStarsForChapter(m_chapterId).ToString() + "/" + soloManager.MaxStarsForChapter(m_chapterId).ToString();
        }

        if(!m_isUnlocked)
        {
            GrayoutImages();
        }

        m_initialized = true;

        UpdateChestIndicator();
    }

    /// <summary>
    /// Swaps each image's material for the gray one; null entries are skipped.
    /// </summary>
    void GrayoutImages()
    {
        foreach(var it in m_imagesToGray)
        {
            if(it != null)
                it.material = m_grayoutMaterial;
        }
    }


    #endregion

    #region public methods

    public void Click()
    {
        if (m_isUnlocked)
        {
            // When storage is full, the chapter ID is passed as a parameter to the storage-full
            // pop-up instead of the chapter being opened.
            if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.IsStorageFull())
            {
                GameFrameworkBehavior<PhoenixGame>.Instance.ExecuteCommand(string.Format("g_pushPopUp maxStorageReached " + m_chapterId.ToString()));
                UIBehaviour.Instance.ShowAdventureMap(false);
            }
            else
            {
                GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.InvokeChooseChapter(m_chapterId);
            }
        }
    }

    public int ChapterID { get { return m_chapterId; } }

    /// <summary>
    /// Hides the indicator first so it never shows stale state. Before Start has run,
    /// UpdateChestIndicator returns early and the indicator stays hidden.
    /// </summary>
    private void OnEnable()
    {
        if(m_chestIndicator != null)
        {
            m_chestIndicator.SetActive(false);
        }

        UpdateChestIndicator();
    }

    private void UpdateChestIndicator()
    {
        var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || !m_initialized ||
            game.Player == null ||
            game.Player.SoloManager == null ||
            m_chapterId == SoloChapterData.NullChapter)
            return;

        if (PhoenixGame.SoloChapterManager.FindDataByID(m_chapterId) == null)
            return;

        // Requires the chapter to be unlocked as well as to have a chest waiting, so locked
        // chapters never show the indicator.
        var targetState = m_isUnlocked && game.Player.SoloManager.IsAnyChestToCollectFromChapter(m_chapterId);

        if(m_chestIndicator != null)
        {
            m_chestIndicator.SetActive(targetState);
        }
    }

    #endregion
}
