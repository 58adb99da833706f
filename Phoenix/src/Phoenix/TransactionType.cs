/*
 * Reasons for a transaction, numbered from NotDefined at zero to BoughtHardCurrency at fourteen.
 */
namespace Phoenix
{
	public enum TransactionType
	{
		NotDefined,
		UpgradeUnit,
		UpgradeSpell,
		UpgradeBuilding,
		BuildBuilding,
		RecruitTroop,
		MissionReward,
		PvPLoot,
		PvELoot,
		OpenChest,
		Collected,
		BoughtSoftCurrency,
		RemoveBuilding,
		TaskReward,
		BoughtHardCurrency
	}
}
