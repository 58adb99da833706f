/*
 * Behavior node that waits for the player to click near a fixed world position and then uses the
 * spell in a given slot there. OnStart marks a pending action, and each mouse press in OnTick runs
 * TryUseSpell. TryUseSpell raycasts from the cursor, checks the hit distance to DropPosition,
 * queues a g_useSpellSlotAt command with the target cell and completes the action.
 */
using DalviVan.BehaviorTree;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using System.Collections.Generic;
using UnityEngine;

namespace DalviVan.BehaviorTree
{
    public class TutorialWaitForSpellSpawn : BehaviorNode {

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
                TryUseSpell();                
            }
            return m_status;
        }

        public static TutorialWaitForSpellSpawn Create(Dictionary<string, string> args)
        {
            // The count check only guards size; the SlotIdx, Offset and Position keys must each be
            // present or their lookups throw.
            if (args == null || args.Count < 3)
            {
                PhoenixLog.LogError("Invalid number of arguments for TutorialWaitForSpellSpawn");
                return null;
            }
            TutorialWaitForSpellSpawn node = new TutorialWaitForSpellSpawn();
            node.SlotIdx = int.Parse(args["SlotIdx"]);
            node.Offset = float.Parse(args["Offset"]);
            Vector3 position = Vector3.zero;
            // Spaces are stripped before splitting, so "1.5, 0, -2" gives (1.5, 0, -2); fewer than
            // three parts throws.
            string[] positionStr = args["Position"].Replace(" ", "").Split(',');

            position.x = float.Parse(positionStr[0]);
            position.y = float.Parse(positionStr[1]);
            position.z = float.Parse(positionStr[2]);

            node.DropPosition = position;

            return node;
        }

        private TutorialWaitForSpellSpawn() : base()
        {

        }


        private void TryUseSpell()
        {
            Vector3 mousePos = Input.mousePosition;
            Ray ray = Camera.main.ScreenPointToRay(mousePos);

            RaycastHit hitPointInfo = new RaycastHit();
            // The mask covers only layers 5 and 31; when the nearest hit is on layer 5 the click
            // is dropped, so such a collider in front blocks the cast.
            bool hit = Physics.Raycast(ray, out hitPointInfo, Mathf.Infinity, (1 << 5) | (1 << 31));
            
            if(hit == false)
                return;

            if (hitPointInfo.collider.gameObject.layer == 5)
                return;


            Vector3 pos = ray.GetPoint(hitPointInfo.distance);
   
            // The hit must lie within Offset world units of DropPosition, inclusive.
            if ((pos - DropPosition).magnitude > Offset)
                return;
            

            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
            // The cell comes from DropPosition, not from the hit point: with CellSize 2 and
            // DropPosition (5.5, 0, 3.2) the cell is (2, 1), the int cast truncating toward zero.
            int cellIdxX = (int)(DropPosition.x / game.Map.CellSize);
            int cellIdxZ = (int)(DropPosition.z / game.Map.CellSize);
            game.CommandsManager.QueueCommandLine(string.Format("g_useSpellSlotAt {0} {1} {2}", SlotIdx, cellIdxX, cellIdxZ), null);
            m_status = BehaviorStatus.Success;
            TutorialEngine.Instance.BehaviorContext.CompleteAction();
        }
    }

}
