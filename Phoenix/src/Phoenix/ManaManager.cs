/*
 * Holds a battle's mana pool: the current value, lower and upper bounds, and regeneration rate,
 * each stored as a SecureFloat and exposed as a float property. The constructor loads these from
 * the magic school building's level data, or from game-wide defaults when that entry or level is
 * missing. Tick adds ManaPerSecond times the fixed step and clamps to the bounds. AddMana clamps
 * the same way, while UseMana subtracts with no clamp.
 */
using UnityEngine;
using DalviVan.SecureTypes;
using DalviVan;

namespace Phoenix
{
    public class ManaManager
    {
        

        private PhoenixGame m_game;

        /// <summary>
        /// Second copy of the current mana. CurrentMana writes both copies and reads back 0
        /// whenever they disagree, so a write to either public field alone makes readers see 0.
        /// </summary>
        public SecureFloat m_secured_CurrentManaSecCopy = new SecureFloat(0.0f);
        public float CurrentManaSecCopy
        {
            get
            {
                return m_secured_CurrentManaSecCopy;
            }
            set
            {
                m_secured_CurrentManaSecCopy = value;
            }
        }
        public SecureFloat m_secured_CurrentMana = new SecureFloat(0.0f);
        public SecureFloat m_secured_MaxMana = new SecureFloat(0.0f);
        public SecureFloat m_secured_MinMana = new SecureFloat(0.0f);
        public SecureFloat m_secured_ManaPerSecond = new SecureFloat(0.0f);

        public float CurrentMana
        {
            get
            {
                if (CurrentManaSecCopy != m_secured_CurrentMana)
                    return 0;
                return m_secured_CurrentMana;

            }
            set
            {
                m_secured_CurrentMana = value;
                CurrentManaSecCopy = value;

            }
        }
        public float MaxMana
        {
            get
            {
                return m_secured_MaxMana;
            }
            set
            {
                m_secured_MaxMana = value;
            }
        }
        public float MinMana
        {
            get
            {
                return m_secured_MinMana;
            }
            set
            {
                m_secured_MinMana = value;
            }
        }
        public float ManaPerSecond
        {
            get
            {
                return m_secured_ManaPerSecond;
            }
            set
            {
                m_secured_ManaPerSecond = value;
            }
        }

        public ManaManager(PhoenixGame game)
        { 
            m_game = game;
            InitializeManaProperties();
        }
        /// <summary>
        /// Subtracts without clamping, so the value can drop below MinMana or below 0.
        /// HasEnoughMana is the check against going below zero.
        /// </summary>
        public void UseMana(float cost)
        {
            CurrentMana -= cost;
            
        }

        public void AddMana(float value)
        {
            CurrentMana += value;
            CurrentMana = Mathf.Clamp(CurrentMana, MinMana, MaxMana);
        }
        
        /// <summary>
        /// True when the cost leaves zero or more. For example, 5 mana with a cost of 5 passes and
        /// a cost of 5.5 fails. It compares against 0, not MinMana.
        /// </summary>
        public bool HasEnoughMana(float cost)
        {
            if (CurrentMana - cost < 0)
            {
                return false;
            }
            return true;
        }

        public void Tick()
        {
            // Regeneration per fixed step: 2 mana per second with a 0.02 s step adds 0.04, and the
            // clamp then keeps the value between MinMana and MaxMana.
            CurrentMana += ManaPerSecond * m_game.Timer.FixedDeltaTimeInSeconds;

            CurrentMana = Mathf.Clamp(CurrentMana, MinMana, MaxMana);
        }


        private void InitializeManaProperties()
        {
            
            // Warning: Watch out when GetMagicSchoolLevel is -1.
            BuildingEntityData magicSchoolBuildingEntityData = PhoenixGame.BuildingEntityManager.FindDataByID(PhoenixGame.CurrentGameData.MagicSchoolBuilding);
            int magicSchoolLevel = m_game.GetMagicSchoolLevel();
            // A missing building entry or a level of -1 falls back to the game-wide defaults.
            // Otherwise the level indexes Levels to find the building data that holds the mana
            // settings.
            if (magicSchoolBuildingEntityData != null && magicSchoolLevel != -1)
            {
                int buildingId = magicSchoolBuildingEntityData.Levels[magicSchoolLevel];
                BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID(buildingId);

                MinMana = buildingData.MinMana;
                MaxMana = buildingData.MaxMana;
                // CurrentMana is set through its property so both stored copies start equal.
                CurrentMana = buildingData.ManaStartValue;
                ManaPerSecond = buildingData.ManaPerSecond;
            }
            else
            {
                MinMana = PhoenixGame.CurrentGameData.ManaMinValue;
                MaxMana = PhoenixGame.CurrentGameData.ManaMaxValue;
                CurrentMana = PhoenixGame.CurrentGameData.ManaStartValue;
                ManaPerSecond = PhoenixGame.CurrentGameData.ManaRegenerationRate;
            }
        }
    }
}
