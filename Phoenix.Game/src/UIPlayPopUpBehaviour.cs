/*
 * Fills the Play pop-up: it sets up the title bar, shows the first solo chapter's number and the
 * stars earned against the maximum, and toggles the PvP and event panels. It returns false when
 * the first chapter's data is missing.
 */
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIPlayPopUpBehaviour : UIPopUpWindowBehaviour {

    [SerializeField]
    private GameObject m_pvpLockedPanel;
    [SerializeField]
    private GameObject m_pvpUnlockedPanel;
    [SerializeField]
    private GameObject m_noEventsPanel;
    [SerializeField]
    private GameObject m_eventsPanel;

    [SerializeField]
    private Text m_chapterText;
    [SerializeField]
    private Text m_chapterProgressText;
    [SerializeField]
    private Text m_pvpText;
    [SerializeField]
    private Text m_pvpProgressText;

    public override bool Initialize( UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "" )
    {
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        base.Initialize( popUpManager, popUpInitParams, popupName );
        
        SetTitle( Loc._( "Title_Play" ) );

        SetTitleBarEnabled( true );
        // The title text stays visible through the title bar, while the main title image is hidden
        // and only the close button is offered.
        SetTitleBarMainEnabled( false );
        SetBackgroundEnabled( false );
        SetBackButtonEnabled( false );
        SetCloseButtonEnabled( true );
        SetBackgroundAlpha( 0.9f );

        // Always the first chapter, shown one-based as chapter 1.
        int chapterIndex = 0;

        SoloChapterData chapterData = PhoenixGame.SoloChapterManager.GetDataByIndex( chapterIndex );

        if ( chapterData == null )
            return false;

        if ( m_chapterText != null )
        {
            m_chapterText.text = string.Format( Loc._( "Play_Chapter" ), chapterIndex + 1 );
        }

        int starsInChapter = pGameInstance.Player.SoloManager.CalculateStarsForChapter( chapterData.ID );

        if ( m_chapterProgressText != null )
        {
            int levelsInChapter = 0;

            for ( int i = 0; i < PhoenixGame.SoloMapsManager.ItemsCount; i++ )
            {
                // Each map in the chapter adds three possible stars, so a chapter of five maps
                // shows "x/15".
                if ( PhoenixGame.SoloMapsManager.GetDataByIndex( i ).Chapter == chapterData.ID )
                    levelsInChapter += 3;
            }

            m_chapterProgressText.text = starsInChapter.ToString() + "/" + levelsInChapter.ToString();
        }

        // Both flags are fixed at false, so the unlocked PvP panel and the events panel are shown
        // and their counterparts hidden.
        bool pvpLocked = false;

        if ( m_pvpLockedPanel != null )
            m_pvpLockedPanel.SetActive( pvpLocked );

        if ( m_pvpUnlockedPanel != null )
            m_pvpUnlockedPanel.SetActive( !pvpLocked );

        bool pvpEvent = false;

        if ( m_noEventsPanel != null )
            m_noEventsPanel.SetActive( pvpEvent );
        if ( m_eventsPanel != null )
            m_eventsPanel.SetActive( !pvpEvent );

        // The league label and the progress number are filled from these literal values, not from
        // player data.
        string leagueName = "Noob League";

        if ( m_pvpText != null )
            m_pvpText.text = string.Format( Loc._( "Play_League" ), leagueName);


        int pvpRankIndex = 413;

        if ( m_pvpProgressText != null )
            m_pvpProgressText.text = pvpRankIndex.ToString();

        return true;
    }
}
