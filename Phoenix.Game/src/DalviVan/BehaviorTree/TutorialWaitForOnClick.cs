/*
 * Behavior node that shows the WaitForClickNote tutorial object by queuing a t_showObject command
 * on start, then succeeds after the next mouse press, hiding the note again.
 */
using DalviVan.BehaviorTree;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
    public class TutorialWaitForOnClick : BehaviorNode {

        BehaviorStatus m_status;

        protected override BehaviorStatus OnStart()
        {
            m_status = BehaviorStatus.Running;
            GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("t_showObject WaitForClickNote", null);

            return m_status;
        }

        protected override BehaviorStatus OnTick()
        {
            // True only on the frame the left button goes down.
            if(Input.GetMouseButtonDown(0))
            {
                TutorialEngine.Instance.HideObject("WaitForClickNote");
                m_status = BehaviorStatus.Success;
                return BehaviorStatus.Running; //Skip this tick to make sure we don't deactivate the newly activated object until next tick
            }

            return m_status;
        }
        public static TutorialWaitForOnClick Create(Dictionary<string, string> arguments)
        {
            // Takes no arguments, so the dictionary is ignored and may be null.
            return new TutorialWaitForOnClick();
        }
    }
}
