/*
 * Behavior-tree action for buff actors that sets whether the actors in the buff's target group can
 * be targeted. When targeting is turned off, every actor currently targeting them drops them.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;

    public class SetTargetable : BehaviorNode
    {
        [ShowPropertyInInspector]
        public bool Targetable { get; set; }

        public SetTargetable()
        {
            Targetable = true;
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                PhoenixLog.LogError("Behaviour does not have Actor!");
                return BehaviorStatus.Failure;
            }

            // Any actor type other than Buff logs an error and fails before the target group is
            // read.
            if(actor.ActorType != PhoenixActorType.Buff)
            {
                PhoenixLog.LogError("Behaviour should only be used by buff!");
                return BehaviorStatus.Failure;
            }

            if (!actor.HasTargetGroup)
            {
                PhoenixLog.LogError("No actor attached to buff!");
                return BehaviorStatus.Failure;
            }

            PhoenixActor[] actors = actor.TargetGroup.ToArray();
            for (int i = 0; i < actors.Length; i++)
            {
                LivingObjectData dataLiving = actors[i].GetObjectData<LivingObjectData>();
                // Actors without LivingObjectData are left unchanged.
                if (dataLiving != null)
                {
                    dataLiving.Targetable = Targetable;
                    // Turning targeting off also calls UntargetActor for each actor listed in
                    // UnitsTargetingMe; turning it back on does not restore any targeters.
                    if (!Targetable)
                    {
                        PhoenixActor[] tempActors = actors[i].UnitsTargetingMe.ToArray();
                        for (int j = 0; j < tempActors.Length; j++)
                        {
                            tempActors[j].UntargetActor(actors[i]);
                        }
                    }
                }
            }


            return BehaviorStatus.Success;
        }
    }
}
