/*
 * Behavior-tree action that raises the game's actor-visibility event for its own actor, using
 * State, which defaults to true.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;
    using DalviVan.GameFramework;

    public class SetActorVisualVisible : BehaviorNode
    {
        [ShowPropertyInInspector]
        public bool State { get; set; }

        public SetActorVisualVisible()
        {
            State = true;
        }

        private void SetState(bool state)
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            actor.PhoenixGame.InvokeActorVisibilityChanged(actor, state);
        }

        protected override BehaviorStatus OnStart()
        {
            SetState(State);
            // Returning Running leaves the node unfinished at start; the tick then sends the same
            // state again and succeeds.
            return BehaviorStatus.Running;
        }

        protected override BehaviorStatus OnTick()
        {
            SetState(State);
            return BehaviorStatus.Success;
        }
    }
}
