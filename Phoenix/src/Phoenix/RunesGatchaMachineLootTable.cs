/*
 * Draws rune rewards from a loot table described by RunesGatchaMachineLootTableData. Initialize
 * stores the data and the rune manager and builds the caches for the table's mode. GetNextLoot
 * then makes one draw per call. In SpecificRune mode it returns the prepared rune. The other modes
 * compare a random value with a cumulative probability table that ComputeProbabilityTable has
 * scaled to end at 1. ProbabilityTable maps the resulting index to a rune. ChancePerRarity and
 * ProbabilityPerUnit map the index to a rarity and pick uniformly among matching runes;
 * ProbabilityPerUnit first picks a weighted unit, skipping units the player can't reach.
 */
using System;
using System.Collections.Generic;
using DalviVan;
using UnityEngine;

namespace Phoenix
{
	public class RunesGatchaMachineLootTable
	{
		public RunesGatchaMachineLootTable()
		{
		}

		/// <summary>
		/// Must run before GetNextLoot. It always returns true, and a mode not matched by the
		/// switch builds no cache.
		/// </summary>
		public bool Initialize(RunesGatchaMachineLootTableData data, ObjectDataManager<RuneEntityData> runeEntityManager)
		{
			m_data = data;
			m_runeEntityManager = runeEntityManager;

			switch (m_data.Mode)
			{
			case RunesGatchaMachineLootTableData.LootMode.ChancePerRarity:
				{
					PrepareChancePerRarity();
					break;
				}

			case RunesGatchaMachineLootTableData.LootMode.SpecificRune:
				{
					PrepareSpecificRune();
					break;
				}

			case RunesGatchaMachineLootTableData.LootMode.ProbabilityTable:
				{
					PrepareProbabilityTable();
					break;
				}
			case RunesGatchaMachineLootTableData.LootMode.ProbabilityPerUnit:
				{
					PrepareProbabilityPerUnitLevel();
					break;
				}
			}

			return true;
		}

		public RuneEntityData GetNextLoot(Player player)
		{
			if (m_data.Mode == RunesGatchaMachineLootTableData.LootMode.SpecificRune)
			{
				return m_specificRuneData;
			}

			var probabilityFactor = (float)m_random.NextDouble();
			var probabilityIndex = FindProbabilityIndex(probabilityFactor);

			// FindProbabilityIndex gives -1 when the table is empty or the draw is above the last
			// threshold; that case yields no loot.
			if (probabilityIndex < 0)
			{
				return null;
			}

			if (m_data.Mode == RunesGatchaMachineLootTableData.LootMode.ProbabilityTable)
			{
				return m_probabilityTableData[probabilityIndex];
			}

			if (m_data.Mode == RunesGatchaMachineLootTableData.LootMode.ChancePerRarity)
			{
				// The index is cast straight to RuneRarity, so this relies on the table order
				// common, rare, legendary matching the enum values 0, 1 and 2.
				var runes = m_chancePerRarityCache[(RuneRarity)probabilityIndex];
				var index = m_random.Next(runes.Count);
				return runes[index];
			}

			if (m_data.Mode == RunesGatchaMachineLootTableData.LootMode.ProbabilityPerUnit)
			{
				var unitDbId = GetUnitFromProbabilityTable(m_data.ProbabilityPerUnit, player);
				var unit = player.GetUnitEntityByDatabaseID(unitDbId);

				// Locked units (negative level) use level slot 0, and unlocked units use Level
				// plus one. For example, a unit at level 2 reads slot 3.
				var level = unit.Level < 0 ? 0 : unit.Level + 1;
				var runes = m_probabilityPerLevelTableData[unit.DatabaseID][level][(RuneRarity)probabilityIndex];
				if (runes.Count == 0)
				{
					return null;
				}

				var index = m_random.Next(runes.Count);
				return runes[index];
			}

			return null;
		}

		/// <summary>
		/// Picks one unit database ID weighted by its probability, or returns -1 when no weights
		/// are given. Missing units are skipped. Zero weights are skipped unless ConsiderNeighbours
		/// is set. Locked units are kept only when enabled and their menu predecessor is unlocked.
		/// For example, weights 1 and 3 become thresholds 0.25 and 1.0, so a draw of 0.3 picks the
		/// second unit.
		/// </summary>
		int GetUnitFromProbabilityTable(Dictionary<int, float> probabilitiesPerUnit, Player player)
		{
			if (probabilitiesPerUnit.Count == 0)
			{
				return -1;
			}

			var unitDatabaseIds = new List<int>();
			var probabilities = new List<float>();

			var units = new List<UnlockEntity>();
			var total = 0f;
			foreach (var lev in probabilitiesPerUnit)
			{
				var unit = player.GetUnitEntityByDatabaseID(lev.Key);
				if (unit == null || m_data.ConsiderNeighbours == false && lev.Value == 0f)
				{
					continue;
				}

				if (unit.Level < 0)
				{
					var ued = PhoenixGame.UnitEntityManager.FindDataByID(lev.Key);
					if (ued == null || ued.IsEnabled == false)
					{
						continue;
					}

					var foundLockedUnit = false;
					if (ued.MenuOrderX > 0) // this is the second row of the unit list; each unit has a predecessor in it's category.
					{
						for (var unitDataIndex = 0; unitDataIndex < PhoenixGame.UnitEntityManager.ItemsCount; ++unitDataIndex)
						{
							var unitData = PhoenixGame.UnitEntityManager.GetDataByIndex(unitDataIndex);
							if (unitData.UnitCategory != ued.UnitCategory || unitData.ID == ued.ID || unitData.MenuOrderX != ued.MenuOrderX - 1)
							{
								continue;
							}

							// Only the first predecessor found decides; the loop stops right after
							// it.
							foundLockedUnit = player.GetUnitEntityByDatabaseID(unitData.ID).Level < 0;
							break;
						}
					}
					else if (ued.MenuOrderY > 1)
					{
						for (var unitDataIndex = 0; unitDataIndex < PhoenixGame.UnitEntityManager.ItemsCount; ++unitDataIndex)
						{
							var unitData = PhoenixGame.UnitEntityManager.GetDataByIndex(unitDataIndex);
							if (unitData.MenuOrderX > 0 || unitData.MenuOrderY != ued.MenuOrderY - 1)
							{
								continue;
							}

							foundLockedUnit = player.GetUnitEntityByDatabaseID(unitData.ID).Level < 0;
							break;
						}
					}

					if (foundLockedUnit)
					{
						continue;
					}
				}

				units.Add(unit);
				unitDatabaseIds.Add(lev.Key);
				probabilities.Add(lev.Value);
				total += lev.Value;
			}

			for (var i = 0; i < probabilities.Count; ++i)
			{
				probabilities[i] = probabilities[i] / total;
			}

			for (var i = 1; i < probabilities.Count; ++i)
			{
				probabilities[i] += probabilities[i - 1];
			}

			var r = (float)m_random.NextDouble();
			for (var i = 0; i < unitDatabaseIds.Count; ++i)
			{
				if (r < probabilities[i])
				{
					return unitDatabaseIds[i];
				}
			}

			// Falls back to the first kept unit when the draw is not below any threshold.
			return unitDatabaseIds[0];
		}

		int FindProbabilityIndex(float probabilityFactor)
		{
			for (var i = 0; i < m_probabilityTable.Count; ++i)
			{
				if (probabilityFactor <= m_probabilityTable[i])
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Builds runes by unit ID, then by level slot from 0 to MaxLevel, then by the three
		/// rarities. It then prepares the same rarity chance table that ChancePerRarity uses.
		/// </summary>
		void PrepareProbabilityPerUnitLevel()
		{
			var items = PhoenixGame.UnitEntityManager.ItemsCount;
			m_probabilityPerLevelTableData = new Dictionary<int, List<Dictionary<RuneRarity, List<RuneEntityData>>>>();
			for (var index = 0; index < items; ++index)
			{
				var ued = PhoenixGame.UnitEntityManager.GetDataByIndex(index);

				var listPerLevel = new List<Dictionary<RuneRarity, List<RuneEntityData>>>();
				for (var level = 0; level <= ued.MaxLevel; ++level)
				{
					var runesForUnit = new Dictionary<RuneRarity, List<RuneEntityData>>();

					for (var rarI = 0; rarI < 3; rarI++)
					{
						var rarity = (RuneRarity)rarI;
						var runes = GetRuneListFor(ued, rarity, level);
						runesForUnit.Add(rarity, runes);
					}

					listPerLevel.Add(runesForUnit);
				}

				m_probabilityPerLevelTableData.Add(ued.ID, listPerLevel);
			}

			m_probabilityTable = new List<float>(new float[3]);
			m_probabilityTable[0] = m_data.ChanceForCommon;
			m_probabilityTable[1] = m_data.ChanceForRare;
			m_probabilityTable[2] = m_data.ChanceForLegendary;

			ComputeProbabilityTable(m_probabilityTable);
		}

		/// <summary>
		/// Keeps runes of the given rarity for this unit whose UnitLevel lies within one of the
		/// level slot; for example, slot 3 takes runes of unit levels 2, 3 and 4. Entries with ID 0
		/// are skipped.
		/// </summary>
		List<RuneEntityData> GetRuneListFor(UnitEntityData ued, RuneRarity rarity, int level)
		{
			var runes = new List<RuneEntityData>();

			var levelradius = 1;

			for (var i = 0; i < m_runeEntityManager.ItemsCount; i++)
			{
				var runed = m_runeEntityManager.GetDataByIndex(i);
				if (runed.ID == 0)
				{
					continue;
				}

				if (runed.Rarity != rarity)
				{
					continue;
				}

				if (level == 0 && runed.UnitLevel > 1)
				{
					continue;
				}

				if (runed.UnitEntity != ued.ID || Mathf.Abs(level - runed.UnitLevel) > levelradius)
				{
					continue;
				}

				runes.Add(runed);
			}

			return runes;
		}

		/// <summary>
		/// Groups every rune with a nonzero ID by its rarity; a rarity with no runes gets no key in
		/// the cache.
		/// </summary>
		void PrepareChancePerRarity()
		{
			m_probabilityTable = new List<float>(new float[3]);
			m_probabilityTable[0] = m_data.ChanceForCommon;
			m_probabilityTable[1] = m_data.ChanceForRare;
			m_probabilityTable[2] = m_data.ChanceForLegendary;

			m_chancePerRarityCache = new Dictionary<RuneRarity, List<RuneEntityData>>(3);

			var itemsCount = m_runeEntityManager.ItemsCount;
			for (var index = 0; index < itemsCount; ++index)
			{
				var red = m_runeEntityManager.GetDataByIndex(index);
				if (red.ID == 0)
				{
					continue;
				}

				if (m_chancePerRarityCache.ContainsKey(red.Rarity) == false)
				{
					m_chancePerRarityCache.Add(red.Rarity, new List<RuneEntityData>());
				}

				m_chancePerRarityCache[red.Rarity].Add(red);
			}

			ComputeProbabilityTable(m_probabilityTable);
		}

		/// <summary>
		/// The result is null when the ID is not found, and GetNextLoot returns it unchanged.
		/// </summary>
		void PrepareSpecificRune()
		{
			m_specificRuneData = m_runeEntityManager.FindDataByID(m_data.Rune);
		}


		/// <summary>
		/// Skips weights of zero or less and IDs that are not found. Runes and weights are added
		/// together, so the two lists stay aligned by index.
		/// </summary>
		void PrepareProbabilityTable()
		{
			m_probabilityTable = new List<float>();
			m_probabilityTableData = new List<RuneEntityData>();

			foreach (var lootEntry in m_data.LootProbability)
			{
				if (lootEntry.Value <= 0)
				{
					continue;
				}

				var data = m_runeEntityManager.FindDataByID(lootEntry.Key);
				if (data == null)
				{
					continue;
				}

				m_probabilityTableData.Add(data);
				m_probabilityTable.Add(lootEntry.Value);
			}

			ComputeProbabilityTable(m_probabilityTable);
		}

		/// <summary>
		/// Turns weights into running sums and divides each by the last sum. For example, 2, 1, 1
		/// becomes 2, 3, 4 and then 0.5, 0.75, 1.0, so a draw of 0.6 lands on index 1. An empty
		/// list is left unchanged.
		/// </summary>
		static void ComputeProbabilityTable(List<float> probabilityTable)
		{
			if (probabilityTable.Count <= 0)
			{
				return;
			}

			for (var i = 1; i < probabilityTable.Count; ++i)
			{
				probabilityTable[i] += probabilityTable[i - 1];
			}

			var total = probabilityTable[probabilityTable.Count - 1];

			for (var i = 0; i < probabilityTable.Count; ++i)
			{
				probabilityTable[i] = probabilityTable[i] / total;
			}
		}

		/// <summary>
		/// Static, so every loot table shares this one generator, seeded once from the clock's tick
		/// count.
		/// </summary>
		static DalviVan.Random m_random = new DalviVan.Random((int)DateTime.Now.Ticks);

		RunesGatchaMachineLootTableData m_data;
		ObjectDataManager<RuneEntityData> m_runeEntityManager;

		List<float> m_probabilityTable;

		RuneEntityData m_specificRuneData;

		Dictionary<RuneRarity, List<RuneEntityData>> m_chancePerRarityCache;

		List<RuneEntityData> m_probabilityTableData;

		/// <summary>
		/// Maps a unit ID to a list indexed by level slot; each slot maps a rarity to its candidate
		/// runes.
		/// </summary>
		Dictionary<int, List<Dictionary<RuneRarity, List<RuneEntityData>>>> m_probabilityPerLevelTableData;
	}
}
