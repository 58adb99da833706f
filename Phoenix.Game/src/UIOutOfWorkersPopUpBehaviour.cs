/*
 * Pop-up shown when no builder is free. It either sells a new builder or offers to speed up the
 * building whose current action is cheapest to finish, then replays the action that was blocked.
 * Initialize reads the action type from the first parameter, stores the rest in
 * m_originalActionParams, and wires the single action button to RecruitWorkerCmd or
 * AccelerateCheapestAction. Each handler queues its own command and a pop-up close before
 * PerformOriginalAction queues the stored action, so the commands enter the queue in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;

public class UIOutOfWorkersPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_subTitle = null;
    [SerializeField]
    private Text m_message = null;
    [SerializeField]
    private Text m_price = null;

    [SerializeField]
    private Button m_actionButton = null;

    [SerializeField]
    private AudioClip m_clickSound = null;

    /// <summary>
    /// Holds the parameters that follow the action type, e.g. {"upgrade", "42"};
    /// PerformOriginalAction reads their layout.
    /// </summary>
    private List<string> m_originalActionParams = new List<string>();

    public override bool Initialize( UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "" )
    {
        base.Initialize( popUpManager, popUpInitParams, popupName );

        string actionType = "default";
        // Cleared so a reused pop-up does not replay the parameters of an earlier opening.
        m_originalActionParams.Clear();

        // get passed in arguments.
        if ( popUpInitParams != null && popUpInitParams.Length > 0 )
        {
            actionType = popUpInitParams[ 0 ];

            for ( int i = 1; i < popUpInitParams.Length; i++ )
                m_originalActionParams.Add( popUpInitParams[ i ] );
        }

        this.SetTitleBarEnabled( false );
        this.SetBackgroundEnabled( false );
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if ( pGameInstance == null || m_actionButton == null )
            return false;

        // Removes handlers left by an earlier Initialize, so one click runs a single action.
        m_actionButton.onClick.RemoveAllListeners();

        // Buying is offered only for "buy" while below the worker cap; "buy" at the cap, "default"
        // and any other type fall through to the acceleration offer.
        if ( actionType == "buy" && pGameInstance.Player.WorkerCount < PhoenixGame.CurrentGameData.MaxWorkerCount )
        {
            // add event listener
            m_actionButton.onClick.AddListener( () => { RecruitWorkerCmd(); } );

            if ( m_subTitle != null )
            {
                if ( string.IsNullOrEmpty( actionType ) || actionType == "default" )
                {
                    m_subTitle.text = Loc._( "Title_BuildersBusy" );
                }
                else if ( actionType == "buy" )
                {
                    m_subTitle.text = Loc._( "Title_MoreBuilders" );
                }
            }

            if ( m_message != null )
            {
                if ( string.IsNullOrEmpty( actionType ) || actionType == "default" )
                {
                    m_message.text = Loc._( "UI_RecruitBuilders" );
                }
                else if ( actionType == "buy" )
                {
                    m_message.text = Loc._( "UI_BuyBuilders" );
                }
            }

            if ( m_price != null )
            {
                m_price.text = PhoenixGame.CurrentGameData.WorkerPrice.ToString();
            }
        }
        else
        {
            // Example: params {"default", "upgrade", "42"} end up here, and a click queues the
            // acceleration, the pop-up close and then "g_performBuildingAction 42 upgrade".
            PhoenixActor buildingActor = pGameInstance.FindBuildingWithCheapestAction();

            // Returning false reports that the pop-up could not be set up; the same happens for a
            // missing game instance, button or building data.
            if ( buildingActor == null )
                return false;

            if ( m_subTitle != null )
            {
                m_subTitle.text = Loc._( "Title_BuildersBusy" );
            }

            if ( m_message != null )
            {
                BuildingEntityData buildingData = PhoenixGame.BuildingEntityManager.FindDataByID( buildingActor.PlayerMapBuilding.ID );

                if ( buildingData == null )
                    return false;

                string buildingName = Loc._( buildingData.DisplayNameId );
                m_message.text = string.Format( Loc._( "UI_FreeABuilder" ), buildingName );
            }

            if ( m_price != null )
            {
                // The price is based on the seconds left on the building's current action; a price
                // of zero shows the free label instead of a number.
                int cost = PhoenixGame.GetPriceForAccelerationInSeconds( buildingActor.GetTimeLeftToCompleteCurrentActionInSecond(), true );

                if ( cost == 0 )
                    m_price.text = Loc._( "UI_ForFree" );
                else
                    m_price.text = cost.ToString();
            }

            // The lambda captures the actor, so the unique ID is read when the button is clicked.
            m_actionButton.onClick.AddListener( () => { AccelerateCheapestAction( buildingActor.PlayerMapBuilding.UniqueID ); } );
        }

        return true;
    }

    public void OnCancel()
    {
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if ( pGameInstance == null )
            return;

        // Raises the game's building-canceled notification; this method does not queue a pop-up
        // close itself.
        pGameInstance.InvokeBuildingCanceled();
        PlaySound();
    }

    private void RecruitWorkerCmd()
    {
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if ( pGameInstance == null || m_actionButton == null )
            return;

        pGameInstance.CommandsManager.QueueCommandLine( "g_recruitBuilder" );
        pGameInstance.CommandsManager.QueueCommandLine( "g_popPopUp" );

        PerformOriginalAction();
        PlaySound();
    }

    private void AccelerateCheapestAction( int uniqueID )
    {
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if ( pGameInstance == null || m_actionButton == null )
            return;

        pGameInstance.CommandsManager.QueueCommandLine( "g_performBuildingAction " + uniqueID + " accelerate" );
        pGameInstance.CommandsManager.QueueCommandLine( "g_popPopUp" );

        PerformOriginalAction();
        PlaySound();
    }

    private void PerformOriginalAction()
    {
        PhoenixGame pGameInstance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        if ( pGameInstance == null )
            return;

        // Expects at least two entries for upgrade and remove, and four for build, which passes
        // three values through in order; an unknown action queues nothing.
        if ( m_originalActionParams.Count > 0 )
        {
            if ( m_originalActionParams[ 0 ] == "upgrade" )
            {
                pGameInstance.CommandsManager.QueueCommandLine( "g_performBuildingAction " + m_originalActionParams[ 1 ] + " upgrade" );
            }
            else if ( m_originalActionParams[ 0 ] == "remove" )
            {
                pGameInstance.CommandsManager.QueueCommandLine( "g_performBuildingAction " + m_originalActionParams[ 1 ] + " remove" );
            }
            else if ( m_originalActionParams[ 0 ] == "build" )
            {
                pGameInstance.CommandsManager.QueueCommandLine( "g_buildBuilding " + m_originalActionParams[ 1 ] + " " + m_originalActionParams[ 2 ] + " " + m_originalActionParams[ 3 ] );
            }
            else if ( m_originalActionParams[ 0 ] == "upgradeSelection" )
            {
                pGameInstance.CommandsManager.QueueCommandLine( "g_upgradeBuilding" );
            }
        }
    }

    public void PlaySound()
    {
        if ( m_clickSound != null )
        {
            UIBehaviour.Instance.PlaySound( m_clickSound );
        }
    }
}
