/*
 * Behavior node that waits for a click close to a set world position and then deploys the unit in
 * a given slot at that spot. OnStart marks a pending action, and each mouse press runs TryUseUnit.
 * TryUseUnit raycasts through the cursor, compares the hit point with DropPosition, queues
 * g_useUnitSlotAt for the matching cell and completes the action.
 */
using DalviVan.BehaviorTree;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
    public class TutorialWaitForUnitSpawn : BehaviorNode {

        BehaviorStatus m_status;

        [ShowPropertyInInspector]
        public int SlotIdx { get; set; }
        public Vector3 DropPosition { get; set; }
        public float Offset { get; set; }

        protected override BehaviorStatus OnStart()
        {
            TutorialEngine.Instance.BehaviorContext.AwaitAction();
            m_status = BehaviorStatus.Running;
            return m_status;
        }

        protected override BehaviorStatus OnTick()
        {
            if(Input.GetMouseButtonDown(0))
            {
                TryUseUnit();
            }
            return m_status;
        }

        public static TutorialWaitForUnitSpawn Create(Dictionary<string, string> args)
        {
            // Three entries are required, but the SlotIdx, Offset and Position keys are looked up
            // directly and throw if any is missing.
            if (args == null || args.Count < 3)
            {
                PhoenixLog.LogError("Invalid number of arguments for TutorialWaitForUnitSpawn");
                return null;
            }

            TutorialWaitForUnitSpawn node = new TutorialWaitForUnitSpawn();
            node.SlotIdx = int.Parse(args["SlotIdx"]);
            node.Offset = float.Parse(args["Offset"]);
            Vector3 position = Vector3.zero;
            // Position is written as x,y,z with optional spaces, e.g. "4, 0, 6" becomes (4, 0, 6).
            string[] positionStr = args["Position"].Replace(" ", "").Split(',');

            position.x = float.Parse(positionStr[0]);
            position.y = float.Parse(positionStr[1]);
            position.z = float.Parse(positionStr[2]);
            node.DropPosition = position;

            return node;
        }

        private TutorialWaitForUnitSpawn() : base()
        {

        }


        private void TryUseUnit()
        {
            Vector3 mousePos = Input.mousePosition;
            Ray ray = Camera.main.ScreenPointToRay(mousePos);

            RaycastHit hitPointInfo = new RaycastHit();
            // Only layers 5 and 31 are tested; a nearest hit on layer 5 ends the attempt without
            // spawning.
            bool hit = Physics.Raycast(ray, out hitPointInfo, Mathf.Infinity, (1 << 5) | (1 << 31));
            
            if(hit == false)
                return;

            if (hitPointInfo.collider.gameObject.layer == 5)
                return;


            Vector3 pos = ray.GetPoint(hitPointInfo.distance);
   
            // A click farther than Offset from DropPosition is ignored and the node keeps waiting
            // for another press.
            if ((pos - DropPosition).magnitude > Offset)
                return;

            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            // Cell indices are derived from DropPosition divided by CellSize and truncated:
            // DropPosition (7.9, 0, 2.1) with CellSize 2 gives cell (3, 1).
            int cellIdxX = (int)(DropPosition.x / game.Map.CellSize);
            int cellIdxZ = (int)(DropPosition.z / game.Map.CellSize);
            game.CommandsManager.QueueCommandLine(string.Format("g_useUnitSlotAt {0} {1} {2}", SlotIdx, cellIdxX, cellIdxZ), null);
            m_status = BehaviorStatus.Success;
            TutorialEngine.Instance.BehaviorContext.CompleteAction();
        }
    }

}
