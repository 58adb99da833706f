using System;
using UnityEngine;
using UnityEngine.UI;

using DalviVan;
using Phoenix;
using LocalizationKit;

/// <summary>
/// Draws 'league' ticket leage title stuff for tags in the lower league page elements
/// </summary>
public class UILeagueTitleItem : MonoBehaviour
{
    /// <summary>
    /// Shows the range from minLeaguePoints to minLeaguePoints plus the league total, e.g. 1000 and
    /// 500 give "1000-1500" plus the localized label.
    /// </summary>
    public void Initialize( LeagueData leagueData, int minLeaguePoints )
    {
        // Both text fields are optional; the title is looked up by TitleId in the localization
        // table.
        if ( m_leagueTitle != null )
        {
            m_leagueTitle.text = Loc._( leagueData.TitleId );
        }

        var total_points = minLeaguePoints + leagueData.GetTotalPoints();

        if ( m_leaguePoints != null )
        {
            var root = String.Format( "{0}-{1} {2}", minLeaguePoints, total_points, Loc._( "Label_Points" ) );

            m_leaguePoints.text = root;
        }
    }

    /// <summary>
    /// element for the title of league
    /// </summary>
    [SerializeField]
    private Text m_leagueTitle;

    /// <summary>
    /// element for the points range of the league
    /// </summary>
    [SerializeField]
    private Text m_leaguePoints;
}
