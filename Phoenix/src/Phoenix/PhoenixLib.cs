/*
 * Declares the delegate signatures for game notifications, nested in the game class. They cover
 * payments, player state, pop-ups, PvP results, resources, runes, the shop, spells, units, the
 * tutorial and chat. Only the delegate types are declared here, with no events or handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Phoenix {
public partial class PhoenixGame : DalviVan.GameFramework.Game<PhoenixGame> {
public delegate void PaymentsInitializedDelegate();
public delegate void PlayerBuildingsCreatedDelegate(Player player);
public delegate void PlayerLoadedDelegate();
public delegate void PlayerNameChangedDelegate(string name);
public delegate void PlayerPowerUpdatedDelegate();
public delegate void PopUpPoppedDelegate();
public delegate void PopUpPushedDelegate(string name);
public delegate void PreviousLeagueDataDelegate();
/// <summary>
/// The handler's parameter order must match exactly, because the attacker and defender gold,
/// elixir, score and percentage are all plain ints and a swap would still compile. The battle ID is
/// a ulong and the defender ID a uint.
/// </summary>
public delegate void RegisterPvpBattleResultDelegate(ulong battleID, bool isGhost, bool attackerWon, uint deffenderId, int attackerGold, int attackerElexir, int attackerScore, int defenderGold, int defenderElixir, int defenderScore, int attackerPercentage, int defenderPercentage);
public delegate void ReplayEndedDelegate();
/// <summary>
/// Writing global::ChatRoom resolves the type from the global namespace, so a ChatRoom declared
/// inside Phoenix or this class cannot be picked up instead.
/// </summary>
public delegate void RequestChatHistoryDelegate(global::ChatRoom chatType);
public delegate void ResourceStateChangedDelegate(CurrencyType currency, Int32 value, TransactionType type);
public delegate void ResourcesRefilledDelegate(CurrencyType currency, Int32 amount);
public delegate void ResourcesSynchedWithServerDelegate();
public delegate void RuneBoostedDelegate(Int32 inventoryID, Int32 xpAmount);
public delegate void RuneDisenhancedDelegate(Int32 runeDust);
public delegate void RuneRewardReceivedDelegate(RuneEntityData reward);
public delegate void RuneShopChestOpenedDelegate(Chest chest);
public delegate void RuneSpecialActivatedDelegate(Rune rune);
/// <summary>
/// The List is a reference type, so every handler receives the same list instance, and any change
/// one handler makes is seen by the handlers after it.
/// </summary>
public delegate void RunesFromChestReceivedDelegate(Int32 chestId, List<Int32> runes);
/// <summary>
/// An invocation through this delegate that omits the argument passes 0.0f. That default comes from
/// this declaration, not from the bound method's own defaults.
/// </summary>
public delegate void ScreenshakeAppliedDelegate(Single size = 0.0f);
public delegate void SetMoveModeDelegate(Boolean val);
public delegate void ShopButtonSelectedDelegate(Int32 shopID, Int32 itemID, Boolean state);
public delegate void ShopFakeBuildingMovedDelegate(Vector3 position, BuildingData buildingData);
public delegate void ShowShopUIDelegate(Boolean state, Int32 tab);
/// <summary>
/// As with the rune list, handlers share one List instance of IDs.
/// </summary>
public delegate void SocialRewardCollectedDelegate(List<UInt64> ids);
public delegate void SoloTaskCompletedDelegate(Int32 taskID);
public delegate void SpellEntityRuneSwitchedDelegate(Int32 spellEntityID);
public delegate void SpellSlotErrorDelegate();
public delegate void SpellSlotInitializedDelegate();
public delegate void SpellSlotUsedDelegate(ActionSlot slot);
public delegate void SpellUnlockedDelegate(Int32 spellEntityID);
public delegate void SpellUpgradedDelegate(Int32 spellEntityID);
public delegate void TickDelegate();
public delegate void TutorialProgressDelegate(string progress);
public delegate void UnitEntityRuneSwitchedDelegate(Int32 unitEntityID);
public delegate void UnitRecroutedDelegate(Int32 unit);
public delegate void UnitSlotErrorDelegate();
public delegate void UnitSlotInitializedDelegate();
public delegate void UnitSlotUsedDelegate(ActionSlot slot, Int32 slotID, Int32 mx, Int32 my);
public delegate void UnitSpawnedDelegate(Int32 unitEntityId);
public delegate void UnitUnlockedDelegate(Int32 unitEntityID);
public delegate void UnitUpgradedDelegate(Int32 unitEntityID);
/// <summary>
/// Chat join and leave notifications both pair a user name with the room type, so one handler shape
/// serves every room.
/// </summary>
public delegate void UserJoinedChatDelegate(string userName, global::ChatRoom chatType);
public delegate void UserLeftChatDelegate(string userName, global::ChatRoom chatType);
}
}
