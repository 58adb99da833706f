using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script controling unit icon in victory screen, which shows unit reward picture with count and name of that unit.
/// </summary>
public class UIVictoryScreenUnitIconBehaviour : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.UI.Text m_numberText;

    [SerializeField]
    private UnityEngine.UI.Text m_nameText;

    /// <summary>
    /// Initialize unit icon with unit data and count of that unit in reward.
    /// </summary>
    /// <param name="ued">Unit data for current reward unit</param>
    /// <param name="count">Count of units in reward</param>
    public void Initialize(Phoenix.UnitEntityData ued, int count)
    {
        if (m_numberText != null)
        {
            // Shows the count with an "x" prefix, e.g. count 3 gives "x3"; zero or negative counts
            // are shown unchanged.
            m_numberText.text = "x" + (count).ToString();
        }

        if (m_nameText != null)
        {
            // ued is used only here, so a null ued fails only when a name label is assigned.
            m_nameText.text = LocalizationKit.Loc._(ued.DisplayNameId);
        }
    }
}
