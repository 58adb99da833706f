/*
 * Raises the game's animation-triggered notification for the running actor with the configured
 * AnimationName, and succeeds when a name is set.
 */
using DalviVan.BehaviorTree;
using DalviVan;

namespace Phoenix
{
    public partial class TriggerAnimation : BehaviorNode
    {
        [ShowPropertyInInspector]
        public string AnimationName
        {
            get;
            set;
        }

        public TriggerAnimation()
        {
        }

        protected override BehaviorStatus OnTick()
        {
            PhoenixGame game = BehaviorTree.Game as PhoenixGame;
            // A null or empty name fails without raising anything.
            if (!string.IsNullOrEmpty(AnimationName))
            {
                PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
                // The actor is passed as cast, so a context actor that is not a PhoenixActor
                // arrives as null.
                game.InvokeActorAnimtionTriggered(actor, AnimationName);
                return BehaviorStatus.Success;
            }

            return BehaviorStatus.Failure;
        }
    }
}
