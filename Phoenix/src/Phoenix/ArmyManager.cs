/*
 * Tracks a player's recruited army, the production queues of at least four unit factories and the
 * unit deck, all kept in the player's ArmyManagerData. AddToQueue charges the recruitment cost and
 * adds units to a factory's queues. Tick then moves each queue forward against the wall clock,
 * turning one unit at a time into army entries through AddArmyData and removing emptied queues
 * with events. Queue and deck limits come from slot unlock levels compared with the town hall or
 * camp building level. The constructor runs Check before any method indexes Factory by unit
 * category minus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalviVan;

namespace Phoenix
{
	public class ArmyManager
	{
		/// <summary>
		/// Units of the given entity held in the army, or 0 when it has none.
		/// </summary>
		public int this[int unitEntityId]
		{
			get
			{
				return this.GetSquadCount(unitEntityId);
			}
		}

		/// <summary>
		/// Linear search that returns the Amount of the first Army entry with this entity id, or 0
		/// when there is no data or no match.
		/// </summary>
		private int GetSquadCount(int ueID)
		{
			if (this.m_army == null || this.m_army.Army.Count < 1)
			{
				return 0;
			}
			for (int i = 0; i < this.m_army.Army.Count; i++)
			{
				if (this.m_army.Army[i].UnitEntityID == ueID)
				{
					return this.m_army.Army[i].Amount;
				}
			}
			return 0;
		}

		public int ArmyCount
		{
			get
			{
				if (this.m_army == null)
				{
					return 0;
				}
				return this.m_army.Army.Count;
			}
		}

		public int DeckCount
		{
			get
			{
				if (this.m_army == null)
				{
					return 0;
				}
				return this.m_army.UnitDeck.Count;
			}
		}

		public int MaxDeckSlotAmount { get; set; }

		/// <summary>
		/// Replaces the caller's array with the town hall level at which each deck slot unlocks, or
		/// six zeros when no game data is loaded.
		/// </summary>
		public void GetAvailableDeckSlots(ref int[] list)
		{
			if (PhoenixGame.CurrentGameData == null)
			{
				list = new int[6];
			}
			else
			{
				list = PhoenixGame.CurrentGameData.UnitSlotOnThLevels.ToArray();
			}
		}

		/// <summary>
		/// Counts the leading slots whose unlock level is at most the town hall level plus one, and
		/// stops at the first locked slot. Example: unlock levels {1,1,3,5,7,9} with town hall
		/// level 2 give a limit of 3, so three slots count. With no game data every entry is 0, so
		/// all six count whenever the limit is zero or more.
		/// </summary>
		public int GetAvailableDeckSlotsCount()
		{
			int slotCount = 0;
			int levelLimit = this.m_player.Game.GetTownHallLevel(null) + 1;
			int[] slotLevels = new int[6];
			this.GetAvailableDeckSlots(ref slotLevels);
			for (int i = 0; i < slotLevels.Length; i++)
			{
				if (levelLimit < slotLevels[i])
				{
					break;
				}
				slotCount++;
			}
			return slotCount;
		}

		public void GetAvailableSpellSlots(ref int[] list)
		{
			if (PhoenixGame.CurrentGameData == null)
			{
				list = new int[6];
			}
			else
			{
				list = PhoenixGame.CurrentGameData.SpellSlotOnThLevels.ToArray();
			}
		}

		/// <summary>
		/// Spell-slot counterpart of GetAvailableDeckSlotsCount, with the same limit and the same
		/// early stop.
		/// </summary>
		public int GetAvailableSpellSlotsCount()
		{
			int slotCount = 0;
			int levelLimit = this.m_player.Game.GetTownHallLevel(null) + 1;
			int[] slotLevels = new int[6];
			this.GetAvailableSpellSlots(ref slotLevels);
			for (int i = 0; i < slotLevels.Length; i++)
			{
				if (levelLimit < slotLevels[i])
				{
					break;
				}
				slotCount++;
			}
			return slotCount;
		}

		/// <summary>
		/// Fills four entries with the one-based building level at which queue slot i+1 opens. For
		/// each slot it scans levels 0 to 9 of the camp building and takes the first level whose
		/// MaxQueueSlots reaches i+1. The scan stops at a negative level id or missing data, which
		/// leaves 10 for that slot. The player call sets level to the building's current level.
		/// </summary>
		public void GetAvailableQueueSlots(UnitEntityData.UnitType campType, ref int[] list, ref int level)
		{
			level = -1;
			BuildingEntityData buildingEntity = this.m_player.GetBuildingEntityForUnitType(campType, out level);
			list = new int[]
			{
				10,
				10,
				10,
				10
			};
			// With no building, every entry stays 10.
			if (buildingEntity == null)
			{
				return;
			}
			for (int i = 0; i < list.Length; i++)
			{
				for (int j = 0; j < 10; j++)
				{
					int levelDataID = buildingEntity.GetLevel(j);
					if (levelDataID < 0)
					{
						break;
					}
					BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(levelDataID);
					if (buildingData == null)
					{
						break;
					}
					if (buildingData.MaxQueueSlots >= i + 1)
					{
						list[i] = j + 1;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Counts unlocked queue slots by comparing the building level plus one against each entry,
		/// and stops at the first entry that is higher. Example: entries {1,2,4,10} and level 2
		/// give 3, so two slots count.
		/// </summary>
		public int GetAvailableQueueSlotsCount(UnitEntityData.UnitType campType)
		{
			int slotCount = 0;
			int buildingLevel = -1;
			int[] slotLevels = new int[4];
			this.GetAvailableQueueSlots(campType, ref slotLevels, ref buildingLevel);
			buildingLevel++;
			for (int i = 0; i < slotLevels.Length; i++)
			{
				if (buildingLevel < slotLevels[i])
				{
					break;
				}
				slotCount++;
			}
			return slotCount;
		}

		/// <summary>
		/// Order matters. Check must create or pad the data before FindPlayerMapBuildings runs and
		/// before any factory lookup.
		/// </summary>
		public ArmyManager(Player player)
		{
			this.m_army = player.ArmyManagerData;
			this.m_player = player;
			this.MaxDeckSlotAmount = 5;
			this.Check();
			this.FindPlayerMapBuildings();
		}

		/// <summary>
		/// For an attacking player, builds m_pmb with exactly four entries, starting at Infantry
		/// and stepping through UnitType values, so Tick can read the building of factory i by
		/// index. Each entry is the map building of the first scene actor for that unit type's
		/// building entity, or an empty PlayerMapBuilding when none is found. Non-attackers keep
		/// m_pmb unset.
		/// </summary>
		private void FindPlayerMapBuildings()
		{
			if (!this.m_player.IsAttacker)
			{
				return;
			}
			this.m_pmb = new List<PlayerMapBuilding>();
			UnitEntityData.UnitType unitType = UnitEntityData.UnitType.Infantry;
			for (int i = 0; i < 4; i++)
			{
				int level = 0;
				BuildingEntityData buildingEntity = this.m_player.GetBuildingEntityForUnitType(unitType, out level);
				if (buildingEntity != null && level >= 0)
				{
					List<PhoenixActor> buildings = new List<PhoenixActor>();
					this.m_player.Game.Scene.GetBuildingsWithEntityID(buildingEntity.ID, buildings, true);
					if (buildings.Count > 0)
					{
						this.m_pmb.Add(buildings[0].PlayerMapBuilding);
						unitType = EnumHelper.Next<UnitEntityData.UnitType>(unitType);
						continue;
					}
				}
				this.m_pmb.Add(new PlayerMapBuilding());
				unitType = EnumHelper.Next<UnitEntityData.UnitType>(unitType);
			}
		}

		/// <summary>
		/// Only Tick reads this flag. AccelerateFactory sets and clears it around its forced
		/// production.
		/// </summary>
		public void PauseProduction(bool state)
		{
			this.m_paused = state;
		}

		/// <summary>
		/// Creates empty data and stores it back on the player if it is missing. It then pads
		/// Factory to four entries so that indexing by category minus one stays in range. Existing
		/// factories are kept.
		/// </summary>
		public void Check()
		{
			if (this.m_army == null)
			{
				this.m_army = new ArmyManagerData();
				this.m_player.ArmyManagerData = this.m_army;
			}
			if (this.m_army.Factory.Count < 4)
			{
				for (int i = this.m_army.Factory.Count; i < 4; i++)
				{
					this.m_army.Factory.Add(new ArmyFactory());
				}
			}
		}

		/// <summary>
		/// Each call moves every factory forward once. A factory whose map building is upgrading is
		/// passed as busy, which freezes its queues.
		/// </summary>
		public void Tick()
		{
			if (this.m_paused)
			{
				return;
			}
			for (int i = 0; i < this.m_army.Factory.Count; i++)
			{
				bool busy = this.m_pmb[i].Action == PlayerMapBuilding.BuildingAction.UPGRADE;
				this.TickFactory(this.m_army.Factory[i], busy);
			}
		}

		/// <summary>
		/// Ticks each queue and collects those whose Amount fell below 1. It removes them only
		/// after the loop so that indices stay valid during the walk. Each removed queue raises a
		/// recruited event. If the factory then has no queues, one more event carries the category
		/// of the first finished unit.
		/// </summary>
		private void TickFactory(ArmyFactory armyFactory, bool busy)
		{
			if (armyFactory.Queue.Count == 0)
			{
				return;
			}
			List<Queue> finishedQueues = null;
			for (int i = 0; i < armyFactory.Queue.Count; i++)
			{
				this.TickQueue(armyFactory.Queue[i], busy);
				if (armyFactory.Queue[i].Amount < 1)
				{
					if (finishedQueues == null)
					{
						finishedQueues = new List<Queue>();
					}
					finishedQueues.Add(armyFactory.Queue[i]);
				}
			}
			if (finishedQueues != null)
			{
				for (int j = 0; j < finishedQueues.Count; j++)
				{
					this.m_player.Game.InvokeUnitRecrouted(finishedQueues[j].UnitEntityID);
					armyFactory.Queue.Remove(finishedQueues[j]);
				}
				if (armyFactory.Queue.Count == 0)
				{
					UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(finishedQueues[0].UnitEntityID);
					this.m_player.Game.InvokeAllUnitsRecrouted(unitEntityData.UnitCategory);
				}
			}
		}

		/// <summary>
		/// Makes at most one unit per call. A busy factory moves ProdTimestamp to now, so time
		/// spent busy is never credited. Otherwise a unit is made once now reaches ProdTimestamp
		/// plus one unit's recruit time. CreateUnitFromQueue then moves the timestamp on by that
		/// time, so a queue that is several units behind catches up one unit per tick. Example:
		/// timestamp 100, recruit time 20 and now 145 give units on the first two ticks (timestamp
		/// 120, then 140), then it waits until 160.
		/// </summary>
		private void TickQueue(Queue queue, bool busy)
		{
			if (queue == null || queue.Amount < 1)
			{
				return;
			}
			long unixTimestamp = RealTime.UnixTimestamp;
			if (busy)
			{
				queue.ProdTimestamp = unixTimestamp;
				return;
			}
			if (unixTimestamp < queue.ProdTimestamp + this.GetSingleProdTime(queue))
			{
				return;
			}
			if (!this.IsFactoryFull(queue))
			{
				this.CreateUnitFromQueue(queue);
				return;
			}
			this.PostponeQueue(queue);
		}

		private void PostponeQueue(Queue queue)
		{
			queue.ProdTimestamp = RealTime.UnixTimestamp;
		}

		private bool IsFactoryFull(Queue queue)
		{
			return false;
		}

		/// <summary>
		/// Recruit time of one unit, taken from the player's unit data. It is 0 for null, id -1 or
		/// unknown data, which lets such a queue produce on every tick.
		/// </summary>
		public long GetSingleProdTime(Queue qData)
		{
			if (qData == null || qData.UnitEntityID == -1)
			{
				return 0L;
			}
			UnitData unitData = this.m_player.GetUnitDataFromUnitEntityID(qData.UnitEntityID, -1);
			if (unitData == null)
			{
				return 0L;
			}
			return unitData.RecruitTime;
		}

		/// <summary>
		/// Takes one unit off the queue and merges a single-unit ArmyData into the army through
		/// AddArmyData.
		/// </summary>
		private void CreateUnitFromQueue(Queue queue)
		{
			if (queue.Amount > 0)
			{
				queue.Amount--;
				queue.ProdTimestamp += this.GetSingleProdTime(queue);
				ArmyData armyData = new ArmyData();
				armyData.Amount = 1;
				armyData.UnitEntityID = queue.UnitEntityID;
				this.AddArmyData(armyData);
			}
		}

		/// <summary>
		/// Returns true when the units were queued. The factory is chosen by UnitCategory minus
		/// one. A queue that already holds this unit just grows by amount, whatever the slot count.
		/// Otherwise a new queue opens only while the factory has fewer queues than
		/// GetAvailableQueueSlotsCount allows, and its clock starts now.
		/// </summary>
		public bool AddToQueue(int unitEntityID, int amount = 1)
		{
			UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(unitEntityID);
			if (unitEntityData == null)
			{
				return false;
			}
			ArmyFactory factory = this.m_army.Factory[(int)(unitEntityData.UnitCategory - 1)];
			if (factory == null)
			{
				return false;
			}
			UnitData unitData = this.m_player.GetUnitDataFromUnitEntityID(unitEntityID, -1);
			if (unitData == null)
			{
				return false;
			}
			// The cost is charged before checking for a free queue. If no matching or free queue
			// is found, the charge is given back below.
			bool charged = this.ProceedCost(unitData, unitEntityData.UnitCategory, false);
			for (int i = 0; i < factory.Queue.Count; i++)
			{
				if (factory.Queue[i].UnitEntityID == unitEntityID && charged)
				{
					factory.Queue[i].Amount += amount;
					return true;
				}
			}
			if (factory.Queue.Count < this.GetAvailableQueueSlotsCount(unitEntityData.UnitCategory) && charged)
			{
				long unixTimestamp = RealTime.UnixTimestamp;
				factory.Queue.Add(new Queue());
				factory.Queue[factory.Queue.Count - 1].UnitEntityID = unitEntityID;
				factory.Queue[factory.Queue.Count - 1].Amount = amount;
				factory.Queue[factory.Queue.Count - 1].ProdTimestamp = unixTimestamp;
				return true;
			}
			// On failure after a successful charge, the same bill is given back before the failure
			// is reported to the game with the command line and the price.
			if (charged)
			{
				this.ProceedCost(unitData, unitEntityData.UnitCategory, true);
			}
			string commandLine = "g_addUnitsToFactory " + unitEntityID + " " + amount;
			this.m_player.Game.InvokeBuildingActionTransactionFailed(-2, commandLine, 0, 0, unitData.RecruitmentPrice);
			PhoenixLog.Log("Factory[" + unitEntityData.UnitCategory + "] :: No queues available or you do not have enough resources!");
			return false;
		}

		/// <summary>
		/// Builds a bill. Summons use the camp recruitment price in the fifth Bill slot; other
		/// categories use the unit's RecruitmentPrice in the third. A charge is validated first and
		/// returns false if the player cannot pay. A giveback skips validation and processes the
		/// bill with giveback set. Returns true when the bill was processed.
		/// </summary>
		private bool ProceedCost(UnitData uData, UnitEntityData.UnitType unitCategory, bool giveback = false)
		{
			Bill bill = null;
			if (unitCategory == UnitEntityData.UnitType.Summons)
			{
				if (giveback)
				{
					// The counter is lowered before pricing. A charge does the reverse: it prices
					// first and then raises the counter.
					this.m_player.SummonersCampRecruitmentsSinceReset--;
					bill = new Bill(0, 0, 0, 0, this.m_player.SummonersCampRecruitmentPrice());
				}
				else
				{
					bill = new Bill(0, 0, 0, 0, this.m_player.SummonersCampRecruitmentPrice());
					// Only a bill that can be paid counts as a recruitment.
					if (this.m_player.ResourceManager.ValidateBill(bill))
					{
						this.m_player.SummonersCampRecruitmentsSinceReset++;
					}
				}
			}
			else
			{
				bill = new Bill(0, 0, uData.RecruitmentPrice, 0, 0);
			}
			if (!giveback && !this.m_player.ResourceManager.ValidateBill(bill))
			{
				return false;
			}
			this.m_player.ResourceManager.ProcessBill(bill, giveback, TransactionType.RecruitTroop, true);
			return true;
		}

		/// <summary>
		/// Cancels one unit from this unit's queue in the factory for type and refunds one unit's
		/// cost. If several queues match, the last one is used. A queue brought down to zero is
		/// removed on the next TickFactory.
		/// </summary>
		public bool RemoveFromQueue(UnitEntityData.UnitType type, int ueid)
		{
			if (ueid < 0)
			{
				return false;
			}
			int index = -1;
			ArmyFactory armyFactory = this.m_army.Factory[(int)(type - 1)];
			if (armyFactory == null)
			{
				return false;
			}
			for (int i = 0; i < armyFactory.Queue.Count; i++)
			{
				if (armyFactory.Queue[i].UnitEntityID == ueid)
				{
					index = i;
				}
			}
			if (index < 0)
			{
				return false;
			}
			if (armyFactory.Queue.Count <= index || armyFactory.Queue[index].Amount < 1)
			{
				return false;
			}
			UnitData unitData = this.m_player.GetUnitDataFromUnitEntityID(ueid, -1);
			if (unitData == null)
			{
				return false;
			}
			UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(ueid);
			if (unitEntityData == null)
			{
				return false;
			}
			this.ProceedCost(unitData, unitEntityData.UnitCategory, true);
			armyFactory.Queue[index].Amount--;
			return true;
		}

		/// <summary>
		/// Queues one unit of the given entity; null is ignored.
		/// </summary>
		public void AddToQueue(UnitEntityData ued)
		{
			if (ued == null)
			{
				return;
			}
			this.AddToQueue(ued.ID, 1);
		}

		/// <summary>
		/// Spends one unit from an army entry and drops the entry from Army when it reaches zero.
		/// The deck keeps the entity id until FixUnitDeck runs. Returns false when the entry is
		/// already empty.
		/// </summary>
		public bool ConsumeUnit(ArmyData armyData)
		{
			if (armyData.Amount > 0)
			{
				armyData.Amount--;
				if (armyData.Amount == 0)
				{
					this.m_army.Army.Remove(armyData);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when units held plus units queued for this entity stay below the capacity the
		/// entity allows at its building's level. Example: capacity 10 with 6 held and 3 queued
		/// gives 9 &lt; 10, so one more unit may be queued.
		/// </summary>
		public bool CanAddToQueue(int ueid)
		{
			int capacity = 0;
			UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(ueid);
			if (unitEntityData == null || unitEntityData.UnitCategory == UnitEntityData.UnitType.None)
			{
				return false;
			}
			int factoryIndex = 0;
			BuildingData buildingData = this.m_player.GetBuildingForUnitEntity(unitEntityData.ID, ref factoryIndex);
			if (buildingData == null)
			{
				return false;
			}
			int queueAmount = this.GetQueueAmount(unitEntityData.UnitCategory, ueid);
			// GetCapacity takes the building level minus one.
			capacity = unitEntityData.GetCapacity(buildingData.Level - 1);
			return this.m_player.Army[ueid] + queueAmount < capacity;
		}

		/// <summary>
		/// Returns the Amount of the last queue with this entity in the category's factory, or 0
		/// when there is none.
		/// </summary>
		public int GetQueueAmount(UnitEntityData.UnitType campType, int unitEntityId)
		{
			int result = 0;
			for (int i = 0; i < this.m_army.Factory[(int)(campType - 1)].Queue.Count; i++)
			{
				if (this.m_army.Factory[(int)(campType - 1)].Queue[i].UnitEntityID == unitEntityId)
				{
					result = this.m_army.Factory[(int)(campType - 1)].Queue[i].Amount;
				}
			}
			return result;
		}

		/// <summary>
		/// queueID is a position in the factory's queue list, not an entity id.
		/// </summary>
		public Queue GetQueueData(UnitEntityData.UnitType campType, int queueID)
		{
			ArmyFactory armyFactory = this.m_army.Factory[(int)(campType - 1)];
			if (armyFactory == null)
			{
				return null;
			}
			if (armyFactory.Queue.Count <= queueID)
			{
				return null;
			}
			return armyFactory.Queue[queueID];
		}

		public bool IsProducing(UnitEntityData.UnitType campType)
		{
			ArmyFactory armyFactory = this.m_army.Factory[(int)(campType - 1)];
			return armyFactory != null && armyFactory.Queue.Count > 0;
		}

		/// <summary>
		/// Merges into an existing entry for the same entity, so Army keeps one entry per entity
		/// while only this method adds to it. Otherwise it stores the given object itself. Unknown
		/// entity ids are logged and dropped.
		/// </summary>
		public void AddArmyData(ArmyData aData)
		{
			if (PhoenixGame.UnitEntityManager.FindDataByID(aData.UnitEntityID) == null)
			{
				PhoenixLog.Log("Cannot add army data :: unity entity with id=" + aData.UnitEntityID + " does not exist!");
				return;
			}
			for (int i = 0; i < this.m_army.Army.Count; i++)
			{
				if (this.m_army.Army[i].UnitEntityID == aData.UnitEntityID)
				{
					this.m_army.Army[i].Amount += aData.Amount;
					return;
				}
			}
			this.m_army.Army.Add(aData);
		}

		public void AddArmyData(int unitEntityID, int amount)
		{
			ArmyData aData = new ArmyData
			{
				UnitEntityID = unitEntityID,
				Amount = amount
			};
			this.AddArmyData(aData);
		}

		/// <summary>
		/// idx is a position in Army.
		/// </summary>
		public ArmyData GetArmyData(int idx)
		{
			if (this.m_army == null || idx >= this.ArmyCount)
			{
				return null;
			}
			return this.m_army.Army[idx];
		}

		public ArmyData GetArmyDataByUnitEntity(int ueid)
		{
			for (int i = 0; i < this.m_army.Army.Count; i++)
			{
				if (this.m_army.Army[i].UnitEntityID == ueid)
				{
					return this.m_army.Army[i];
				}
			}
			return null;
		}

		public bool HaveAnyUnits()
		{
			for (int i = 0; i < this.m_army.Army.Count; i++)
			{
				if (this.m_army.Army[i].Amount > 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds the entity id to the deck when the unit has an Army entry, is not already in the
		/// deck, and the deck is below the unlocked deck slot count.
		/// </summary>
		public bool AddToDeck(int ueid)
		{
			if (this.m_army == null)
			{
				return false;
			}
			int armyIndex = -1;
			for (int i = 0; i < this.m_army.Army.Count; i++)
			{
				if (this.m_army.Army[i].UnitEntityID == ueid)
				{
					armyIndex = i;
				}
			}
			if (armyIndex == -1)
			{
				return false;
			}
			int deckIndex = -1;
			for (int j = 0; j < this.m_army.UnitDeck.Count; j++)
			{
				if (this.m_army.UnitDeck[j] == ueid)
				{
					deckIndex = j;
				}
			}
			if (deckIndex != -1)
			{
				return false;
			}
			if (this.DeckCount >= this.GetAvailableDeckSlotsCount())
			{
				return false;
			}
			this.m_army.UnitDeck.Add(ueid);
			return true;
		}

		public bool RemoveFromDeck(int ueid)
		{
			if (this.m_army == null || !this.m_army.UnitDeck.Contains(ueid))
			{
				return false;
			}
			this.m_army.UnitDeck.Remove(ueid);
			return true;
		}

		/// <summary>
		/// The deck stores entity ids. This resolves slot idx to that entity's Army entry, or null
		/// when the army has none.
		/// </summary>
		public ArmyData GetDeckData(int idx)
		{
			if (this.m_army == null || this.m_army.UnitDeck.Count <= idx)
			{
				return null;
			}
			return this.GetDeckDataByEntityID(this.m_army.UnitDeck[idx]);
		}

		public bool IsUnitInDeck(int ueid)
		{
			return this.m_army.UnitDeck.Contains(ueid);
		}

		public ArmyData GetDeckDataByEntityID(int ueid)
		{
			if (this.m_army == null)
			{
				return null;
			}
			for (int i = 0; i < this.m_army.Army.Count; i++)
			{
				if (this.m_army.Army[i].UnitEntityID == ueid)
				{
					return this.m_army.Army[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Reads Army, not the deck, so it returns the held count whether or not the unit is in the
		/// deck.
		/// </summary>
		public int GetDeckUnitCount(int ueid)
		{
			if (this.m_army == null)
			{
				return 0;
			}
			for (int i = 0; i < this.m_army.Army.Count; i++)
			{
				if (this.m_army.Army[i].UnitEntityID == ueid)
				{
					return this.m_army.Army[i].Amount;
				}
			}
			return 0;
		}

		/// <summary>
		/// Expects the id at idx to have an Army entry, because the result of GetDeckDataByEntityID
		/// is used without a null check.
		/// </summary>
		public int GetDeckSlotUnitCount(int idx)
		{
			if (this.m_army == null || idx >= this.m_army.UnitDeck.Count)
			{
				return 0;
			}
			return this.GetDeckDataByEntityID(this.m_army.UnitDeck[idx]).Amount;
		}

		/// <summary>
		/// Maps a category to Factory[category - 1]; returns null for None or for an index past the
		/// list.
		/// </summary>
		public ArmyFactory GetFactoryByUnityType(UnitEntityData.UnitType ut)
		{
			if ((int)(ut - 1) >= this.m_army.Factory.Count || ut == UnitEntityData.UnitType.None)
			{
				return null;
			}
			return this.m_army.Factory[(int)(ut - 1)];
		}

		/// <summary>
		/// Queues in a factory tick independently, so the longest queue decides when the factory
		/// goes idle. Returns -1 when nothing is queued.
		/// </summary>
		public long GetProductionTimeLeft(UnitEntityData.UnitType ut)
		{
			ArmyFactory factory = this.GetFactoryByUnityType(ut);
			if (factory == null || factory.Queue.Count == 0)
			{
				return -1L;
			}
			return factory.Queue.Max((Queue queue) => this.GetProductionTimeLeft(queue));
		}

		/// <summary>
		/// Time until the queue's last unit is done, plus one: ProdTimestamp plus recruit time
		/// times Amount, minus now. Example: recruit time 20, Amount 3, timestamp 100 and now 110
		/// give 60 - 110 + 100 + 1 = 51.
		/// </summary>
		public long GetProductionTimeLeft(Queue queue)
		{
			return this.GetSingleProdTime(queue) * queue.Amount - RealTime.UnixTimestamp + queue.ProdTimestamp + 1L;
		}

		/// <summary>
		/// Largest time left across all UnitType values. Categories without a factory or without
		/// queues give -1, so the result is -1 when nothing is producing.
		/// </summary>
		public long GetTotalProductionTimeLeft()
		{
			return ((UnitEntityData.UnitType[])Enum.GetValues(typeof(UnitEntityData.UnitType))).Max((UnitEntityData.UnitType unitType) => this.GetProductionTimeLeft(unitType));
		}

		/// <summary>
		/// Sums each queue's time left instead of taking the maximum; -1 when nothing is queued.
		/// </summary>
		public long GetCumulativeProductionTimeLeft(UnitEntityData.UnitType ut)
		{
			ArmyFactory factory = this.GetFactoryByUnityType(ut);
			if (factory == null || factory.Queue.Count == 0)
			{
				return -1L;
			}
			return factory.Queue.Sum((Queue queue) => this.GetProductionTimeLeft(queue));
		}

		/// <summary>
		/// Full recruit time of all queued units, ignoring progress already made.
		/// </summary>
		public long GetCumulativeProductionTimeNeeded(UnitEntityData.UnitType ut)
		{
			ArmyFactory factory = this.GetFactoryByUnityType(ut);
			if (factory == null || factory.Queue.Count == 0)
			{
				return -1L;
			}
			return factory.Queue.Sum((Queue queue) => this.GetSingleProdTime(queue) * queue.Amount);
		}

		/// <summary>
		/// Recruit time of the units already held in this category: recruit time times Amount for
		/// each matching Army entry.
		/// </summary>
		public long GetCumulativeProductionTimeSpent(UnitEntityData.UnitType ut)
		{
			long timeSpent = 0L;
			for (int i = 0; i < this.m_army.Army.Count; i++)
			{
				UnitEntityData unitEntityData = PhoenixGame.UnitEntityManager.FindDataByID(this.m_army.Army[i].UnitEntityID);
				UnitData unitData = this.m_player.GetUnitDataFromUnitEntityID(this.m_army.Army[i].UnitEntityID, -1);
				if (unitEntityData.UnitCategory == ut)
				{
					timeSpent += unitData.RecruitTime * (long)this.m_army.Army[i].Amount;
				}
			}
			return timeSpent;
		}

		/// <summary>
		/// Entity id of the queue with the least time left; on a tie the earlier queue is kept.
		/// Returns -1 when the factory is empty.
		/// </summary>
		public int GetNearestUnitEntityIDToFinish(UnitEntityData.UnitType ut)
		{
			ArmyFactory factory = this.GetFactoryByUnityType(ut);
			if (factory == null || factory.Queue.Count == 0)
			{
				return -1;
			}
			return factory.Queue.Aggregate((Queue best, Queue current) => (this.GetProductionTimeLeft(best) > this.GetProductionTimeLeft(current)) ? current : best).UnitEntityID;
		}

		/// <summary>
		/// Only when every Army entry fits in the unlocked deck slots, queues one deck-add command
		/// per entry instead of calling AddToDeck directly.
		/// </summary>
		public void ApplyArmyAutoSetup()
		{
			if (this.ArmyCount <= this.GetAvailableDeckSlotsCount())
			{
				for (int i = 0; i < this.ArmyCount; i++)
				{
					ArmyData armyData = this.GetArmyData(i);
					this.m_player.Game.CommandsManager.QueueCommandLine("g_addUnitsToDeck " + armyData.UnitEntityID, null);
				}
			}
		}

		/// <summary>
		/// Finishes a factory's production for hard currency priced from its time left. Returns
		/// false with nothing charged when nothing is pending, when the price is negative, or when
		/// the player cannot pay; the last case also queues a missing-gems popup.
		/// </summary>
		internal bool AccelerateFactory(UnitEntityData.UnitType ut)
		{
			long productionTimeLeft = this.GetProductionTimeLeft(ut);
			if (productionTimeLeft < 1L)
			{
				return false;
			}
			int gemPrice = PhoenixGame.GetPriceForAccelerationInSeconds((int)productionTimeLeft, false);
			if (gemPrice < 0)
			{
				return false;
			}
			if (!this.m_player.ResourceManager.CheckResources(gemPrice, 0, 0, 0, 0))
			{
				PhoenixLog.LogError("Cannot accelerate recruitment - not enough hard currency!");
				this.m_player.Game.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + gemPrice, null);
				return false;
			}
			ArmyFactory armyFactory = this.m_army.Factory[(int)(ut - 1)];
			this.PauseProduction(true);
			// Setting ProdTimestamp to -1 makes each queue due at once, so each TickQueue call
			// here makes one unit. The timestamp then stays far in the past, so the remaining
			// units follow one per queue on each later Tick.
			foreach (Queue queue in armyFactory.Queue)
			{
				queue.ProdTimestamp = -1L;
				this.TickQueue(queue, false);
			}
			this.PauseProduction(false);
			// The bill charges gemPrice in its first slot, the same slot that CheckResources
			// checked.
			Bill bill = new Bill(gemPrice, 0, 0, 0, 0);
			this.m_player.ResourceManager.ProcessBill(bill, false, TransactionType.RecruitTroop, true);
			PhoenixLog.Log(string.Concat(new object[]
			{
				"Recruitment[",
				ut,
				"] :: accelerated! Gems Spend: ",
				gemPrice
			}));
			return true;
		}

		/// <summary>
		/// Drops deck ids whose entity no longer has an Army entry, for example after ConsumeUnit
		/// removed it.
		/// </summary>
		public void FixUnitDeck()
		{
			this.m_army.UnitDeck.RemoveAll((int entityId) => this.GetDeckDataByEntityID(entityId) == null);
		}

		/// <summary>
		/// The player's stored army, queues and deck. Check creates one and stores it back on the
		/// player when it is missing.
		/// </summary>
		private ArmyManagerData m_army;
		private Player m_player;
		private bool m_paused;
		/// <summary>
		/// Map building for each factory index, read by Tick for the upgrade check; set only for
		/// attackers.
		/// </summary>
		private List<PlayerMapBuilding> m_pmb;
	}
}
