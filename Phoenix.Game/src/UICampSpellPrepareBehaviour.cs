/*
 * Displays one spell deck slot in one of two modes. Initialize shows the slot as filled, empty or
 * locked at a given value and tints the frame by spell category; its change button and icon then
 * open the spell selection pop-up for that slot. PrepareForSelection instead shows a candidate
 * spell whose change button writes it into the slot and closes the pop-up. Both modes rebuild the
 * icon through SetupIcon, which clears the old icon children and loads the new prefab in a
 * coroutine before SetupButtons binds the click handlers.
 */
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UICampSpellPrepareBehaviour : MonoBehaviour
{
	[SerializeField]
	private Text m_name;

	[SerializeField]
	private Transform m_iconParent;

	[SerializeField]
	private Button m_changeBtn;

	[SerializeField]
	private GameObject m_emptyContent;

	[SerializeField]
	private GameObject m_activeContent;

	[SerializeField]
	private Image m_frame;

	[SerializeField]
	private Material m_greyOutMat;

	[SerializeField]
	private Text m_infoText;

	[SerializeField]
	private AudioClip m_clickSound;

	[SerializeField]
	private Color[] m_categoryColors;

	/// <summary>
	/// -1 means no spell; Initialize and SetupButtons treat it as the empty marker.
	/// </summary>
	private int m_spellEntityId = -1;

	private int m_slot = -1;

	/// <summary>
	/// -1 means not locked; any other value is shown in the unlock text and greys out the frame.
	/// </summary>
	private int m_locked = -1;

	/// <summary>
	/// Set by PrepareForSelection so that SetupButtons leaves the change button's selection
	/// listeners in place.
	/// </summary>
	private bool m_selectionMode;

	private void Start()
	{
	}

	public void PrepareForSelection(int slotId, int seId)
	{
		m_spellEntityId = seId;
		m_slot = slotId;
		// The mode is set before the validity check, so even an invalid slot or spell marks the
		// widget as being in selection mode.
		m_selectionMode = true;
		if (m_spellEntityId == -1 || m_slot < 0)
		{
			return;
		}
		if (m_activeContent != null)
		{
			m_activeContent.SetActive(value: true);
		}
		if (m_iconParent != null)
		{
			m_iconParent.gameObject.SetActive(value: true);
		}
		if (m_emptyContent != null)
		{
			m_emptyContent.SetActive(value: false);
		}
		SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID(m_spellEntityId);
		if (spellEntityData != null)
		{
			if (m_name != null)
			{
				m_name.text = LocalizationKit.Loc._(spellEntityData.DisplayNameId);
			}
			SetupIcon(spellEntityData);
		}
		if (m_changeBtn == null)
		{
			return;
		}
		m_changeBtn.onClick.RemoveAllListeners();
		m_changeBtn.onClick.AddListener(delegate
		{
			// seId is captured from this call, but m_slot is read at click time, so a later change
			// to the field changes the target slot.
			ActionButton("g_setSpellInDeck " + seId + " " + m_slot);
		});
		// Runs after the deck command and closes the selection pop-up.
		m_changeBtn.onClick.AddListener(delegate
		{
			ActionButton("g_popPopUp");
		});
	}

	/// <summary>
	/// Switches back to display mode; the empty and locked look is set here, while the empty text
	/// is written later by SetupButtons.
	/// </summary>
	public void Initialize(int slot, int seId = -1, int locked = -1)
	{
		m_locked = locked;
		m_selectionMode = false;
		m_slot = slot;
		m_spellEntityId = seId;
		if (m_spellEntityId == -1)
		{
			if (m_activeContent != null)
			{
				m_activeContent.SetActive(value: false);
			}
			if (m_iconParent != null)
			{
				m_iconParent.gameObject.SetActive(value: false);
			}
			if (m_emptyContent != null)
			{
				m_emptyContent.SetActive(value: true);
			}
			if (m_locked > -1)
			{
				if (m_infoText != null)
				{
					m_infoText.text = string.Format(LocalizationKit.Loc._("Shop_UnlockAt"), m_locked);
				}
				if (m_frame != null)
				{
					m_frame.material = m_greyOutMat;
				}
			}
		}
		else
		{
			if (m_activeContent != null)
			{
				m_activeContent.SetActive(value: true);
			}
			if (m_iconParent != null)
			{
				m_iconParent.gameObject.SetActive(value: true);
			}
			if (m_emptyContent != null)
			{
				m_emptyContent.SetActive(value: false);
			}
		}
		SpellEntityData spellEntityData = PhoenixGame.SpellEntityManager.FindDataByID(m_spellEntityId);
		if (spellEntityData != null)
		{
			if (m_name != null)
			{
				m_name.text = LocalizationKit.Loc._(spellEntityData.DisplayNameId);
			}
			// The category's enum value indexes m_categoryColors; when there are fewer colors than
			// that value, the frame color is left unchanged.
			if (m_frame != null && m_categoryColors != null && m_categoryColors.Length > (int)spellEntityData.SpellCategory)
			{
				m_frame.color = m_categoryColors[(int)spellEntityData.SpellCategory];
			}
			SetupIcon(spellEntityData);
		}
	}

	/// <summary>
	/// With a level set, the icon comes from the spell data at GetLevel(level + 1), so level 0
	/// looks up GetLevel(1); with level -1 the entity's own icon is used.
	/// </summary>
	private void SetupIcon(SpellEntityData sed)
	{
		int level = sed.Level;
		DalviVan.AssetPath assetPath = null;
		if (level != -1)
		{
			SpellData spellData = PhoenixGame.SpellsDataManager.FindDataByID(sed.GetLevel(level + 1));
			if (spellData != null)
			{
				assetPath = spellData.MainIconPath;
			}
		}
		else
		{
			assetPath = sed.MainIconPath;
		}
		// Old icons are destroyed before the new one is loaded; Object.Destroy takes effect at the
		// end of the frame.
		for (int i = 0; i < m_iconParent.childCount; i++)
		{
			Object.Destroy(m_iconParent.GetChild(i).gameObject);
		}
		StartCoroutine(SetupIconCoroutine(assetPath));
	}

	private IEnumerator SetupIconCoroutine(DalviVan.AssetPath iconPath)
	{
		PhoenixGameFramworkBehavior phoenixGameFramworkBehavior = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		// SetupButtons runs only after the prefab coroutine finishes, and it also runs when
		// nothing is loaded.
		if ((bool)m_iconParent && iconPath != null)
		{
			yield return StartCoroutine(phoenixGameFramworkBehavior.CreatePrefabCoroutine(iconPath, m_iconParent));
		}
		SetupButtons();
	}

	private void SetupButtons()
	{
		if (m_spellEntityId == -1)
		{
			if (m_locked == -1)
			{
				if (m_infoText != null)
				{
					m_infoText.text = LocalizationKit.Loc._("UI_Empty");
				}
			}
			else
			{
				if (m_infoText != null)
				{
					m_infoText.text = string.Format(LocalizationKit.Loc._("Shop_UnlockAt"), m_locked);
				}
				if (m_frame != null)
				{
					m_frame.material = m_greyOutMat;
				}
			}
		}
		else
		{
			if (m_iconParent == null || m_iconParent.childCount < 1)
			{
				return;
			}
			// The last child of m_iconParent is taken as the icon; if it has no Image, no handlers
			// are bound.
			Image component = m_iconParent.GetChild(m_iconParent.childCount - 1).GetComponent<Image>();
			if (component == null)
			{
				return;
			}
			Button button = m_iconParent.GetChild(m_iconParent.childCount - 1).GetComponent<Button>();
			if ((bool)component && button == null)
			{
				// A Button is added when missing so that the icon itself becomes clickable.
				button = component.gameObject.AddComponent<Button>();
			}
			// In selection mode the change button keeps the listeners set by PrepareForSelection.
			if (m_changeBtn != null && !m_selectionMode)
			{
				m_changeBtn.onClick.RemoveAllListeners();
				m_changeBtn.onClick.AddListener(delegate
				{
					ActionButton("g_pushPopUp spellToEquip prepWindow " + m_slot);
				});
			}
			if (button != null)
			{
				button.onClick.RemoveAllListeners();
				button.onClick.AddListener(delegate
				{
					ActionButton("g_pushPopUp spellToEquip prepWindow " + m_slot);
				});
			}
		}
	}

	private void ActionButton(string cmd)
	{
		GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine(cmd);
		if (m_clickSound != null)
		{
			UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
		}
	}
}
