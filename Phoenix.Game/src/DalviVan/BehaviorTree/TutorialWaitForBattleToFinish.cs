/*
 * A behavior-tree node that reports Running from its start and turns to Success on the first tick
 * at which the game's BattleManager is Finishing or Finished. Once set, Success is returned on
 * every later tick until OnStart runs again.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;

namespace DalviVan.BehaviorTree
{
    /// <summary>
    /// Tutorial step that succeeds once the current battle has been decided (finishing or
    /// finished). It has no timeout.
    /// </summary>
    public class TutorialWaitForBattleToFinish : BehaviorNode
    {
        BehaviorStatus m_status;

        private TutorialWaitForBattleToFinish()
        {
        }

        protected override BehaviorStatus OnStart()
        {
            m_status = BehaviorStatus.Running;
            return m_status;
        }

        protected override BehaviorStatus OnTick()
        {
            BattleManager battleManager = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager;

            if (battleManager.BattleState == BattleManager.State.Finishing || battleManager.BattleState == BattleManager.State.Finished)
                m_status = BehaviorStatus.Success;
            return m_status;
        }

        public static TutorialWaitForBattleToFinish Create(Dictionary<string, string> arguments)
        {
            // The arguments are ignored, and with the constructor private this factory is the only
            // way to build the node.
            return new TutorialWaitForBattleToFinish();
        }
    }
}
