/*
 * Turns one spell entity into a usable battle action. The constructor looks up the player's spell
 * data once and starts the cooldown clock. Validate allows a cast only while the battle is
 * running, the player is the attacker, there is enough mana and the cooldown is full.
 * UseAtLocation then spawns the spell, and only after that spends the mana and restarts the clock.
 * The first cast waits out StartupCooldown and every later cast waits out Cooldown.
 */
using UnityEngine;

namespace Phoenix
{
    /// <summary>
    /// Battle slot for one spell of the active deck: it casts the spell at the player's unlocked
    /// level for its mana cost, once its cooldown has run.
    /// </summary>
    public class SpellActionSlot : ActionSlot
    {
        private SpellEntityData m_spellEntityData;
        private SpellData m_spellData;
        private float m_lastUseTime;
        /// <summary>
        /// Stays true until the first successful cast, and CooldownFactor reads it to choose
        /// StartupCooldown over Cooldown.
        /// </summary>
        private bool m_isStartup = true;

        public SpellEntityData SpellEntityData { get { return m_spellEntityData; } }
        public SpellData SpellData { get { return m_spellData; } }

        public SpellActionSlot(Player player, PhoenixGame game, SpellEntityData spellEntityData)
            : base(player, game)
        {
            m_spellEntityData = spellEntityData;
            UnlockEntity unlock;
            SpellEntityData entity;
            // When no entity was given or the lookup fails, m_spellData ends up null. That makes
            // ManaCost 0, PreValidate false and CooldownFactor 0, so the slot can never fire.
            if (spellEntityData == null || !m_player.GetSpellDatasFromSpellEntityID(spellEntityData.ID, out unlock, out entity, out m_spellData))
            {
                m_spellData = null;
            }
            // The clock starts at construction, so the startup cooldown runs from the moment the
            // slot is created.
            m_lastUseTime = (m_game != null && m_game.Timer != null) ? m_game.Timer.FixedTimeInSeconds : 0f;
        }

        public override string Name()
        {
            return m_spellEntityData != null ? LocalizationKit.Loc._(m_spellEntityData.DisplayNameId) : string.Empty;
        }

        public override float ManaCost()
        {
            return m_spellData != null ? m_spellData.ManaCost : 0f;
        }

        public override bool PreValidate()
        {
            return m_spellData != null && m_player.IsAttacker && m_player.ManaManager.HasEnoughMana(ManaCost());
        }

        public override bool Validate()
        {
            if (m_game == null || m_game.BattleManager == null || m_game.BattleManager.BattleState != BattleManager.State.Running)
            {
                return false;
            }
            if (!PreValidate())
            {
                return false;
            }
            return CooldownFactor() >= 1f;
        }

        public override float CooldownFactor(bool ignoreStartup = false)
        {
            if (m_spellData == null)
            {
                return 0f;
            }
            float cooldown = (m_isStartup && !ignoreStartup) ? m_spellData.StartupCooldown : m_spellData.Cooldown;
            // Example: a 4 s cooldown with 1 s elapsed gives 0.25, and after 5 s the ratio 1.25
            // clamps to 1. A zero cooldown counts as ready at once and avoids a division by zero.
            return cooldown == 0f ? 1.0f : Mathf.Clamp01((m_game.Timer.FixedTimeInSeconds - m_lastUseTime) / cooldown);
        }

        /// <summary>
        /// Casts the spell at the cell and takes its mana; false when the slot isn't ready or the
        /// spell can't be spawned.
        /// </summary>
        public override bool UseAtLocation(int x, int y)
        {
            if (!Validate())
            {
                return false;
            }
            if (m_game.SpawnPlayerSpell(m_player, m_spellEntityData.ID, x, y) == null)
            {
                return false;
            }
            // Mana and the cooldown clock are only touched after the spawn succeeds, so a failed
            // spawn costs nothing.
            m_player.ManaManager.UseMana(ManaCost());
            m_isStartup = false;
            m_lastUseTime = m_game.Timer.FixedTimeInSeconds;
            return true;
        }
    }
}
