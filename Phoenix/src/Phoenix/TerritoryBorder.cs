/*
 * Tracks a territory border as an x coordinate that moves over time. Each Update sets a target
 * from the largest x among units returned by the first GetUnits query. When
 * TerritoryBorderPrioritizeEnemy is set, the smallest x from a second query can lower that target.
 * The border then moves toward the target at a fixed speed per tick. The visibility checks compare
 * an actor's x, or a cell's centre x, against the border.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Phoenix
{
    public class TerritoryBorder
    {
        public float m_borderProgress;
        float m_targetProgress;
        PhoenixGame m_game;
        Rect m_restricted;

        List<PhoenixActor> m_listOfUnits = new List<PhoenixActor>();

        public TerritoryBorder(PhoenixGame game)
        {
            m_game = game;
            // The minimum border is given in cells and is scaled by CellSize into the same units
            // as LogicPosition.
            m_borderProgress = m_targetProgress = PhoenixGame.CurrentGameData.TerritoryMapMinBorder * PhoenixGame.CurrentGameData.CellSize;

            m_restricted = new Rect(
                m_game.Map.Width - PhoenixGame.CurrentGameData.RestrictedEnemyAreaWidth,
                (m_game.Map.Height - PhoenixGame.CurrentGameData.RestrictedEnemyAreaHeight) / 2,
                PhoenixGame.CurrentGameData.RestrictedEnemyAreaWidth,
                PhoenixGame.CurrentGameData.RestrictedEnemyAreaHeight
            );
        }

        public void Update()
        {
            float min = PhoenixGame.CurrentGameData.TerritoryMapMinBorder * PhoenixGame.CurrentGameData.CellSize;
            m_targetProgress = min;
            m_listOfUnits.Clear();
            m_game.Scene.GetUnits(m_listOfUnits, true, PhoenixActorType.Unit, true);
            
            for (int i = 0; i < m_listOfUnits.Count; i++)
            {
                m_targetProgress = Mathf.Max(m_targetProgress, m_listOfUnits[i].LogicPosition.x);
            }

            m_listOfUnits.Clear();

            if (PhoenixGame.CurrentGameData.TerritoryBorderPrioritizeEnemy)
            {
                m_game.Scene.GetUnits(m_listOfUnits, false, PhoenixActorType.Unit, true);
                for (int i = 0; i < m_listOfUnits.Count; i++)
                {
                    // This can pull the target below the minimum; the clamp at the end of Update
                    // restores it.
                    m_targetProgress = Mathf.Min(m_targetProgress, m_listOfUnits[i].LogicPosition.x);
                }
            }

            float vel = PhoenixGame.CurrentGameData.TerritoryBorderVelocity;
            if (m_targetProgress < m_borderProgress)
            {
                m_borderProgress -= vel * m_game.Timer.FixedDeltaTimeInSeconds;
                // The clamp stops overshoot. For example, a border of 10, a target of 8, vel 4 and
                // a tick of 0.02 gives 9.92.
                m_borderProgress = Mathf.Max(m_borderProgress, m_targetProgress);
            }
            else if (m_targetProgress > m_borderProgress)
            {
                m_borderProgress += vel * m_game.Timer.FixedDeltaTimeInSeconds;
                m_borderProgress = Mathf.Min(m_borderProgress, m_targetProgress);
            }

            m_borderProgress = Mathf.Max(m_borderProgress, min);
        }

        public bool IsActorVisible(PhoenixActor actor)
        {
            return actor.LogicPosition.x < m_borderProgress;
        }

        public bool IsVisible(int posOnGridX, int posOnGridY)
        {
            // With CellSize 2, cell x 3 has its centre at 7 and is visible only while the border
            // is above 7.
            return posOnGridX * PhoenixGame.CurrentGameData.CellSize + PhoenixGame.CurrentGameData.CellSize * 0.5f < m_borderProgress;
        }
    }
}
