/*
 * Shows the player's power split into buildings, units and spells, plus their total, on optional
 * Text labels, and keeps them current by listening to game events. OnEnable subscribes to the game
 * and computes every figure once, and OnDisable removes the same handlers. Each event handler
 * recalculates only the categories it affects and then calls UpdateTotalPower. The total is always
 * the sum of the three cached category values, so a category must be refreshed before the total
 * that includes it. The total is also written back to the player and announced through the game's
 * power-updated notification.
 */
using UnityEngine;
using UnityEngine.UI;
using Phoenix;
using DalviVan.GameFramework.Unity;

public class PowerIndicatorBehaviour : MonoBehaviour
{
	[SerializeField]
	private Text m_mainPower;
	[SerializeField]
	private Text m_buildingsPower;
	[SerializeField]
	private Text m_unitsPower;
	[SerializeField]
	private Text m_spellsPower;
	[SerializeField]
	private Text m_totalPower;
	/// <summary>
	/// Passed to the unit and spell power calculations so that the figures can be computed for a
	/// battle context; building power ignores it.
	/// </summary>
	[SerializeField]
	private bool m_forBattle;

	private Animator m_contextMenuAnimator;
	/// <summary>
	/// Cached category results; OnLanguageChanged reuses them to relabel the display without
	/// recalculating.
	/// </summary>
	private int m_unitsPowerValue;
	private int m_buildingsPowerValue;
	private int m_spellsPowerValue;
	private int m_totalPowerValue;
	private PhoenixGame m_game;
	private PhoenixGameFramworkBehavior m_gameFramework;

	private void OnEnable()
	{
		// With no running game the component subscribes to nothing and leaves the fields unset, so
		// every update method returns early.
		PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		if (game == null)
			return;

		m_gameFramework = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
		// GetComponentInChildren also searches this GameObject itself, and the result may be null,
		// which SwitchContextMenu checks for.
		m_contextMenuAnimator = GetComponentInChildren<Animator>();

		m_game = game;
		m_game.UnitRecrouted += UnitsUpdated;
		m_game.UnitUnlocked += UnitsUpdated;
		m_game.UnitUpgraded += UnitsUpdated;
		m_game.ArmyCampSlotUnitUsed += SlotUsed;
		m_game.ActorCreated += ActorCreated;
		m_game.SpellUnlocked += SpellUpdated;
		m_game.SpellUpgraded += SpellUpdated;
		m_game.ActorBuildingActionEnd += BuildingActionEnd;
		m_game.LanguageChanged += OnLanguageChanged;

		// The three categories are computed before the total, because the total only adds up the
		// cached values.
		UpdateBuildingsPower();
		UpdateUnitsPower();
		UpdateSpellsPower();
		UpdateTotalPower();
	}

	private void OnDisable()
	{
		if (m_game == null)
			return;

		m_game.UnitRecrouted -= UnitsUpdated;
		m_game.UnitUnlocked -= UnitsUpdated;
		m_game.UnitUpgraded -= UnitsUpdated;
		m_game.ArmyCampSlotUnitUsed -= SlotUsed;
		m_game.ActorCreated -= ActorCreated;
		m_game.SpellUnlocked -= SpellUpdated;
		m_game.SpellUpgraded -= SpellUpdated;
		m_game.ActorBuildingActionEnd -= BuildingActionEnd;
		m_game.LanguageChanged -= OnLanguageChanged;
	}

	private void BuildingActionEnd(PhoenixActor actor, PlayerMapBuilding.BuildingAction action, long timestamp, int param)
	{
		UpdateBuildingsPower();
		UpdateTotalPower();
	}

	/// <summary>
	/// Only building actors change building power. Creations that happen while the map is still
	/// loading are skipped, because OnEnable has already computed the full figure.
	/// </summary>
	private void ActorCreated(PhoenixActor actor, bool asUpgrade)
	{
		if (actor.ActorType != PhoenixActorType.Building)
			return;

		if (m_gameFramework.IsMapLoading)
			return;

		UpdateBuildingsPower();
		UpdateTotalPower();
	}

	/// <summary>
	/// Using a camp slot can change both spell and unit power, so both are refreshed before the
	/// total.
	/// </summary>
	private void SlotUsed(int id)
	{
		UpdateSpellsPower();
		UpdateUnitsPower();
		UpdateTotalPower();
	}

	private void UnitsUpdated(int id)
	{
		UpdateUnitsPower();
		UpdateTotalPower();
	}

	private void SpellUpdated(int id)
	{
		UpdateSpellsPower();
		UpdateTotalPower();
	}

	/// <summary>
	/// Sums the cached values; for example, buildings 1200, units 300 and spells 50 give 1550. That
	/// figure is stored on the player, shown on both total labels, and announced so that other
	/// listeners can react.
	/// </summary>
	private void UpdateTotalPower()
	{
		if (m_game == null || m_game.Player == null)
			return;

		m_totalPowerValue = m_buildingsPowerValue + m_unitsPowerValue + m_spellsPowerValue;
		m_game.Player.TotalPower = m_totalPowerValue;

		if (m_totalPower != null)
			m_totalPower.text = string.Format(LocalizationKit.Loc._("Label_TotalPower"), m_totalPowerValue);

		if (m_mainPower != null)
			m_mainPower.text = m_totalPowerValue.ToString();

		if (m_game != null)
			m_game.InvokePowerUpdated();
	}

	private void UpdateSpellsPower()
	{
		if (m_game == null || m_game.Player == null)
			return;

		m_spellsPowerValue = m_game.Player.CalculateSpellsPower(m_forBattle);

		if (m_spellsPower != null)
			m_spellsPower.text = string.Format(LocalizationKit.Loc._("Label_SpellsPower"), m_spellsPowerValue);
	}

	private void UpdateUnitsPower()
	{
		if (m_game == null || m_game.Player == null)
			return;

		m_unitsPowerValue = m_game.Player.CalculateUnitsPower(m_forBattle);

		if (m_unitsPower != null)
			m_unitsPower.text = string.Format(LocalizationKit.Loc._("Label_UnitsPower"), m_unitsPowerValue);
	}

	private void UpdateBuildingsPower()
	{
		if (m_game == null || m_game.Player == null)
			return;

		m_buildingsPowerValue = m_game.Player.CalculateBuildingsPower();

		if (m_buildingsPower != null)
			m_buildingsPower.text = string.Format(LocalizationKit.Loc._("Label_BuildingsPower"), m_buildingsPowerValue);
	}

	/// <summary>
	/// Only the localized format strings change here; the numbers are the last cached values.
	/// </summary>
	private void OnLanguageChanged(string language)
	{
		if (m_totalPower != null)
			m_totalPower.text = string.Format(LocalizationKit.Loc._("Label_TotalPower"), m_totalPowerValue);
		if (m_spellsPower != null)
			m_spellsPower.text = string.Format(LocalizationKit.Loc._("Label_SpellsPower"), m_spellsPowerValue);
		if (m_unitsPower != null)
			m_unitsPower.text = string.Format(LocalizationKit.Loc._("Label_UnitsPower"), m_unitsPowerValue);
		if (m_buildingsPower != null)
			m_buildingsPower.text = string.Format(LocalizationKit.Loc._("Label_BuildingsPower"), m_buildingsPowerValue);
	}

	/// <summary>
	/// Flips the animator's "Open" bool, so repeated calls open and close the menu in turn.
	/// </summary>
	public void SwitchContextMenu()
	{
		if (m_contextMenuAnimator != null)
		{
			bool open = m_contextMenuAnimator.GetBool("Open");
			m_contextMenuAnimator.SetBool("Open", !open);
		}
	}
}
