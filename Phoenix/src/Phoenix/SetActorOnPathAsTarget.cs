namespace Phoenix
{
    using System.Collections.Generic;
    using DalviVan.BehaviorTree;
    using DalviVan.NavMesh;
    using UnityEngine;

    /// <summary>
    /// Targets the first actor standing on this actor's path and stops the move so it can deal with
    /// that actor.
    /// </summary>
    public class SetActorOnPathAsTarget : BehaviorNode
    {
        /// <summary>
        /// Pro cachovani, aby se zbytecne nenarustaly collectiony ale misto toho jen plnily.
        /// </summary>
        private List<Vector2> m_pathToCheckCache = new List<Vector2>();

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;

            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

            if (actor.HasPathToFollow() == false)
            {
                return BehaviorStatus.Failure;
            }

            Map map = game.Map;

            //Pathknow vraci vzdy o jednu nalezenou jednotku vic, tak sem to jednoduche vyresil
            //Tady proto zde udelam svuj list. Pozice jednotky z + pozice pathuu. Vyresi nam to problem u nalezeni kolize s jednotkou, kde stojim.
            m_pathToCheckCache.Clear();
            // The actor's own position is put first so the check also covers the segment from
            // where it stands to the first waypoint.
            m_pathToCheckCache.Add(new Vector2(actor.LogicPosition.x, actor.LogicPosition.z));
            m_pathToCheckCache.AddRange(actor.PathToFollow);

            // najdu prvni jednotku na pathu
            CollisionMask mask = new CollisionMask(-1, -1);
            PhoenixActor firstActorOnPath = NavMeshPathFinder.FindFirstActorOnPath(map.NavMesh, m_pathToCheckCache, mask) as PhoenixActor;

            if (firstActorOnPath == null)
            {
                return BehaviorStatus.Failure;
            }

            // Fails when that actor is already the first target, so the path is not dropped again
            // for nothing.
            if (actor.HasTargetGroup)
            {
                if (actor.TargetGroup[0] == firstActorOnPath)
                {
                    return BehaviorStatus.Failure;
                }
            }

            // The path is dropped before retargeting so movement does not carry on past the
            // blocker.
            actor.ClearPathToFollow();

            if (actor.HasTargetGroup)
            {
                actor.TargetGroup.Clear();
            }

            // The group is always replaced by a new one holding only the blocker.
            actor.TargetGroup = new PhoenixTargetGroup(actor);

            actor.TargetGroup.Add(firstActorOnPath);

            return BehaviorStatus.Success;
        }
    }
}
