/*
 * Tracks, for one battle, how much gold and elixir each side's lootable buildings hold and how
 * much has been taken from them. InitializeLoot must run first. It fills both building lists,
 * taking the attacker lists from EnemyPlayer and the defender lists from Player, then works out
 * container and factory totals, scales them by the risk factor and spreads them over the
 * buildings. UpdateLoot then turns each building's lost health into looted amounts and sums them
 * per side, capped at those totals, and the Get methods read those sums rounded up.
 * UpdateProductionTimestamps turns factory loot into shifted production start times, outside solo
 * missions only.
 */
using System.Collections.Generic;
using System.Linq;
using DalviVan;
using UnityEngine;

namespace Phoenix
{
    public class LootManager
    {
        public List<LootableBuilding> AttackerLootableBuildings { get { return m_attackerLootableBuildings; } }

        public List<LootableBuilding> DefenderLootableBuildings { get { return m_defenderLootableBuildings; } }

        private List<LootableBuilding> m_attackerLootableBuildings;
        private List<LootableBuilding> m_defenderLootableBuildings;

        /// <summary>
        /// Counts UpdateLoot calls since the last rebuild of the sums and is reset to 0 whenever
        /// they are rebuilt.
        /// </summary>
        private int m_updateCounter;

        /// <summary>
        /// Integer totals set by InitializeLoot and indexed by (int)EResource. Only the Gold and
        /// Elixir slots are written, so any other slot stays 0. They serve as upper bounds for the
        /// running loot below.
        /// </summary>
        private int[] m_attackerTotalContainersLoot = new int[(int)EResource.Count];
        private int[] m_defenderTotalContainersLoot = new int[(int)EResource.Count];
        private int[] m_attackerTotalFactoriesLoot = new int[(int)EResource.Count];
        private int[] m_defenderTotalFactoriesLoot = new int[(int)EResource.Count];

        /// <summary>
        /// Running looted amounts rebuilt by UpdateLoot. They are kept as floats so fractional loot
        /// from partial damage adds up before rounding.
        /// </summary>
        private float[] m_attackerContainerLoot = new float[(int)EResource.Count];
        private float[] m_defenderContainerLoot = new float[(int)EResource.Count];
        private float[] m_attackerFactoriesLoot = new float[(int)EResource.Count];
        private float[] m_defenderFactoriesLoot = new float[(int)EResource.Count];

        private PhoenixGame m_game;

        public LootManager(PhoenixGame game)
        {
            m_game = game;
        }

        /// <summary>
        /// Rounds container plus factory loot up as one sum. For example, 12.3 + 4.5 = 16.8 gives
        /// 17, whereas the two separate getters would give 13 + 5 = 18. The index must be below
        /// EResource.Count.
        /// </summary>
        public int GetAttackerLoot(int index)
        {
            return Mathf.CeilToInt(m_attackerContainerLoot[index] + m_attackerFactoriesLoot[index]);
        }

        public int GetAttackerContainerLoot(int index)
        {
            return Mathf.CeilToInt(m_attackerContainerLoot[index]);
        }

        public int GetDefenderContainerLoot(int index)
        {
            return Mathf.CeilToInt(m_defenderContainerLoot[index]);
        }

        public int GetDefenderLoot(int index)
        {
            return Mathf.CeilToInt(m_defenderContainerLoot[index] + m_defenderFactoriesLoot[index]);
        }

        /// <summary>
        /// Returns the caps computed by InitializeLoot, not the loot taken so far. Both parts are
        /// ints, so the sum is already whole before rounding.
        /// </summary>
        public int GetAttackerTotalLoot(int index)
        {
            return Mathf.CeilToInt(m_attackerTotalContainersLoot[index] + m_attackerTotalFactoriesLoot[index]);
        }

        public int GetDefenderTotalLoot(int index)
        {
            return Mathf.CeilToInt(m_defenderTotalContainersLoot[index] + m_defenderTotalFactoriesLoot[index]);
        }

        public int GetAttackerFactoriesLoot(int index)
        {
            return Mathf.CeilToInt(m_attackerFactoriesLoot[index]);
        }

        public int GetDefenderFactoriesLoot(int index)
        {
            return Mathf.CeilToInt(m_defenderFactoriesLoot[index]);
        }

        /// <summary>
        /// Builds the per-battle caps in a fixed order: raw amounts, then risk-factor scaling, then
        /// capping of the defender side, then distribution over buildings. Each later step reads
        /// the results of the earlier ones.
        /// </summary>
        public void InitializeLoot(long battleStartTimestamp)
        {
            int collectedSoft1 = 0;
            int collectedSoft2 = 0;
            // loot works as a 0/1 multiplier. In a solo mission it becomes 0, which zeroes every
            // factory total below, and it is also handed to GetLootableBuildings.
            int loot = 1;
            // The code treats -1 as no solo mission. Otherwise it fetches the mission's already
            // collected amounts so they can be subtracted from the enemy's stored resources.
            if(m_game.CurrentSoloMission != -1)
            {
                m_game.Player.SoloManager.GetMissionLoot(m_game.CurrentSoloMission, out collectedSoft1, out collectedSoft2);
                loot = 0;
            }

            m_game.EnemyPlayer.GetLootableBuildings(ref m_attackerLootableBuildings, battleStartTimestamp, loot);
            m_game.Player.GetLootableBuildings(ref m_defenderLootableBuildings, battleStartTimestamp, loot);

            // Enemy stock minus the solo mission's collected amount, floored at 0. For example,
            // 1000 stored with 300 collected gives 700, while 300 stored with 500 collected gives
            // 0 instead of -200. The defender totals below take the player's stock with no
            // subtraction.
            m_attackerTotalContainersLoot[(int)EResource.Gold] = Mathf.Clamp(m_game.EnemyPlayer.ResourceManager.GetResource(CurrencyType.Soft1) - collectedSoft1, 0, int.MaxValue);
            m_attackerTotalFactoriesLoot[(int)EResource.Gold] = GetTotalFactoriesLoot(m_attackerLootableBuildings, CurrencyType.Soft1) * loot;
            m_attackerTotalContainersLoot[(int)EResource.Elixir] = Mathf.Clamp(m_game.EnemyPlayer.ResourceManager.GetResource(CurrencyType.Soft2) - collectedSoft2, 0, int.MaxValue);
            m_attackerTotalFactoriesLoot[(int)EResource.Elixir] = GetTotalFactoriesLoot(m_attackerLootableBuildings, CurrencyType.Soft2) * loot;

            m_defenderTotalContainersLoot[(int)EResource.Gold] = m_game.Player.ResourceManager.GetResource(CurrencyType.Soft1);
            m_defenderTotalFactoriesLoot[(int)EResource.Gold] = GetTotalFactoriesLoot(m_defenderLootableBuildings, CurrencyType.Soft1) * loot;
            m_defenderTotalContainersLoot[(int)EResource.Elixir] = m_game.Player.ResourceManager.GetResource(CurrencyType.Soft2);
            m_defenderTotalFactoriesLoot[(int)EResource.Elixir] = GetTotalFactoriesLoot(m_defenderLootableBuildings, CurrencyType.Soft2) * loot;

            // Risk-factor scaling is applied to the raw totals. The attacker side passes
            // EnemyPlayer first and Player second, and the defender side swaps them.
            m_attackerTotalContainersLoot[(int)EResource.Gold] = Player.CalculateResourceByRiskFactor(m_attackerTotalContainersLoot[(int) EResource.Gold], m_game.EnemyPlayer, m_game.Player, m_game);
            m_attackerTotalFactoriesLoot[(int)EResource.Gold] = Player.CalculateResourceByRiskFactor(m_attackerTotalFactoriesLoot[(int)EResource.Gold], m_game.EnemyPlayer, m_game.Player, m_game);
            m_attackerTotalContainersLoot[(int)EResource.Elixir] = Player.CalculateResourceByRiskFactor(m_attackerTotalContainersLoot[(int)EResource.Elixir], m_game.EnemyPlayer, m_game.Player, m_game);
            m_attackerTotalFactoriesLoot[(int)EResource.Elixir] = Player.CalculateResourceByRiskFactor(m_attackerTotalFactoriesLoot[(int)EResource.Elixir], m_game.EnemyPlayer, m_game.Player, m_game);

            m_defenderTotalContainersLoot[(int)EResource.Gold] = Player.CalculateResourceByRiskFactor(m_defenderTotalContainersLoot[(int)EResource.Gold], m_game.Player, m_game.EnemyPlayer, m_game);
            m_defenderTotalFactoriesLoot[(int)EResource.Gold] = Player.CalculateResourceByRiskFactor(m_defenderTotalFactoriesLoot[(int)EResource.Gold], m_game.Player, m_game.EnemyPlayer, m_game);
            m_defenderTotalContainersLoot[(int)EResource.Elixir] = Player.CalculateResourceByRiskFactor(m_defenderTotalContainersLoot[(int)EResource.Elixir], m_game.Player, m_game.EnemyPlayer, m_game);
            m_defenderTotalFactoriesLoot[(int)EResource.Elixir] = Player.CalculateResourceByRiskFactor(m_defenderTotalFactoriesLoot[(int)EResource.Elixir], m_game.Player, m_game.EnemyPlayer, m_game);

            // After scaling, each defender total, container and factory alike, is capped by the
            // attacker's container total for the same resource. For example, defender gold 800
            // against attacker container gold 500 gives 500. This must follow the scaling of both
            // sides.
            m_defenderTotalContainersLoot[(int)EResource.Gold] = Mathf.Min(m_defenderTotalContainersLoot[(int)EResource.Gold], m_attackerTotalContainersLoot[(int)EResource.Gold]);
            m_defenderTotalFactoriesLoot[(int)EResource.Gold] = Mathf.Min(m_defenderTotalFactoriesLoot[(int)EResource.Gold], m_attackerTotalContainersLoot[(int)EResource.Gold]);
            m_defenderTotalContainersLoot[(int)EResource.Elixir] = Mathf.Min(m_defenderTotalContainersLoot[(int)EResource.Elixir], m_attackerTotalContainersLoot[(int)EResource.Elixir]);
            m_defenderTotalFactoriesLoot[(int)EResource.Elixir] = Mathf.Min(m_defenderTotalFactoriesLoot[(int)EResource.Elixir], m_attackerTotalContainersLoot[(int)EResource.Elixir]);

            // Distribution comes last so it receives the final scaled and capped totals. Factory
            // distribution also gets the battle start timestamp.
            m_game.EnemyPlayer.DistributeResourcesOverContainers(ref m_attackerLootableBuildings, m_attackerTotalContainersLoot[(int)EResource.Gold],   m_attackerTotalContainersLoot[(int)EResource.Elixir]);
            m_game.Player.DistributeResourcesOverContainers(     ref m_defenderLootableBuildings, m_defenderTotalContainersLoot[(int)EResource.Gold],   m_defenderTotalContainersLoot[(int)EResource.Elixir]);
            m_game.EnemyPlayer.DistributeResourcesOverFactories( ref m_attackerLootableBuildings, m_attackerTotalFactoriesLoot[(int)EResource.Gold],     m_attackerTotalFactoriesLoot[(int)EResource.Elixir], battleStartTimestamp);
            m_game.Player.DistributeResourcesOverFactories(      ref m_defenderLootableBuildings, m_defenderTotalFactoriesLoot[(int)EResource.Gold],     m_defenderTotalFactoriesLoot[(int)EResource.Elixir], battleStartTimestamp);
        }

        /// <summary>
        /// Rebuilds the sums only on every LootRefreshCount-th call, or at once when
        /// forceRecalculation is true. With a count of 5, calls one to four return early and the
        /// fifth rebuilds and resets the counter. A count of 1 or less rebuilds on every call. The
        /// building lists must already be filled by InitializeLoot.
        /// </summary>
        public void UpdateLoot(bool forceRecalculation = false)
        {
            m_updateCounter++;
            if (m_updateCounter < PhoenixGame.CurrentGameData.LootRefreshCount && forceRecalculation == false) { return; }
            m_updateCounter = 0;

            // The sums restart from zero on each pass because they are rebuilt from every
            // building's current damage, not accumulated across calls.
            m_attackerContainerLoot[(int)EResource.Gold] = 0.0f;
            m_attackerContainerLoot[(int)EResource.Elixir] = 0.0f;
            m_attackerFactoriesLoot[(int)EResource.Gold] = 0.0f;
            m_attackerFactoriesLoot[(int)EResource.Elixir] = 0.0f;

            for (int i = 0; i < m_attackerLootableBuildings.Count; i++)
            {
                BuildingData curr = m_attackerLootableBuildings[i].Actor.GetObjectData<BuildingData>();
                BuildingData orig = m_attackerLootableBuildings[i].Actor.OriginalObjectData as BuildingData;
                // Loot follows lost health. An original health of 400 and a current health of 100
                // give a diff of 300 and a fraction of 0.75, so a building holding 200 gold yields
                // 150 looted gold. Undamaged buildings are skipped and keep whatever LootedGold
                // and LootedElixir they already had.
                float diff = orig.Health - curr.Health;
                if (diff != 0)
                {
                    float normDiff = diff / orig.Health;
                    // Each resource is handled only if the building holds some of it. The amount
                    // goes to the container sum or the factory sum according to IsFactory, never
                    // both.
                    if (m_attackerLootableBuildings[i].TotalLootGold > 0)
                    {
                        m_attackerLootableBuildings[i].LootedGold = normDiff * m_attackerLootableBuildings[i].TotalLootGold;
                        m_attackerContainerLoot[(int)EResource.Gold]  += m_attackerLootableBuildings[i].IsFactory == false ? m_attackerLootableBuildings[i].LootedGold : 0.0f;
                        m_attackerFactoriesLoot[(int)EResource.Gold] += m_attackerLootableBuildings[i].IsFactory == true  ? m_attackerLootableBuildings[i].LootedGold : 0.0f;
                    }
                    if (m_attackerLootableBuildings[i].TotalLootElixir > 0)
                    {
                        m_attackerLootableBuildings[i].LootedElixir = normDiff * m_attackerLootableBuildings[i].TotalLootElixir;
                        m_attackerContainerLoot[(int)EResource.Elixir] += m_attackerLootableBuildings[i].IsFactory == false ? m_attackerLootableBuildings[i].LootedElixir : 0.0f;
                        m_attackerFactoriesLoot[(int)EResource.Elixir] += m_attackerLootableBuildings[i].IsFactory == true  ? m_attackerLootableBuildings[i].LootedElixir : 0.0f;
                    }
                }
            }

            // Caps each sum at its integer total from InitializeLoot, which keeps the getters from
            // reporting more than that total.
            m_attackerContainerLoot[(int)EResource.Gold] = Mathf.Min(m_attackerTotalContainersLoot[(int)EResource.Gold], m_attackerContainerLoot[(int)EResource.Gold]);
            m_attackerContainerLoot[(int)EResource.Elixir] = Mathf.Min(m_attackerTotalContainersLoot[(int)EResource.Elixir], m_attackerContainerLoot[(int)EResource.Elixir]);
            m_attackerFactoriesLoot[(int)EResource.Gold] = Mathf.Min(m_attackerTotalFactoriesLoot[(int)EResource.Gold], m_attackerFactoriesLoot[(int)EResource.Gold]);
            m_attackerFactoriesLoot[(int)EResource.Elixir] = Mathf.Min(m_attackerTotalFactoriesLoot[(int)EResource.Elixir], m_attackerFactoriesLoot[(int)EResource.Elixir]);


            // The defender side repeats the same reset, damage-fraction and cap steps against its
            // own list and totals.
            m_defenderContainerLoot[(int)EResource.Gold] = 0.0f;
            m_defenderContainerLoot[(int)EResource.Elixir] = 0.0f;
            m_defenderFactoriesLoot[(int)EResource.Gold] = 0.0f;
            m_defenderFactoriesLoot[(int)EResource.Elixir] = 0.0f;

            for (int i = 0; i < m_defenderLootableBuildings.Count; i++)
            {
                BuildingData curr = m_defenderLootableBuildings[i].Actor.GetObjectData<BuildingData>();
                BuildingData orig = m_defenderLootableBuildings[i].Actor.OriginalObjectData as BuildingData;
                float diff = orig.Health - curr.Health;
                if (diff != 0)
                {
                    float normDiff = diff / orig.Health;
                    if (m_defenderLootableBuildings[i].TotalLootGold > 0)
                    {
                        m_defenderLootableBuildings[i].LootedGold = normDiff * m_defenderLootableBuildings[i].TotalLootGold;
                        m_defenderContainerLoot[(int)EResource.Gold]  += m_defenderLootableBuildings[i].IsFactory == false ? m_defenderLootableBuildings[i].LootedGold : 0.0f;
                        m_defenderFactoriesLoot[(int)EResource.Gold] += m_defenderLootableBuildings[i].IsFactory == true  ? m_defenderLootableBuildings[i].LootedGold : 0.0f;
                    }
                    if (m_defenderLootableBuildings[i].TotalLootElixir > 0)
                    {
                        m_defenderLootableBuildings[i].LootedElixir = normDiff * m_defenderLootableBuildings[i].TotalLootElixir;
                        m_defenderContainerLoot[(int)EResource.Elixir] += m_defenderLootableBuildings[i].IsFactory == false ? m_defenderLootableBuildings[i].LootedElixir : 0.0f;
                        m_defenderFactoriesLoot[(int)EResource.Elixir] += m_defenderLootableBuildings[i].IsFactory == true  ? m_defenderLootableBuildings[i].LootedElixir : 0.0f;
                    }
                }
            }

            m_defenderContainerLoot[(int)EResource.Gold] = Mathf.Min(m_defenderTotalContainersLoot[(int)EResource.Gold], m_defenderContainerLoot[(int)EResource.Gold]);
            m_defenderContainerLoot[(int)EResource.Elixir] = Mathf.Min(m_defenderTotalContainersLoot[(int)EResource.Elixir], m_defenderContainerLoot[(int)EResource.Elixir]);
            m_defenderFactoriesLoot[(int)EResource.Gold] = Mathf.Min(m_defenderTotalFactoriesLoot[(int)EResource.Gold], m_defenderFactoriesLoot[(int)EResource.Gold]);
            m_defenderFactoriesLoot[(int)EResource.Elixir] = Mathf.Min(m_defenderTotalFactoriesLoot[(int)EResource.Elixir], m_defenderFactoriesLoot[(int)EResource.Elixir]);
        }

        /// <summary>
        /// Outside solo missions, computes a new production start time for each factory whose
        /// original data is BuildingData and stores it in UpdatedProductionTime.
        /// MapBuilding.ActionTimeStamp is read but not changed. It uses the LootedGold and
        /// LootedElixir left by the latest UpdateLoot pass, so results are only as current as that
        /// pass.
        /// </summary>
        public void UpdateProductionTimestamps()
        {
            // Solo missions skip the whole adjustment and leave every UpdatedProductionTime as it
            // was.
            if(m_game.CurrentSoloMission == -1)
            {
                for (int i = 0; i < m_attackerLootableBuildings.Count; i++)
                {
                    if (m_attackerLootableBuildings[i].IsFactory)
                    {
                        BuildingData build = m_attackerLootableBuildings[i].Actor.OriginalObjectData as BuildingData;
                        if (build != null)
                        {
                            long productionTimestamp = m_attackerLootableBuildings[i].MapBuilding.ActionTimeStamp;

                            // A factory counts as gold when ProdutionGold is above 0 and as elixir
                            // otherwise, and the third argument picks that resource, 0 or 1. If
                            // production since the stored timestamp already reaches capacity, the
                            // start moves to one full fill before now. For example, MaxGold 1000
                            // at 100 per hour gives now minus 10 hours, or 36000 seconds.
                            if (build.CalculateProductionForTime(productionTimestamp, RealTime.UnixTimestamp, build.ProdutionGold > 0 ? 0 : 1) >= (build.ProdutionGold > 0 ? build.MaxGold : build.MaxElixir))
                                productionTimestamp = RealTime.UnixTimestamp - (long)((build.ProdutionGold > 0 ? build.MaxGold / build.ProdutionGold : build.MaxElixir / build.ProdutionElixir) * 60.0f * 60.0f);

                            int prod = build.ProdutionGold > 0 ? build.ProdutionGold : build.ProdutionElixir;
                            // Converts looted units into seconds of production. For example, 300
                            // units at 100 per hour adds 3 * 3600 = 10800 seconds. This uses
                            // LootedGold and LootedElixir, the loot actually taken from the
                            // building.
                            productionTimestamp += (long)((build.ProdutionGold > 0 ? m_attackerLootableBuildings[i].LootedGold : m_attackerLootableBuildings[i].LootedElixir) * 60.0f * 60.0f) / prod;

                            // The result is kept only in this LootableBuilding entry.
                            m_attackerLootableBuildings[i].UpdatedProductionTime = productionTimestamp;
                        }
                    }
                }

                for (int i = 0; i < m_defenderLootableBuildings.Count; i++)
                {
                    if (m_defenderLootableBuildings[i].IsFactory)
                    {
                        BuildingData build = m_defenderLootableBuildings[i].Actor.OriginalObjectData as BuildingData;
                        if (build != null)
                        {
                            long productionTimestamp = m_defenderLootableBuildings[i].MapBuilding.ActionTimeStamp;

                            if (build.CalculateProductionForTime(productionTimestamp, RealTime.UnixTimestamp, build.ProdutionGold > 0 ? 0 : 1) >= (build.ProdutionGold > 0 ? build.MaxGold : build.MaxElixir))
                                productionTimestamp = RealTime.UnixTimestamp - (long)((build.ProdutionGold > 0 ? build.MaxGold / build.ProdutionGold : build.MaxElixir / build.ProdutionElixir) * 60.0f * 60.0f);

                            int prod = build.ProdutionGold > 0 ? build.ProdutionGold : build.ProdutionElixir;
                            // Uses the same conversion as the attacker loop. For example, 250
                            // looted elixir at 100 per hour gives (long)(250 * 3600) / 100 = 9000
                            // seconds added. The division is on whole numbers, so fractions of a
                            // second are dropped.
                            productionTimestamp += (long)((build.ProdutionGold > 0 ? m_defenderLootableBuildings[i].LootedGold : m_defenderLootableBuildings[i].LootedElixir) * 60.0f * 60.0f) / prod;

                            m_defenderLootableBuildings[i].UpdatedProductionTime = productionTimestamp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums TotalLootGold over factories when the currency is Soft1, and TotalLootElixir for
        /// any other currency. Containers are ignored, and an empty list gives 0.
        /// </summary>
        private int GetTotalFactoriesLoot(List<LootableBuilding> lootableBuildings, CurrencyType currency)
        {
            int res = 0;
            for (int i = 0; i < lootableBuildings.Count; i++)
            {
                if (lootableBuildings[i].IsFactory)
                {
                    if (currency == CurrencyType.Soft1)
                    {
                        res += lootableBuildings[i].TotalLootGold;
                    }
                    else
                    {
                        res += lootableBuildings[i].TotalLootElixir;
                    }
                }
            }
            return res;
        }
    }

    /// <summary>
    /// Per-building loot record. TotalLootGold and TotalLootElixir scale the damage-based loot,
    /// LootedGold and LootedElixir are written by UpdateLoot, and UpdatedProductionTime is written
    /// for factories by UpdateProductionTimestamps.
    /// </summary>
    public class LootableBuilding
    {
        public int TotalLootGold;
        public int TotalLootElixir;
        public float LootedGold;
        public float LootedElixir;
        public bool IsFactory;
        public int Level;
        public float ProductionTime;
        public PhoenixActor Actor;
        public PlayerMapBuilding MapBuilding;
        public bool ForGold;
        public bool ForElixir;
        public long UpdatedProductionTime;
    }
}
