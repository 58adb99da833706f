/*
 * Shows one mail entry in a rewards list with its localized title and hides its collect button.
 * Subclasses can override SetupMessage and Collect to add behaviour.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;

public class UIRewardsItemBehaviour : MonoBehaviour
{
	[SerializeField]
	protected Text m_nameLabel;
	[SerializeField]
	protected GameObject m_collectButton;
	protected MailData m_mailData;
	protected UIInboxPopUpBehaviour m_parentPopup;
	public virtual void Initialize(MailData mail, UIInboxPopUpBehaviour parentPopup)
	{
		m_mailData = mail;
		m_parentPopup = parentPopup;
		SetupMessage();
	}
	protected virtual void SetupMessage()
	{
		if (m_mailData == null)
		{
			return;
		}
		if (m_nameLabel != null)
		{
			m_nameLabel.text = LocalizationKit.Loc._(m_mailData.Title);
		}
		if (m_collectButton != null)
		{
			m_collectButton.SetActive(value: false);
		}
	}
	/// <summary>
	/// Returns true only when this entry holds mail whose ID equals id; nothing is removed here.
	/// </summary>
	public bool RemoveId(ulong id)
	{
		if (m_mailData == null || m_mailData.ID != id)
		{
			return false;
		}
		return true;
	}
	public virtual void Collect()
	{
	}
}
