/*
 * Behavior-tree node with inspector settings for a mana amount, given either as a fixed Value or
 * through a custom variable named by ValueVar, plus an enemy flag; its tick reports Success.
 */
namespace Phoenix
{
    using DalviVan;
    using DalviVan.BehaviorTree;

    public class ResupplyMana : BehaviorNode
    {
        [ShowPropertyInInspector]
        public FieldMode Mode { get; set; }
        [ShowPropertyInInspector(ToggleProperty = "Mode", TogglePropertyValue = FieldMode.Value)]
        public float Value { get; set; }
        [ShowPropertyInInspector(ToggleProperty = "Mode", TogglePropertyValue = FieldMode.CustomVariable)]
        public string ValueVar { get; set; }
        [ShowPropertyInInspector]
        public bool ResupplyEnemy { get; set; }

        public ResupplyMana()
        {
            // The fixed Value defaults to 1.0 until it is set in the inspector.
            Value = 1.0f;
        }
        protected override BehaviorStatus OnTick()
        {
            return BehaviorStatus.Success;
        }
    }
}
