/*
 * Applies one buff, chosen by ID, to every actor in the running actor's target group. The ID comes
 * from the inspector-set Buff property or, in FromObject mode, from the Buff field of the actor's
 * own data record, which is picked by actor type. A missing or empty target group fails without a
 * log entry. A missing actor or an unresolved ID is logged as an error and fails.
 */
using DalviVan.BehaviorTree;
using DalviVan;

namespace Phoenix
{
    public partial class SpawnBuff : BehaviorNode
    {
        /// <summary>
        /// Value uses the Buff property; FromObject reads the ID from the actor's Unit, Building,
        /// Spell or Bullet data.
        /// </summary>
        public enum Mode
        {
            Value,
            FromObject
        }

        [ShowPropertyInInspector]
        public Mode SpawnMode
        {
            get;
            set;
        }

        /// <summary>
        /// Shown in the inspector only while SpawnMode is Value; BuffsDataProvider supplies the
        /// entries offered there.
        /// </summary>
        [ShowPropertyInInspector(ToggleProperty = "SpawnMode", TogglePropertyValue = Mode.Value, DataProviderType = typeof(BuffsDataProvider))]
        public int Buff
        {
            get;
            set;
        }

        public SpawnBuff()
        {
            SpawnMode = Mode.Value;
        }
        
        protected override BehaviorStatus OnTick()
        {
            PhoenixActor actor = BehaviorTree.BTContext.Actor as PhoenixActor;
            if (actor == null)
            {
                PhoenixLog.LogError("Behaviour does not have Actor!");
                return BehaviorStatus.Failure;
            }

            if (actor.TargetGroup == null || actor.TargetGroup.Count == 0)
            {
                return BehaviorStatus.Failure;
            }

            // -1 marks an unresolved ID. It stays -1 for any other actor type or when that type's
            // data record is missing, and a Buff property of -1 in Value mode is rejected the same
            // way.
            int buffID = -1;
            if (SpawnMode == Mode.Value)
            {
                buffID = Buff;
            }
            else
            {
                switch (actor.ActorType)
                {
                    case PhoenixActorType.Unit:
                        UnitData unitData = actor.GetObjectData<UnitData>();
                        if (unitData != null)
                        {
                            buffID = unitData.Buff;
                        }
                        break;
                    case PhoenixActorType.Building:
                        BuildingData buildingData = actor.GetObjectData<BuildingData>();
                        if (buildingData != null)
                        {
                            buffID = buildingData.Buff;
                        }
                        break;
                    case PhoenixActorType.Spell:
                        SpellData spellData = actor.GetObjectData<SpellData>();
                        if (spellData != null)
                        {
                            buffID = spellData.Buff;
                        }
                        break;
                    case PhoenixActorType.Bullet:
                        BulletData bulletData = actor.GetObjectData<BulletData>();
                        if (bulletData != null)
                        {
                            buffID = bulletData.Buff;
                        }
                        break;
                    default:
                        break;
                }
            }

            if (buffID == -1)
            {
                PhoenixLog.LogError("Bad buff ID!");
                return BehaviorStatus.Failure;
            }

            // Every target receives the same buff ID, in group order.
            for (int i = 0; i < actor.TargetGroup.Count; i++)
            {
                actor.TargetGroup[i].ApplyBuff(buffID);
            }

            return BehaviorStatus.Success;
        }
    }
}
