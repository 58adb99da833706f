/*
 * Fills one league stage row from a LeagueStageData and a point offset. Initialize shows the
 * summed points and toggles the achieved background and progress slider against a fixed 450-point
 * threshold. It shows the silver and gold key counts only when they are positive. Reward icon
 * prefabs are loaded through coroutines, and icons with no path are hidden instead.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

using Phoenix;
using DalviVan.GameFramework.Unity;
using DalviVan;
using LocalizationKit;


/// <summary>
/// Draws 'league' ticket leage progress items in the lower league page elements
/// </summary>
public class UILeagueStageItem : MonoBehaviour
{
    /// <summary>
    /// element for displaying current accumulated stage points aka 10.500/450
    /// </summary>
    [SerializeField]
    private Text m_stagePoints;

    /// <summary>
    /// element for applying slide
    /// </summary>
    [SerializeField]
    private Slider m_progressSlider;

    /// <summary>
    /// 'background' element we use to deactivate when stage prizes are attained
    /// </summary>
    [SerializeField]
    private GameObject m_achievedBackground;

    /// <summary>
    /// SetKeys shows this object only when the stage gives at least one silver key; the gold key
    /// pair below works the same way.
    /// </summary>
    [SerializeField]
    private GameObject m_silverKey;

    [SerializeField]
    private Text m_silverKeyCount;

    [SerializeField]
    private GameObject m_goldKey;

    [SerializeField]
    private Text m_goldKeyCount;



    /// <summary>
    /// Passed as the target to the prefab loader, or hidden when the stage has no base reward icon
    /// path.
    /// </summary>
    [SerializeField]
    private Transform m_baseRewardIcon;

    [SerializeField]
    private Transform m_extraRewardIcon;






    public void Initialize( LeagueStageData stageData, int lastPoints )
    {
        var total_points = stageData.StagePoints + lastPoints;

        if ( m_stagePoints != null )
        {
            m_stagePoints.text = String.Format( "{0} {1}", total_points, Loc._( "Label_Points" ) );
        }

        // Fixed threshold. For example, StagePoints 400 plus lastPoints 100 gives 500, which
        // reaches 450, so the background is hidden and the slider spans 100 to 500 at value 450.
        int points_needed = 450;

        // The slider is only updated inside this check, so without a background object it keeps
        // its scene state.
        if ( m_achievedBackground != null )
        {
            // stage prizes not yet attained
            if ( points_needed > total_points )
            {
                // Below the threshold the slider gets range 0 to 1 at value 1, so it shows as
                // full.
                m_achievedBackground.SetActive( true );

                // address the slider while in this state 
                SetSlider( 0, 1, 1 );
            }
            else
            {
                SetSlider( lastPoints, total_points, points_needed );
                m_achievedBackground.SetActive( false );
            }
        }

        SetKeys( stageData.SilverKey, m_silverKey, m_silverKeyCount );
        SetKeys( stageData.GoldKey, m_goldKey, m_goldKeyCount );

        SetRewardIcon( stageData.RewardIconPath, m_baseRewardIcon );
        SetRewardIcon( stageData.SecondRewardIconPath, m_extraRewardIcon );
    }

    private void SetKeys(int keys, GameObject keyObject, Text keyCount)
    {
        if (keys <= 0)
        {
            keyObject.SetActive(false);
        }
        else
        {
            keyCount.text = keys.ToString();
            keyObject.SetActive(true);
        }
    }

    private void SetRewardIcon(AssetPath<GameObject> path, Transform iconPosition)
    {
        if(path == null)
        {
            iconPosition.gameObject.SetActive(false);
            return;
        }

        StartCoroutine(LoadIcon(path, iconPosition));
    }

    IEnumerator LoadIcon(AssetPath<GameObject> path, Transform target)
    {
        var pgf = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        var result = new AsyncPrefabLoadResult();

        yield return StartCoroutine(pgf.CreatePrefabCoroutine(path, target, result));

        // Clears the asset reference on the result object once the creation coroutine has
        // finished.
        result.asset = null;
    }



    private void SetSlider( int min, int max, int value )
    {
        if ( m_progressSlider == null )
        {
            return;
        }

        // A value below the range hides the slider, for example when lastPoints is already above
        // 450.
        if ( value < min )
        {
            m_progressSlider.gameObject.SetActive( false );

            return;
        }

        m_progressSlider.minValue = min;
        m_progressSlider.maxValue = max;
        m_progressSlider.value = value;

        m_progressSlider.gameObject.SetActive( true );
    }
}
