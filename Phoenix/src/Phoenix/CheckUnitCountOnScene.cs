/*
 * Counts one side's units on the scene that belong to the unit entity Unit. It compares that count
 * with either Value or the side's worker count. Each unit's data ID is mapped back to its unit
 * entity through the game before it is matched. The comparison follows Operation; an unmet
 * condition or an unlisted operation returns Failure.
 */
using System.Collections.Generic;
using UnityEngine;
using DalviVan;
using DalviVan.BehaviorTree;


namespace Phoenix
{
    public class CheckUnitCountOnScene : BehaviorNode
    {
        public enum Mode
        {
            Value,
            WorkerCount
        }

        [ShowPropertyInInspector(DataProviderType = typeof(UnitEntityDataProvider))]
        public int Unit { get; set; }
        [ShowPropertyInInspector]
        public int Value { get; set; }
        [ShowPropertyInInspector]
        public Mode ValueMode { get; set; }
        [ShowPropertyInInspector]
        public CheckInt.Op Operation { get; set; }
        /// <summary>
        /// Picks the side: the attacker's units and game.Player when true, otherwise the enemy
        /// player.
        /// </summary>
        [ShowPropertyInInspector]
        public bool Attacker { get; set; }

        public CheckUnitCountOnScene()
        {
            this.Attacker = true;
            // By default the node succeeds while fewer than Value units are present.
            this.Operation = CheckInt.Op.Less;
            this.ValueMode = Mode.Value;
        }

        protected override BehaviorStatus OnTick()
        {
            var game = this.BehaviorTree.Game as PhoenixGame;

            List<PhoenixActor> units = new List<PhoenixActor>();
            game.Scene.GetUnits(units, this.Attacker, PhoenixActorType.Unit, true);

            int unitCount = 0;
            Player player = this.Attacker ? game.Player : game.EnemyPlayer;
            for (int i = 0; i < units.Count; i++)
            {
                // Units carry level data IDs, so each one is resolved to its entity before it is
                // compared with Unit.
                if (game.FindUnitEntityByUnitDataID(units[i].ObjectData.ID).ID == Unit)
                {
                    unitCount++;
                }
            }

            int value = 0;
            switch (ValueMode)
            {
                case Mode.Value:
                    value = Value;
                    break;
                case Mode.WorkerCount:
                    // WorkerCount mode compares against the chosen player's worker count instead
                    // of Value.
                    value = player.WorkerCount;
                    break;
            }

            switch (this.Operation)
            {
                case CheckInt.Op.Equal:
                    if (unitCount != value)
                    {
                        return BehaviorStatus.Failure;
                    }
                    return BehaviorStatus.Success;
                case CheckInt.Op.Greater:
                    if (unitCount <= value)
                    {
                        return BehaviorStatus.Failure;
                    }
                    return BehaviorStatus.Success;
                // For example, Less with a value of 3 succeeds for 2 units and fails for 3.
                case CheckInt.Op.Less:
                    if (unitCount >= value)
                    {
                        return BehaviorStatus.Failure;
                    }
                    return BehaviorStatus.Success;
                case CheckInt.Op.GEqual:
                    if (unitCount < value)
                    {
                        return BehaviorStatus.Failure;
                    }
                    return BehaviorStatus.Success;
                case CheckInt.Op.LEqual:
                    if (unitCount > value)
                    {
                        return BehaviorStatus.Failure;
                    }
                    return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
