using System.Collections.Generic;

namespace Phoenix
{
    /// <summary>
    /// Squads handed back to the player after a battle, out of those sent in. After PvP the
    /// count comes from the game data for the result (a loss, or a win with 1 to 3 stars), at most
    /// TroopsRegainingPvPMaxToRegain of the squads sent, and only units regained in PvP count.
    /// After a lost adventure FreeSquadsLoosingRatio of the squads sent come back. The squads go
    /// back to the army at once; the list says which, for the free squads popup.
    /// </summary>
    public class FreeSquadsCalculator
    {
        public class SquadToAmount
        {
            public int Amount { get; set; }
            public int EntityDataId { get; set; }
            public int UnitDataId { get; set; }
        }

        private Player m_player;
        private List<SquadToAmount> m_squadAmounts = new List<SquadToAmount>();

        public bool ForPvP { get; private set; }

        public List<SquadToAmount> SquadAmounts { get { return m_squadAmounts; } }

        public int UnitsCount
        {
            get
            {
                int count = 0;
                for (int i = 0; i < m_squadAmounts.Count; i++)
                {
                    count += m_squadAmounts[i].Amount;
                }
                return count;
            }
        }

        public FreeSquadsCalculator(Player player)
        {
            m_player = player;
        }

        public void Calculate(bool forPvP, bool won, int stars)
        {
            ForPvP = forPvP;
            m_squadAmounts.Clear();
            if (m_player.UnitSlotsManager == null)
            {
                return;
            }

            // Squads sent in, per unit slot, most used first.
            List<UnitActionSlot> used = new List<UnitActionSlot>();
            int sent = 0;
            for (int i = 0; i < m_player.UnitSlotsManager.Slots.Count; i++)
            {
                UnitActionSlot slot = m_player.UnitSlotsManager.Slots[i] as UnitActionSlot;
                if (slot == null || slot.TotalUses <= 0 || slot.GetUnitEntityData() == null || slot.GetUnitData() == null)
                {
                    continue;
                }
                if (forPvP && !slot.GetUnitEntityData().IsRegainedInPvP)
                {
                    continue;
                }
                used.Add(slot);
                sent += slot.TotalUses;
            }
            used.Sort((a, b) => b.TotalUses.CompareTo(a.TotalUses));

            PhoenixGameData gameData = PhoenixGame.CurrentGameData;
            int toRegain;
            if (forPvP)
            {
                if (!won || stars <= 0) toRegain = gameData.TroopsRegainingPvPLost;
                else if (stars == 1) toRegain = gameData.TroopsRegainingPvPWon1Star;
                else if (stars == 2) toRegain = gameData.TroopsRegainingPvPWon2Star;
                else toRegain = gameData.TroopsRegainingPvPWon3Star;
                if (gameData.TroopsRegainingPvPMaxToRegain > 0f)
                {
                    toRegain = System.Math.Min(toRegain, (int)(sent * gameData.TroopsRegainingPvPMaxToRegain));
                }
            }
            else
            {
                toRegain = won ? 0 : (int)(sent * gameData.FreeSquadsLoosingRatio);
            }

            for (int i = 0; i < used.Count && toRegain > 0; i++)
            {
                int amount = System.Math.Min(used[i].TotalUses, toRegain);
                toRegain -= amount;
                m_squadAmounts.Add(new SquadToAmount
                {
                    Amount = amount,
                    EntityDataId = used[i].GetUnitEntityData().ID,
                    UnitDataId = used[i].GetUnitData().ID
                });
                m_player.Army.AddArmyData(used[i].GetUnitEntityData().ID, amount);
            }
        }
    }
}
