using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework.Unity;

/// <summary>
/// UI behaviour of Solo mode.
/// </summary>
public class UISoloModePopUpBehaviour : UIPopUpWindowBehaviour {

  [SerializeField]
  private Text m_starsUnlocked;

  /// <summary>
  /// Cancel icon sprite.
  /// </summary>
  public Sprite CancelImg;

  /// <summary>
  /// Gets the current chapter.
  /// </summary>
  /// <value>The current chapter.</value>
  public int CurrentChapter { get { return m_currentChapter; } }
  private int m_currentChapter;

  private Transform m_chapters;

  /// <summary>
  /// Gets or sets a value indicating whether this <see cref="UISoloModePopUpBehaviour"/> debug ids.
  /// </summary>
  /// <value><c>true</c> if debug ids; otherwise, <c>false</c>.</value>
  public bool DebugIds;

  /// <summary>
  /// Gets or sets the star count.
  /// </summary>
  /// <value>The star count.</value>
  public int StarCount
  {
    get { return m_starCount; }
    set
    {
      m_starCount = value;
      UpdateStarCount();
    }
  }
  private int m_starCount;

  /// <summary>
  /// Updates the star count.
  /// </summary>
  private void UpdateStarCount()
  {
    if (m_starsUnlocked != null)
    {
      m_starsUnlocked.text = "x" + m_starCount.ToString();
    }
  }

  /// <summary>
  /// Initialize the specified popUpManager, popUpInitParams and popupName.
  /// </summary>
  /// <param name="popUpManager">Pop up manager.</param>
  /// <param name="popUpInitParams">Init parameters.</param>
  /// <param name="popupName">Popup name.</param>
  public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
  {		
    base.Initialize(popUpManager, popUpInitParams, popupName);

    SetTitle("Solo missions");
    SetBackgroundEnabled(false);

    m_chapters = transform.FindChild("Chapters");

    UpdateWindow();

    // The first UpdateWindow runs with the old star count; this recalculates for the current
    // chapter and the second call shows it.
    m_starCount = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager.CalculateStarsForChapter(m_currentChapter);

    UpdateWindow();

    return true;
  }

  /// <summary>
  /// Updates the window.
  /// </summary>
  public void UpdateWindow()
  {
    UpdateStarCount();

    var currentChapterData = PhoenixGame.SoloChapterManager.GetDataByIndex(m_currentChapter);

    SetTitle("Chapter undefined");

    if(currentChapterData == null || m_chapters == null)
    {
      return;
    }

    SetTitle(currentChapterData.Title);

    for (int i = 0; i < m_chapters.childCount; i++)
    {
      var child = m_chapters.GetChild(i);

      // Exactly one chapter child is shown, the one whose sibling index equals the chapter index;
      // the others are hidden.
      child.gameObject.SetActive(i == m_currentChapter);
    }

    RefreshChests();
  }

  /// <summary>
  /// Refreshs the chests.
  /// </summary>
  private void RefreshChests()
  {
    var runes = transform.Find("AdventureRunes");

    if(runes == null)
    {
      return;
    }

    var chests = runes.GetComponentsInChildren<UIChapterChestBehaviour>();

    for (int i = 0; i < chests.Length; i++)
    {
      chests[i].Initialize();
    }
  }

  /// <summary>
  /// Raises the enable event.
  /// </summary>
  private void OnEnable()
  {
    // OnEnable can run before a player exists or outside the playing state, so the refresh waits
    // for both.
    if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player == null)
      return;

    if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.GlobalGameState != PhoenixGame.GameState.EditMode)
      return;

    UpdateWindow();
  }

  /// <summary>
  /// Move to next chapter.
  /// </summary>
  public void NextChapter()
  {
    // There is no upper bound here; an index past the data leaves the "Chapter undefined" title
    // and hides every chapter child.
    m_currentChapter++;

    m_starCount = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager.CalculateStarsForChapter(m_currentChapter);

    UpdateWindow();
  }

  /// <summary>
  /// Move to previous chapter.
  /// </summary>
  public void PrevChapter()
  {
    // The index never goes below zero, and at zero nothing is recalculated or redrawn.
    if (m_currentChapter <= 0)
    {
      m_currentChapter = 0;
    }
    else
    {
      m_currentChapter--;

      m_starCount = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager.CalculateStarsForChapter(m_currentChapter);

      UpdateWindow();
    }
  }
}
