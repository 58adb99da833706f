using UnityEngine;

using DalviVan.BehaviorTree;

namespace Phoenix
{
    /// <summary>
    /// Succeeds when the actor is on the opposing side's half. Attackers count as there in the
    /// right half, and defenders in the left half.
    /// </summary>
    public class AmIOnEnemyHalf : BehaviorNode
    {
        public AmIOnEnemyHalf()
        {

        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor pa = BehaviorTree.BTContext.Actor as PhoenixActor;

            if (pa.Map != null && pa.Player != null)
            {
                // The map centre is half of the map's width in world units, that is, the cell size
                // times the width.
                float mapCenter = pa.Map.CellSize * pa.Map.Width * 0.5f;
                // if attacker is located in right-half of map
                // or defender is located in left half of map
                if (pa.Player.IsAttacker && pa.LogicPosition.x > mapCenter ||
                    !pa.Player.IsAttacker && pa.LogicPosition.x < mapCenter)
                {
                    return BehaviorStatus.Success;
                }
            }

            return BehaviorStatus.Failure;
        }
    }
}
