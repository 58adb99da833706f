/*
 * Hosts the rune shop pop-up. It initializes each configured panel, stacks the panels vertically,
 * and sizes the scroll content to fit. It relays chest hiding and the please-wait screen for the
 * panels. While enabled it listens for PopUpPopped and then shows every panel's chest again.
 * Refresh re-reads each panel's labels.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using UnityEngine;

public class UIRuneShopPopUpBehaviour : UIPopUpWindowBehaviour
{
	[SerializeField]
	private UIRuneShopPanelBehaviour[] m_panels;

	[SerializeField]
	private RectTransform m_contentRect;

	[SerializeField]
	public GameObject m_pleaseWaitScreen;

	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		// The base result is ignored, and this method always returns true.
		base.Initialize(popUpManager, popUpInitParams, popupName);
		SetTitle(LocalizationKit.Loc._("Title_RuneShop"));
		InitializePanels();
		UpdateHeight();
		return true;
	}

	private void InitializePanels()
	{
		for (int i = 0; i < m_panels.Length; i++)
		{
			m_panels[i].Initialize(this);
		}
	}

	private void OnEnable()
	{
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (instance != null)
		{
			instance.PopUpPopped += OnPopUpPopped;
		}
	}

	private void OnDisable()
	{
		PhoenixGame instance = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (instance != null)
		{
			instance.PopUpPopped -= OnPopUpPopped;
		}
	}

	public void UpdateHeight()
	{
		// The running offset starts at half the first panel's normal height. Each panel is placed
		// at the offset, which then grows by that panel's height. The content height is the final
		// offset minus the start. Heights 200 and 100 give positions 100 and 300, and a content
		// height of 300.
		float num = m_panels[0].GetNormalHeight() / 2f;
		for (int i = 0; i < m_panels.Length; i++)
		{
			m_panels[i].SetPosition(num);
			num += m_panels[i].GetHeight();
		}
		m_contentRect.sizeDelta = new Vector2(m_contentRect.sizeDelta.x, num - m_panels[0].GetNormalHeight() / 2f);
	}

	public void HideChests()
	{
		for (int i = 0; i < m_panels.Length; i++)
		{
			m_panels[i].HideChest();
		}
	}

	private void OnPopUpPopped()
	{
		for (int i = 0; i < m_panels.Length; i++)
		{
			m_panels[i].ShowChest();
		}
	}

	public void ShowPleaseWait(bool val)
	{
		if (m_pleaseWaitScreen != null)
		{
			m_pleaseWaitScreen.SetActive(val);
		}
	}

	public override void Refresh()
	{
		base.Refresh();
		for (int i = 0; i < m_panels.Length; i++)
		{
			m_panels[i].FillValues();
		}
	}
}
