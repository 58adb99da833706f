/*
 * Fills one member row of the guild contribution list: a 1-based position, the name, and a fame or
 * XP contribution value. Rows for the non-total view also show the member's share of the guild's
 * sum as a green percentage. forXP chooses between XP and fame, and all chooses between the total
 * and non-total fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGuildContribMemberBarBehaviour : MonoBehaviour
{
    [SerializeField]
    private Text m_nr;
    [SerializeField]
    private Text m_contribution;
    [SerializeField]
    private Text m_name;

    public void Initialize(Phoenix.GuildMemberData member, int posOnList, uint fullContrib, uint fullXP, bool all, bool forXP)
    {
        uint fullValue = forXP ? fullXP : fullContrib;

        if (m_nr != null)
        {
            m_nr.text = (posOnList + 1).ToString() + ".";
        }
        if (m_name != null)
        {
            m_name.text = member.Name;
        }

        // Odd positions hide the row's Image so that rows alternate.
        Image listImage = GetComponent<Image>();
        if ((posOnList % 2 == 1) && (listImage != null))
        {
            listImage.enabled = false;
        }

        if (m_contribution != null)
        {
            uint val = all ? member.FameContribTotal : member.FameContrib;
			if (forXP)
			{
				val = all ? member.XpTotalContribution : member.XpContribution;
			}
            m_contribution.text = val.ToString();
            // The percentage appears only for non-total values, because the sums passed in are
            // built from non-total fields. A zero sum gives 0% rather than dividing by zero. For
            // example, 30 out of 120 shows "(25%)".
            if (!all)
            {
                float contributionValue = 0;
                if (fullValue == 0)
                {
                    contributionValue = 0;
                }
                else
                {
                    contributionValue = (float)val / fullValue;
                }

                m_contribution.text += "<color=#00ff00> (" + Mathf.RoundToInt(contributionValue * 100) + "%)</color>";
            }
        }
    }
}
