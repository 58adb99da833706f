/*
 * Behavior-tree wait node whose duration is the actor's reload time, announced to the game as an
 * attack start when the wait begins.
 */
namespace Phoenix
{
    using DalviVan.GameFramework;
    using DalviVan.BehaviorTree;

    public class Reloading : Wait
    {
        protected override BehaviorStatus OnStart()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            // The wait is reset on each start, so with no actor or no attacking data it lasts zero
            // milliseconds.
            WaitMiliseconds = 0;
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;

            if (actor != null)
            {
                AttackingObjectData attackingData = actor.GetObjectData<AttackingObjectData>();
                if (attackingData != null)
                {
                    // ReloadTime is in seconds, so 1.5 gives 1500 ms; the value is set before
                    // base.OnStart is called below.
                    WaitMiliseconds = (long)(attackingData.ReloadTime * 1000f);
                    game.InvokeActorAttackStarted(actor, attackingData.ReloadTime);
                }
            }

            return base.OnStart();
        }


        protected override BehaviorStatus OnTick()
        {
            return base.OnTick();
        }
    }
}
