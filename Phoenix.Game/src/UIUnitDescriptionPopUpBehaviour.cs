/*
 * Fills a read-only info popup for one unit type. Initialize finds the unit's entity data either
 * from an entity ID or by scanning for a grid column and row. It then reads the player's level for
 * that unit, fetches that level's unit data and bullet data, and writes each wired text field. The
 * grid row chooses the class label and icon. The strong-against type chooses between the damage
 * and heal displays. A coroutine spawns the 3D preview under an anchor object. Initialize returns
 * false for malformed parameters or when the level data lookup fails.
 */
using DalviVan.GameFramework.Unity;
using LocalizationKit;
using Phoenix;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows stats and a 3D preview of one unit type, chosen either by grid position or by entity ID.
/// </summary>
public class UIUnitDescriptionPopUpBehaviour : UIPopUpWindowBehaviour
{
	[SerializeField] private Text m_class = null;
	[SerializeField] private Image[] m_classImages = null;

	[SerializeField] private Text m_health = null;
	[SerializeField] private Text m_damage = null;
	[SerializeField] private Text m_armor = null;
	[SerializeField] private Text m_speed = null;
	[SerializeField] private Text m_podReload = null;
	[SerializeField] private Text m_level = null;

	[SerializeField] private Text m_range = null;
	[SerializeField] private Text m_squadSize = null;
	[SerializeField] private Text m_squadCost = null;

	[SerializeField] private Text m_name = null;
	[SerializeField] private Text m_description = null;

	/// <summary>
	/// Anchor whose transform becomes the parent of the spawned 3D preview prefab.
	/// </summary>
	[SerializeField] private GameObject m_unitIconPosition = null;
	/// <summary>
	/// These two objects and the label are switched by the strong-against check near the end of
	/// Initialize.
	/// </summary>
	[SerializeField] private GameObject m_damageImage = null;
	[SerializeField] private GameObject m_healImage = null;
	[SerializeField] private Text m_damageHealLabel = null;

	public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
	{
		// At least two parameters are required. A third parameter, the entity ID, takes priority
		// over the column and row in the first two.
		if (popUpInitParams.GetLength(0) < 2) return false;

		base.Initialize(popUpManager, popUpInitParams, popupName);
		SetTitle("Title_InfoUnit".Loc());

		var game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (game == null) return false;

		var unlockEntity = default(UnlockEntity);
		var uedData = default(UnitEntityData);
		var unitData = default(UnitData);
		int menuX = -1;
		int menuY = -1;
		if (popUpInitParams.Length > 2)
		{
			int entityID = -1;
			// The ID must parse and be zero or more. The grid position is then read from its data,
			// so the class row logic below works for both input forms.
			if (!int.TryParse(popUpInitParams[2], out entityID) || entityID < 0) return false;
			uedData = PhoenixGame.UnitEntityManager.FindDataByID(entityID);
			menuX = uedData.MenuOrderX;
			menuY = uedData.MenuOrderY;
		}
		else
		{
			if (!int.TryParse(popUpInitParams[0], out menuX) || !int.TryParse(popUpInitParams[1], out menuY) || menuX < 0 || menuY < 0) return false;

			// If no entry matches, uedData stays as the last item scanned.
			for (int i = 0; i < PhoenixGame.UnitEntityManager.ItemsCount; i++)
			{
				uedData = PhoenixGame.UnitEntityManager.GetDataByIndex(i);
				if (uedData.MenuOrderX == menuX && uedData.MenuOrderY == menuY)
				{
					break;
				}
			}
		}

		var unitEntity = game.Player.GetUnitEntityByDatabaseID(uedData.ID);
		// A level of -1 means locked; such units show their level-0 stats.
		int level = (unitEntity.Level == -1 ? 0 : unitEntity.Level);
		// The out parameters overwrite uedData and fill unlockEntity and unitData for the chosen
		// level. A false result stops the popup from opening.
		if (!game.Player.GetUnitDatasFromUnitEntityID(uedData.ID, out unlockEntity, out uedData, out unitData, level))
		{
			return false;
		}

		var bulletData = PhoenixGame.BulletsDataManager.FindDataByID(unitData.Bullet);

		if (m_health != null)
			m_health.text = unitData.Health.ToString();

		if (m_damage != null)
			m_damage.text = Mathf.RoundToInt(bulletData.Damage * unitData.AttacksPerSecond).ToString();

		if (m_armor != null)
			m_armor.text = unitData.Armor.ToString();

		if (m_speed != null)
			m_speed.text = unitData.MovementSpeed.ToString();

		if (m_class != null)
		{
			// Class comes from the grid row. Rows outside 0..3 fall back to infantry.
			switch (menuY)
			{
				case 0: m_class.text = "Type_Inf".Loc(); break;
				case 1: m_class.text = "Type_Mount".Loc(); break;
				case 2: m_class.text = "Type_Mach".Loc(); break;
				case 3: m_class.text = "Type_Summ".Loc(); break;
				default: m_class.text = "Type_Inf".Loc(); break;
			}

			// Only the image whose index equals the row is active, so a row outside the array's
			// range leaves every class image hidden.
			for (int i = 0; i < m_classImages.Length; i++)
			{
				if (m_classImages[i] != null) m_classImages[i].gameObject.SetActive(i == menuY);
			}
		}
		if (m_range != null)
			m_range.text = unitData.AttackRange.ToString();

		if (m_squadCost != null)
			m_squadCost.text = unitData.RecruitmentPrice.ToString();

		if (m_squadSize != null)
			m_squadSize.text = unitData.SquadSize.ToString();

		if (m_podReload != null)
			m_podReload.text = ((float)unitData.BuildTime / 1000f).ToString() + "s";

		if (m_level != null)
		{
			// The stats fall back to level 0 for locked units, but here a negative unlock level
			// hides the whole level row. Otherwise the zero-based level is shown plus one.
			if (unlockEntity.Level >= 0)
				m_level.text = (unlockEntity.Level + 1).ToString();
			else
				m_level.transform.parent.gameObject.SetActive(false);
		}

		if (m_name != null)
			m_name.text = uedData.DisplayNameId.Loc();
		if (m_description != null)
			m_description.text = uedData.DescriptionId.Loc();

		// The preview is only spawned when the anchor exists and the asset has a non-empty
		// resource path.
		if (m_unitIconPosition != null && unitData.Icon3DPrefabPath != null && !string.IsNullOrEmpty(unitData.Icon3DPrefabPath.PathInResources))
		{
			StartCoroutine(Create3DIcon(unitData.Icon3DPrefabPath));
		}

		// Healing units show a heal icon and label instead of the damage ones.
		var IsStrongAgainst = uedData.StrongAgainst == UnitEntityData.WeakStrongAgainstType.None;
		m_damageImage.SetActive(!IsStrongAgainst);
		m_healImage.SetActive(IsStrongAgainst);
		m_damageHealLabel.text = IsStrongAgainst ? "Icon_Healing".Loc() : "Icon_Damage".Loc();

		return true;
	}
	private IEnumerator Create3DIcon(DalviVan.AssetPath assetPath)
	{
		var phtGame = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		// The prefab is created as a child of the anchor, and nothing else is done with it once
		// loading finishes.
		yield return StartCoroutine(phtGame.CreatePrefabCoroutine(assetPath, m_unitIconPosition.transform));
	}
}
