/*
 * Same as the base node: each tick succeeds at once and no child is ticked.
 */
namespace DalviVan.BehaviorTree
{
    public class RandomSelector : BehaviorNode
    {
        public RandomSelector() : base()
        {
        }
    }
}
