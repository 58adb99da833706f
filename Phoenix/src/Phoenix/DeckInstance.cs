/*
 * Holds a player's battle spell list, built from the spell IDs of the active deck and resolved
 * through the spell entity manager. The constructor leaves the list empty if the player, its decks
 * or the active deck are missing or out of range, and it skips negative or unknown IDs. Callers
 * can read spells by index, find or drop them, check for one by ID, and shuffle the order.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Phoenix
{
    public class DeckInstance
    {
        private List<SpellEntityData> m_spells = new List<SpellEntityData>();
        private PhoenixGame m_game;

        public int SpellsCount { get { return m_spells.Count; } }

        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public SpellEntityData this[int index]
        {
            get
            {
                if (index >= 0 && index < SpellsCount)
                    return m_spells[index];

                return null;
            }
        }

        public int GetSpellIndex(SpellEntityData data)
        {
            return m_spells.IndexOf(data);
        }

        public void Clear()
        {
            m_spells.Clear();
        }

        public DeckInstance(Player data)
        {
            m_game = data != null ? data.Game : null;

            Clear();

            if (data == null || data.Decks == null || data.ActiveDeck < 0 || data.ActiveDeck >= data.Decks.Count)
                return;

            PlayerDeck deck = data.Decks[data.ActiveDeck];

            if (deck == null)
                return;

            for (int i = 0; i < deck.SpellsIndexes.Count; i++)
            {
                int spellIndex = deck.SpellsIndexes[i];
                if (spellIndex >= 0)
                {
                    SpellEntityData ed = PhoenixGame.SpellEntityManager.FindDataByID(spellIndex);
                    if (ed != null)
                    {
                        m_spells.Add(ed);
                    }
                }
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored; later spells move down one place.
        /// </summary>
        public void DropSpell(int index)
        {
            if (index >= 0 && index < m_spells.Count)
            {
                m_spells.RemoveAt(index);
            }
        }

        /// <summary>
        /// Fisher–Yates shuffle from the end, using a cryptographic random source.
        /// </summary>
        public void Shuffle()
        {
            RNGCryptoServiceProvider Provider = new RNGCryptoServiceProvider();

            int n = m_spells.Count;
            while (n > 1)
            {
                byte[] box = new byte[1];
                // Rejection sampling keeps the modulo uniform. For n of 10 the limit is 10 * 25 =
                // 250, so bytes 250 to 255 are drawn again.
                do Provider.GetBytes(box);
                while (!(box[0] < n * (Byte.MaxValue / n)));
                int k = (box[0] % n);
                n--;
                var value = m_spells[k];
                m_spells[k] = m_spells[n];
                m_spells[n] = value;
            }
        }

        /// <summary>
        /// Matches by entity ID rather than by reference, unlike GetSpellIndex.
        /// </summary>
        public bool HasSpell(int spellEntityDataId)
        {
            if (m_spells == null || m_spells.Count == 0)
                return false;

            for (int i = 0; i < m_spells.Count; ++i)
            {
                if (m_spells[i].ID == spellEntityDataId)
                    return true;
            }

            return false;
        }
    }
}
