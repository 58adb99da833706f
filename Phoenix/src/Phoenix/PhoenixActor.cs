/*
 * Extends the base actor with game-specific state: object data, owning player and map, target
 * groups, buffs, lifetime, grid cell and combat bookkeeping. The constructor subscribes to four
 * game-wide events, and OnDestroy unsubscribes from them. Tick runs a fixed pipeline: lifetime
 * check, one skipped first tick, a spawn delay for units, grid-cell update, property refresh, buff
 * ticks, then the behavior tree chosen by the global game state, and last the base tick.
 * DealDamage and DealEffectToUnit lower data values, raise the game's attacked event, and hand the
 * actor to the scene for destruction once health reaches zero. Pathfinding masks are computed on
 * the first path request and cached for every later one.
 */
using DalviVan;
using DalviVan.Actor;
using DalviVan.BehaviorTree;
using DalviVan.GameFramework;
using DalviVan.NavMesh;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;


namespace Phoenix
{
    public class PhoenixActor : Actor
    {
        /// <summary>
        /// Event ID sent to the battle behavior tree from OnDestroy. It is the string hash of
        /// "Destroyed", so any listener in the tree must compare against this same field.
        /// </summary>
        public static int BEHAVIOR_TREE_EVENT_DESTROYED = (( "Destroyed" )).GetHashCode();

        public delegate void StartedAttackingDelegate();

        public delegate void ActorAttackedDelegate();

        public delegate void ActorVisibilityChangeDelegate(bool visible);

        public delegate void GridPositionChangedDelegate(PhoenixActor actor);

        /// <summary>
        /// Backing fields for the four custom events declared below. The Invoke methods null-check
        /// them before calling, so an event with no subscribers is a no-op.
        /// </summary>
        private StartedAttackingDelegate m_startedAttacking;
        private GridPositionChangedDelegate m_gridPositionChanged;
        private ActorAttackedDelegate m_actorAttacked;
        private ActorVisibilityChangeDelegate m_visibilityChanged;

        /// <summary>
        /// Lifetime is summed as integer milliseconds from the fixed delta in UpdateLifetime.
        /// m_currentLifetime is its seconds view, recomputed from this sum each update; for example
        /// 1500 ms gives 1.5 s.
        /// </summary>
        private uint m_currentLifetimeInMiliseconds = 0;
        private float m_currentLifetime = 0.0f;

        /// <summary>
        /// Becomes true on the first FindPathInternal call and is not reset in this class. Later
        /// path requests reuse the masks, weight and heuristic stored below, and
        /// ComputeRVOCollisionMask returns the cached mask from then on.
        /// </summary>
        private bool m_cachedPathfindingData;
        private CollisionMask m_cachedCollisionMask;
        private CollisionMask m_cachedRvoCollisionMask;
        private float m_cachedWeightModifier;
        private CollisionMask m_cachedWeightCollisionMask;
        private CollisionMask m_cachedWeightModifierCollisionMask;

        /// <summary>
        /// True if actor is destroyed
        /// </summary>
        public bool IsDestroyed { get; set; }

        /// <summary>
        /// Behavior tree for this actor
        /// </summary>
        public BehaviorTree BattleModeBehaviorTree { get; set; }
        public BehaviorTree EditModeBehaviorTree { get; set; }
        /// <summary>
        /// If not null this actor uses RVO.
        /// </summary>
        public Pathfinding.RVO.IAgent RVOAgent { get; set; }

        /// <summary>
        /// Actor flags that we use in phoenix
        /// </summary>
        public PhoenixActorFlags Flags { get; set; }

        /// <summary>
        /// Type of this actor
        /// </summary>
        public PhoenixActorType ActorType { get; set; }

        /// <summary>
        /// Data assigned to this actor
        /// </summary>
        public ObjectData ObjectData { get; set; }
        public ObjectData OriginalObjectData { get; set; }

        /// <summary>
        /// Data for integration with other libraries
        /// </summary>
        public object UnityIntegrationData { get; set; }

        /// <summary>
        /// "Easy access" to navmesh cell below actor
        /// </summary>
        public NavMeshGridSourceCell NavMeshCellData { get; set; }

        /// <summary>
        /// Scene that actor lives in
        /// </summary>
        public PhoenixScene Scene { get; set; }


        /// <summary>
        /// Player of this actor
        /// </summary>
        public Player Player { get; set; }


        /// <summary>
        /// Map of this actor
        /// </summary>
        public Map Map { get; set; }

        /// <summary>
        /// While true, the next Tick returns right after the lifetime update, so each actor's first
        /// tick runs no logic.
        /// </summary>
        protected bool m_skipTick = true;

        public Vector3 PositionToMoveTo { get { return GetPositionToMoveTo(); } }

        public PlayerMapBuilding PlayerMapBuilding { get; set; } /// if this actor is generated from building

        /// <summary>
        /// Filled and emptied by OnActorTargeted, OnActorUntargeted and OnActorDestroyed.
        /// </summary>
        private List<PhoenixActor> m_unitsTargetingMe = new List<PhoenixActor>();

        private List<BuffActor> m_buffs = new List<BuffActor>();

        /// <summary>
        /// Filled by OnActorAttacked with duplicates skipped. Entries are removed only when the
        /// listed actor is destroyed.
        /// </summary>
        private List<PhoenixActor> m_unitsAttackingMe = new List<PhoenixActor>();

        public int NumberOfUnitsTargetingMe { get { return m_unitsTargetingMe.Count; } }

        /// <summary>
        /// cached position on grid
        /// </summary>
        public int PositionOnGridX { get; set; }
        /// <summary>
        /// Cell coordinates recomputed each tick by UpdateMapGridPosition, by dividing
        /// LogicPosition by the map cell size.
        /// </summary>
        public int PositionOnGridY { get; set; }

        public int CurrentBuildingMapPosX { get; set; }
        public int CurrentBuildingMapPosY { get; set; }

        public int UsedWaves { get; set; }

        /// <summary>
        /// Targets that are going to be attacked by this actor
        /// </summary>
        private List<PhoenixTargetGroup> m_targetGroupStack = new List<PhoenixTargetGroup>();

        /// <summary>
        /// The active group is the top of m_targetGroupStack. The constructor pushes the first
        /// entry, and PopTargetGroup will not remove it, so the stack is never empty while these
        /// methods are used.
        /// </summary>
        public PhoenixTargetGroup TargetGroup
        {
            get { return m_targetGroupStack[ m_targetGroupStack.Count - 1 ]; }
            set { m_targetGroupStack[ m_targetGroupStack.Count - 1 ] = value; }
        }

        /// <summary>
        /// False both for a null group and for an empty one.
        /// </summary>
        public bool HasTargetGroup { get { return TargetGroup != null && TargetGroup.Count > 0; } }

        public int LootGold { get; set; }
        public int LootElixir { get; set; }

        /// <summary>
        /// this is the same as Position but the y-coordinate is defined by the NavMeshCellData instead
        /// </summary>
        public Vector3 LogicPosition { get { return GetLogicPosition(); } }

        /// <summary>
        /// An actor without LivingObjectData is never targetable.
        /// </summary>
        public bool Targetable
        {
            get
            {
                LivingObjectData data = GetObjectData<LivingObjectData>();
                return data != null && data.Targetable;
            }
        }

        /// <summary>
        /// Compares current health with the health stored in OriginalObjectData. For example, 80
        /// against 100 reads as wounded. The result is false when either data object is not living
        /// data.
        /// </summary>
        public bool Wounded
        {
            get
            {
                LivingObjectData data = GetObjectData<LivingObjectData>();
                LivingObjectData data2 = OriginalObjectData as LivingObjectData;
                return data != null && data2 != null && data.Health < data2.Health;
            }
        }

        public event StartedAttackingDelegate StartedAttacking
        {
            add { m_startedAttacking += value; }
            remove { m_startedAttacking -= value; }
        }
        public event GridPositionChangedDelegate GridPositionChanged
        {
            add { m_gridPositionChanged += value; }
            remove { m_gridPositionChanged -= value; }
        }
        public event ActorAttackedDelegate ActorAttacked
        {
            add { m_actorAttacked += value; }
            remove { m_actorAttacked -= value; }
        }
        public event ActorVisibilityChangeDelegate VisibilityChanged
        {
            add { m_visibilityChanged += value; }
            remove { m_visibilityChanged -= value; }
        }

        public List<PhoenixActor> UnitsAttackingMe { get { return m_unitsAttackingMe; } }

        public List<PhoenixActor> UnitsTargetingMe { get { return m_unitsTargetingMe; } }

        public IntVector2 UnitSpawningPoint { get; set; }

        public PhoenixActor Spawner { get; set; }

        /// <summary>
        /// Returns null when the base Game is not a PhoenixGame. Most members below dereference it
        /// without a check.
        /// </summary>
        public PhoenixGame PhoenixGame
        {
            get { return Game as PhoenixGame; }
        }

        public bool IsFromBattleMode { get; set; }

        /// <summary>
        /// Time-windowed flag. Setting it true stamps the current fixed time, and reading returns
        /// true while less than IsAttackedClearDelay has passed. With a delay of 2 set at t=10, a
        /// read at 11.5 gives true and a read at 12 gives false. Setting false stores 0, so it
        /// reads false once the fixed time reaches the delay.
        /// </summary>
        public bool IsAttacked
        {
            get { return Game.Timer.FixedTimeInSeconds - m_attackedFlagSetTime < PhoenixGame.CurrentGameData.IsAttackedClearDelay; }
            set
            {
                if (value)
                {
                    m_attackedFlagSetTime = Game.Timer.FixedTimeInSeconds;
                }
                else
                {
                    m_attackedFlagSetTime = 0.0f;
                }
            }
        }

        /// <summary>
        /// Same time-window scheme as IsAttacked, with its own timestamp. It also uses
        /// IsAttackedClearDelay as its window.
        /// </summary>
        public bool IsAttacking
        {
            get { return Game.Timer.FixedTimeInSeconds - m_attackingFlagSetTime < PhoenixGame.CurrentGameData.IsAttackedClearDelay; }
            set
            {
                if (value)
                {
                    m_attackingFlagSetTime = Game.Timer.FixedTimeInSeconds;
                }
                else
                {
                    m_attackingFlagSetTime = 0.0f;
                }
            }
        }

        public bool IsAlive
        {
            get
            {
                LivingObjectData data = GetObjectData<LivingObjectData>();
                return data != null && data.Health > 0.0f;
            }
        }

        private float m_attackedFlagSetTime = 0.0f;
        private float m_attackingFlagSetTime = 0.0f;

        /// <summary>
        /// Four slots, indexed by resource type. They stay zero unless the actor is a building in
        /// PRODUCTION whose data has Production() &gt;= 0. In that case each slot is the floored
        /// amount produced between the action timestamp and the current Unix time.
        /// </summary>
        public int[] ResourcesToCollect
        {
            get
            {
                int[] loot = new int[ 4 ];  // Max four different resource types as well as idols

                if ( ActorType == PhoenixActorType.Building &&
                    PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.PRODUCTION )
                {
                    BuildingData buildingData = PhoenixGame.BuildingsDataManager.FindDataByID( ObjectData.ID );

                    if ( buildingData.Production() >= 0 )
                    {
                        long timeNow = RealTime.UnixTimestamp;

                        loot[ 0 ] = Mathf.FloorToInt( buildingData.CalculateProductionForTime( PlayerMapBuilding.ActionTimeStamp, timeNow, 0 ) );
                        loot[ 1 ] = Mathf.FloorToInt( buildingData.CalculateProductionForTime( PlayerMapBuilding.ActionTimeStamp, timeNow, 1 ) );
                        loot[ 2 ] = Mathf.FloorToInt( buildingData.CalculateProductionForTime( PlayerMapBuilding.ActionTimeStamp, timeNow, 2 ) );
                        loot[ 3 ] = Mathf.FloorToInt( buildingData.CalculateProductionForTime( PlayerMapBuilding.ActionTimeStamp, timeNow, 3 ) );
                    }
                }

                return loot;
            }
        }

        public RuneData AttachedRune { get; set; }

        public bool IsSelected { get; set; }

        public int FriendlyActorsOverlapping { get; set; } /// how many actors of the same faction and unit slot status is on this grid

        public float LifeTime { get { return m_currentLifetime; } }

        /// <summary>
        /// Assumes PlayerMapBuilding is set. Any action other than NONE counts as busy.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.NONE;
            }
        }

        /// <summary>
        /// REMOVING always needs a worker. BUILDING and UPGRADE need one only when the building
        /// data has a positive BuildTime. Every other action, NONE included, returns false.
        /// </summary>
        public bool IsBusyWithWorker
        {
            get
            {
                if ( PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.REMOVING )
                {
                    return true;
                }

                if ( PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.BUILDING || PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE )
                {
                    BuildingData data = GetObjectData<BuildingData>();
                    if ( data != null && data.BuildTime > 0 )
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public bool PlayerSwitched { get; set; }

        public bool IsUnderConstruction
        {
            get
            {
                return PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.BUILDING || PlayerMapBuilding.Action == PlayerMapBuilding.BuildingAction.UPGRADE;
                
            }
        }

        /// <summary>
        /// The initial target group is pushed first so the TargetGroup accessors have an entry. The
        /// event subscriptions made here are removed in OnDestroy. UnitSpawningPoint (-1,-1) marks
        /// "unset", which GetSpawningPosition checks.
        /// </summary>
        public PhoenixActor( GameBase game ) : base( game )
        {
            m_targetGroupStack.Add( new PhoenixTargetGroup( this ) );

            IsDestroyed = false;

            PhoenixGame.ActorDestroyed += OnActorDestroyed;
            PhoenixGame.ActorTargeted += OnActorTargeted;
            PhoenixGame.ActorUntargeted += OnActorUntargeted;
            PhoenixGame.ActorAttacked += OnActorAttacked;
            
            UnitSpawningPoint = new IntVector2( -1, -1 );

            IsFromBattleMode = false;

            UsedWaves = 0;
            PlayerSwitched = false;
        }

        /// <summary>
        /// Returns null when ObjectData is null or not of type T. Callers rely on this to test the
        /// actor's kind of data.
        /// </summary>
        public T GetObjectData<T>() where T : ObjectData
        {
            return ObjectData as T;
        }

        public T GetUnityIntegrationData<T>() where T : class
        {
            return UnityIntegrationData as T;
        }

        /// <summary>
        /// Heuristic ratio used before the cache is filled. It matches the default in
        /// GetHeuristicsRatio.
        /// </summary>
        private float m_cachedHeuristicsRatio = 0.5f;

        /// <summary>
        /// On the first call this computes every mask, the weight modifier and the heuristic, then
        /// sets the cache flag. ComputeRVOCollisionMask is called while the flag is still false, so
        /// it computes its mask fresh rather than returning the empty cached one. The path starts
        /// at Position projected onto x/z. IsTherePathTo treats a null result as no path.
        /// </summary>
        public List<Vector2> FindPathInternal( Vector2 endPosition, float minRange )
        {
            if ( !m_cachedPathfindingData )
            {
                m_cachedCollisionMask = ComputeCollisionMask();
                m_cachedRvoCollisionMask = ComputeRVOCollisionMask();
                m_cachedWeightModifier = GetCollisionWeightModifier();
                m_cachedWeightCollisionMask = ComputeCollisionMaskForWeight();
                m_cachedWeightModifierCollisionMask = ComputeCollisionMaskForWeightModifier();
                m_cachedHeuristicsRatio = GetHeuristicsRatio();

                m_cachedPathfindingData = true;
            }
            return NavMeshPathFinder.FindPath( Map.NavMesh, new Vector2( Position.x, Position.z ), endPosition, minRange, m_cachedCollisionMask, m_cachedWeightCollisionMask, m_cachedWeightModifier, m_cachedWeightModifierCollisionMask, m_cachedRvoCollisionMask, m_cachedHeuristicsRatio );
        }

        /// <summary>
        /// Non-units, and units without UnitData, get an empty (0,0) mask. Otherwise the unit's own
        /// collision flags are paired with its weight-modifier mask, both converted for the
        /// player's attacker or defender side.
        /// </summary>
        private CollisionMask ComputeCollisionMaskForWeightModifier()
        {
            if ( ActorType != PhoenixActorType.Unit )
            {
                return new CollisionMask( 0, 0 );
            }

            CollisionMask collisionMask = new CollisionMask( 0, 0 );
            UnitData unitData = ObjectData as UnitData;
            
            if ( unitData != null )
            {
                collisionMask = new CollisionMask( unitData.CollisionFlags.ConvertFlagsForPlayer( Player.IsAttacker ), unitData.WeightModifierCollisionMask.ConvertFlagsForPlayer( Player.IsAttacker ) );
            }

            return collisionMask;
        }

        /// <summary>
        /// Same shape as the weight-modifier mask, but built from WeightCollisionMask.
        /// </summary>
        private CollisionMask ComputeCollisionMaskForWeight()
        {
            if ( ActorType != PhoenixActorType.Unit )
            {
                return new CollisionMask( 0, 0 );
            }

            CollisionMask collisionMask = new CollisionMask( 0, 0 );
            UnitData unitData = ObjectData as UnitData;

            if ( unitData != null )
            {
                collisionMask = new CollisionMask( unitData.CollisionFlags.ConvertFlagsForPlayer( Player.IsAttacker ), unitData.WeightCollisionMask.ConvertFlagsForPlayer( Player.IsAttacker ) );
            }

            return collisionMask;
        }

        /// <summary>
        /// Non-units get a neutral weight of 1. Units read the weight from UnitData without a null
        /// check.
        /// </summary>
        private float GetCollisionWeightModifier()
        {
            if ( ActorType != PhoenixActorType.Unit )
            {
                return 1.0f;
            }

            UnitData unitData = GetObjectData<UnitData>();
            return unitData.CollisionWeightModifier;
        }

        /// <summary>
        /// Pairs the actor's own collision flags with the flags it collides against, both converted
        /// for its side. Actors without MobileObjectData get (0,0).
        /// </summary>
        public CollisionMask ComputeCollisionMask()
        {
            CollisionMask collisionMask = new CollisionMask( 0, 0 );
            MobileObjectData mobileData = ObjectData as MobileObjectData;
            if ( mobileData != null )
            {
                collisionMask =
                    new CollisionMask( mobileData.CollisionFlags.ConvertFlagsForPlayer( Player.IsAttacker ),
                        mobileData.CollisionMask.ConvertFlagsForPlayer( Player.IsAttacker ) );
            }

            return collisionMask;
        }

        /// <summary>
        /// Once the pathfinding cache is filled, this returns the cached mask even if the data has
        /// changed since.
        /// </summary>
        public CollisionMask ComputeRVOCollisionMask()
        {
            if ( m_cachedPathfindingData )
            {
                return m_cachedRvoCollisionMask;
            }

            CollisionMask collisionMask = new CollisionMask( 0, 0 );
            MobileObjectData mobileData = ObjectData as MobileObjectData;
            if ( mobileData != null )
            {
                collisionMask =
                    new CollisionMask( mobileData.CollisionFlags.ConvertFlagsForPlayer( Player.IsAttacker ),
                        mobileData.RVOCollisionMask.ConvertFlagsForPlayer( Player.IsAttacker ) );
            }

            return collisionMask;
        }

        /// <summary>
        /// Falls back to 0.5 for actors without MobileObjectData.
        /// </summary>
        public float GetHeuristicsRatio()
        {
            float heuristicsRatio = 0.5f;
            MobileObjectData mobileData = ObjectData as MobileObjectData;
            if ( mobileData != null )
            {
                heuristicsRatio = mobileData.AStarHeuristicsRatio;
            }

            return heuristicsRatio;
        }

        /// <summary>
        /// Stores the found path, which may be null, through the base class. It then reports
        /// whether the base now holds a path.
        /// </summary>
        public bool FindPathTo( Vector2 endPosition, float minRange )
        {
            SetPathToFollow( FindPathInternal( endPosition, minRange ) );
            return HasPathToFollow();
        }

        /// <summary>
        /// Does not change the followed path, but still fills the pathfinding cache on its first
        /// use.
        /// </summary>
        public bool IsTherePathTo( Vector2 endPosition, float minRange )
        {
            return FindPathInternal( endPosition, minRange ) != null;
        }

        /// <summary>
        /// Distance between the actors' edges, clamped at zero. With centers 5 apart and radii 1
        /// and 1.5, the result is 2.5. Overlapping actors give 0.
        /// </summary>
        public static float GetLogicDistanceBetweenActors( PhoenixActor a, PhoenixActor b )
        {
            return Mathf.Max( ( ( a.LogicPosition - b.LogicPosition ).magnitude - ( a.Radius + b.Radius ) ), 0.0f );
        }

        public float GetLogicDistanceToActor( PhoenixActor actor )
        {
            return GetLogicDistanceBetweenActors( this, actor );
        }

        /// <summary>
        /// Edge distance to a point, optionally treated as a disc of the given radius.
        /// </summary>
        public float GetLogicDistanceToPoint( Vector3 point, float radius = 0.0f )
        {
            return Mathf.Max( ( LogicPosition - point ).magnitude - ( Radius + radius ), 0.0f );
        }

        /// <summary>
        /// Computes squared center distance minus squared radius sum, clamped at zero. With
        /// distance 5 and radius sum 2 that is 25 - 4 = 21, not (5 - 2)² = 9.
        /// </summary>
        public float GetLogicDistanceToPointSquared( Vector3 point, float radius )
        {
            return Mathf.Max( ( LogicPosition - point ).sqrMagnitude - ( Radius + radius ) * ( Radius + radius ), 0.0f );
        }

        /// <summary>
        /// Applies a generic effect through reflection. The new value is mulOrg × current + mul ×
        /// original + add × affectedBy. For example, mulOrg 1, mul 0, add -1, health 50 and damage
        /// 10 give 40. All three properties must hold floats, or the unboxing casts throw.
        /// </summary>
        public void DealEffectToUnit( PhoenixActor actorDealingEffect, PropertyInfo propertyAffected, object propertyAffectedObject, object propertyAffectedOriginalObject, PropertyInfo affectedBy, object affectedByObject, float mulOrg, float mul, float add )
        {
            float valueOfAffectedBy = (float)affectedBy.GetValue( affectedByObject, null );
            float valueOfPropertyAffected = (float)propertyAffected.GetValue( propertyAffectedObject, null );
            float valueofPropertOfOriginalObject = (float)propertyAffected.GetValue( propertyAffectedOriginalObject, null );


            float resultValue = mulOrg * valueOfPropertyAffected + valueofPropertOfOriginalObject * mul + add * valueOfAffectedBy;

            propertyAffected.SetValue( propertyAffectedObject, ( float )resultValue, null );

            // Only a Health change driven by a Damage property counts as an attack. Any other
            // effect just writes the value.
            if ( propertyAffected.Name.Equals( "Health" ) && affectedBy.Name.Equals( "Damage" ) )
            {
                PhoenixActor attacker = null;
                // Damage from a bullet is credited to the actor that spawned it, if that spawner
                // still exists.
                if ( actorDealingEffect.ActorType == PhoenixActorType.Bullet && actorDealingEffect.Spawner != null )
                {
                    attacker = actorDealingEffect.Spawner;
                }
                else
                {
                    attacker = actorDealingEffect;
                }
                // The third argument is old minus new health and the fourth is new minus old.
                PhoenixGame.InvokeActorAttacked( this, attacker, valueOfPropertyAffected - resultValue, resultValue - valueOfPropertyAffected );

                if ( !IsAlive )
                {
                    Scene.DestroyActor( this, attacker, false );
                }
                else
                {
                    IsAttacked = true;
                }
            }
        }

        /// <summary>
        /// Armor-based damage. The actor must have AttackingObjectData with an armor type covering
        /// damageType; otherwise it logs and returns with nothing changed. The damage factor is the
        /// armor type's factor, optionally multiplied by armorTypeMod and damageTypeMod. The result
        /// is then scaled by armor and subtracted from health.
        /// </summary>
        public void DealDamage( PhoenixActor attacker, int damageType, float damagePower, ArmorTypeData armorTypeMod = null, DamageTypeModData damageTypeMod=null )
        {
            AttackingObjectData attackedData = GetObjectData<AttackingObjectData>();
            if ( attackedData == null )
            {
                PhoenixLog.LogError( "Attacked actor (" + ObjectData.Name + ") doesn't have AttackingObjectData!" );
                return;
            }

            // The count check rejects a damageType at or beyond the number of factors before the
            // indexer below reads it.
            if ( attackedData.ArmorTypeData == null || attackedData.ArmorTypeData.DamageTypeFactors.Count <= damageType )
            {
                PhoenixLog.LogError( "Attacked actor (" + ObjectData.Name + ") doesn't have proper ArmorType or DamageType is improper" );
                return;
            }
            float damageFactorMod = attackedData.ArmorTypeData.DamageTypeFactors[damageType];
            // A modifier missing the key is logged and otherwise ignored, so the factor stays
            // unchanged.
            if ( armorTypeMod != null )
            {
                if ( armorTypeMod.DamageTypeFactors.ContainsKey( damageType ) )
                {
                    damageFactorMod *= armorTypeMod.DamageTypeFactors[damageType];
                }
                else
                {
                    PhoenixLog.LogError(string.Format( "DamageTypeFactor {0} does not contain key: {1}", armorTypeMod.ID,damageType ));
                }
            }
            
            if(damageTypeMod!=null && attackedData!=null)
            {
                if ( damageTypeMod.ArmorTypeFactors.ContainsKey( attackedData.ArmorType ) )
                {
                    damageFactorMod *= damageTypeMod.ArmorTypeFactors[attackedData.ArmorType];
                }
                else
                {
                    PhoenixLog.LogError(string.Format( "ArmorTypeFactors {0} does not contain key: {1}",damageTypeMod.ID, attackedData.ArmorType ));
                }
            }

            // Armor is clamped to 0..100 and maps linearly from factor 1.0 at 0 down to 0.5 at
            // 100. For armor 40 the factor is 0.5 + 60/200 = 0.8. With damagePower 50 and damage
            // factor 1.2, that gives 48 damage.
            float armorFactorMod = 0.5f + ( 100.0f - Mathf.Clamp( attackedData.Armor,0.0f,100.0f ) ) / 200.0f; // maximum of 100 armor on units
            float damage = damageFactorMod * damagePower * armorFactorMod;

            float previousHealth = attackedData.Health;
            attackedData.Health -= damage;

            // Health is floored at zero. With 30 health and 48 damage, the event below reports 48
            // dealt but only 30 lost.
            if ( attackedData.Health < 0 )
            {
                attackedData.Health = 0;
            }

            PhoenixActor attackerForEvent = null;
            if ( attacker.ActorType == PhoenixActorType.Bullet && attacker.Spawner != null )
            {
                attackerForEvent = attacker.Spawner;
            }
            else
            {
                attackerForEvent = attacker;
            }
            PhoenixGame.InvokeActorAttacked( this, attackerForEvent, damage, previousHealth - attackedData.Health );

            // Death goes through the scene with the credited attacker. A survivor is marked as
            // recently attacked instead.
            if ( !IsAlive )
            {
                    Scene.DestroyActor( this,attackerForEvent, false );               
            }
            else
            {
                IsAttacked = true;
            }
        }

        /// <summary>
        /// Only Unit and Bullet are handled here. Any other type returns null.
        /// </summary>
        public PhoenixActor SpawnActor( PhoenixActorType type, int objectId, int x, int y, PhoenixActor spawner = null )
        {
            PhoenixActor actor = null;
            switch ( type )
            {
                case PhoenixActorType.Unit:
                    actor = SpawnUnitActor( objectId, x, y, spawner );
                    break;
                case PhoenixActorType.Bullet:
                    actor = SpawnBulletActor( objectId, spawner );
                    break;
            }
            return actor;
        }

        /// <summary>
        /// Seconds elapsed since the current action started, by real Unix time. It is 0 when there
        /// is no action.
        /// </summary>
        public long GetLenghtOfCurrentActionInSecond()
        {
            if ( PlayerMapBuilding.Action != PlayerMapBuilding.BuildingAction.NONE )
            {
                return RealTime.UnixTimestamp - PlayerMapBuilding.ActionTimeStamp;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Remaining seconds, worked out as the action's full duration minus the elapsed time held
        /// in timeLeft. Troop and spell upgrades read the next level's time. BUILDING and REMOVING
        /// use the current building level, and UPGRADE uses the next one. With a BuildTime of 600
        /// and 450 s elapsed, the result is 150; once elapsed passes the duration the value goes
        /// negative. Other actions return 0.
        /// </summary>
        public int GetTimeLeftToCompleteCurrentActionInSecond()
        {
            long timeLeft = GetLenghtOfCurrentActionInSecond();
            switch ( PlayerMapBuilding.Action )
            {
                case PlayerMapBuilding.BuildingAction.UPGRADE_TROOP:
                {
                    int unitEntityID = PlayerMapBuilding.ActionParam;
                    UnlockEntity unitEntity = Player.GetUnitEntityByDatabaseID( unitEntityID );
                    int unitDataID = PhoenixGame.UnitEntityManager.FindDataByID( unitEntityID ).GetLevel( unitEntity.Level + 1 );
                    return ( int )( PhoenixGame.UnitsDataManager.FindDataByID( unitDataID ).BuildTime - timeLeft );
                }

                case PlayerMapBuilding.BuildingAction.UPGRADE_SPELL:
                {
                    int spellEntityID = PlayerMapBuilding.ActionParam;
                    UnlockEntity spellEntity = Player.GetSpellEntityByDatabaseID( spellEntityID );
                    int spellDataID = PhoenixGame.SpellEntityManager.FindDataByID( spellEntityID ).GetLevel( spellEntity.Level + 1 );
                    return ( int )( PhoenixGame.SpellsDataManager.FindDataByID( spellDataID ).UpgradeTime - timeLeft );
                }

                case PlayerMapBuilding.BuildingAction.BUILDING:
                case PlayerMapBuilding.BuildingAction.REMOVING:
                {
                    BuildingEntityData buildingEntity = PhoenixGame.BuildingEntityManager.FindDataByID( PlayerMapBuilding.ID );
                    int buildingDataID = buildingEntity.GetLevel( PlayerMapBuilding.BuildingLevel );
                    return ( int )( PhoenixGame.BuildingsDataManager.FindDataByID( buildingDataID ).BuildTime - timeLeft );
                }

                case PlayerMapBuilding.BuildingAction.UPGRADE:
                {
                    BuildingEntityData buildingEntity = PhoenixGame.BuildingEntityManager.FindDataByID( PlayerMapBuilding.ID );
                    int nextbuildingDataID = buildingEntity.GetLevel( PlayerMapBuilding.BuildingLevel + 1 );

                    return ( int )( PhoenixGame.BuildingsDataManager.FindDataByID( nextbuildingDataID ).BuildTime - timeLeft );
                }
            }

            return 0;
        }

        /// <summary>
        /// The order matters. Lifetime expiry can destroy the actor before any logic runs. The grid
        /// cell and properties are refreshed before the behavior tree reads them, and the base tick
        /// runs last.
        /// </summary>
        public override void Tick()
        {
            if ( !CheckLifetime() )
            {
                return;
            }

            if ( m_skipTick )
            {
                m_skipTick = false;
                return;
            }

            // Units stay idle until their lifetime reaches the game's SpawnTime. Lifetime keeps
            // advancing in CheckLifetime meanwhile.
            if ( ActorType == PhoenixActorType.Unit && LifeTime < PhoenixGame.CurrentGameData.SpawnTime )
            {
                return;
            }

            UpdateMapGridPosition();

            // Speed and radius are copied from the data every tick, so buff changes to the data
            // take effect on the next tick.
            UpdateProperties();

            TickBuffs();

            // The battle tree runs only during attack or replay mode while the battle is Running.
            // The edit tree runs only in edit mode; otherwise no tree ticks.
            if ( ( PhoenixGame.GlobalGameState == PhoenixGame.GameState.AttackMode || PhoenixGame.GlobalGameState == PhoenixGame.GameState.ReplayMode )
                && PhoenixGame.BattleManager != null &&
                PhoenixGame.BattleManager.BattleState == BattleManager.State.Running &&
                BattleModeBehaviorTree != null )
            {
                BattleModeBehaviorTree.Tick( BehaviorContext );
            }
            else if ( PhoenixGame.GlobalGameState == PhoenixGame.GameState.EditMode &&
                EditModeBehaviorTree != null )
            {
                EditModeBehaviorTree.Tick( BehaviorContext );
            }

            base.Tick();
        }

        /// <summary>
        /// Buffs are deduplicated by their data ID. A null spawn result adds nothing.
        /// </summary>
        public void ApplyBuff( int buffID )
        {
            if ( ContainsBuff( buffID ) )
            {
                return;
            }

            BuffActor buff = PhoenixGame.SpawnPlayerBuff( Player, this, buffID );
            if ( buff == null )
            {
                return;
            }

            m_buffs.Add( buff );
        }

        /// <summary>
        /// Temporary buff data is restored before the buffs go away. The list is swapped out before
        /// destroying, so anything that removes from m_buffs during DestroyActor, such as
        /// BuffActorDestroyed, works on the new empty list instead of the one being iterated.
        /// </summary>
        public void ClearAllBuffs()
        {
            //restore all proper data
            RestoreDataOnAllBuffs();

            List<BuffActor> previousBuffList = m_buffs;
            m_buffs = new List<BuffActor>();

            for ( int i = 0; i < previousBuffList.Count; i++ )
            {
                PhoenixGame.Scene.DestroyActor( previousBuffList[i], null, false );
            }
        }

        /// <summary>
        /// Silently ignored when there is no battle tree or no behavior context.
        /// </summary>
        public void InvokeBehaviorTreeEvent( int eventID )
        {
            if ( BattleModeBehaviorTree != null && BehaviorContext != null )
            {
                BattleModeBehaviorTree.InvokeEvent( BehaviorContext, eventID );
            }
        }

        public void InvokeEditModeBehaviorTreeEvent( int eventID )
        {
            if ( EditModeBehaviorTree != null && BehaviorContext != null )
            {
                EditModeBehaviorTree.InvokeEvent( BehaviorContext, eventID );
            }
        }

        /// <summary>
        /// Returns null for actors not created from a map building.
        /// </summary>
        public BuildingEntityData GetBuildingEntityData()
        {
            if ( PlayerMapBuilding == null )
            {
                return null;
            }

            return PhoenixGame.BuildingEntityManager.FindDataByID( PlayerMapBuilding.ID );
        }

        public void UntargetActor( PhoenixActor actor )
        {
            if ( TargetGroup.Contains( actor ) )
            {
                TargetGroup.Remove( actor );
            }
        }

        /// <summary>
        /// Each push needs a matching PopTargetGroup. While pushed, TargetGroup reads and writes
        /// the new top group.
        /// </summary>
        public void PushTargetGroup()
        {
            m_targetGroupStack.Add( new PhoenixTargetGroup( this ) );
        }

        /// <summary>
        /// The popped group is cleared before it is dropped. The base group at index 0 cannot be
        /// popped; trying logs an error.
        /// </summary>
        public void PopTargetGroup()
        {
            if ( m_targetGroupStack.Count > 1 )
            {
                TargetGroup.Clear();
                m_targetGroupStack.RemoveAt( m_targetGroupStack.Count - 1 );
            }
            else
            {
                PhoenixLog.LogError( "Trying to pop target group [0]!" );
            }
        }

        /// <summary>
        /// Clears and removes every group above the base one. The base group itself keeps its
        /// targets.
        /// </summary>
        public void ClearTargetGroupStack()
        {
            for (int i = 1; i < m_targetGroupStack.Count; ++i)
            {
                m_targetGroupStack[ i ].Clear();
            }

            m_targetGroupStack.RemoveRange( 1, m_targetGroupStack.Count - 1 );
        }

        public void InvokeStartedAttacking()
        {
            if ( m_startedAttacking != null )
            {
                m_startedAttacking();
            }
        }

        public void InvokeActorAttacked()
        {
            if ( m_actorAttacked != null )
            {
                m_actorAttacked();
            }
        }

        public void InvokeVisibilityChanged( bool visible )
        {
            if ( m_visibilityChanged != null )
            {
                m_visibilityChanged( visible );
            }
        }

        /// <summary>
        /// The tree gets the destroyed event before base.OnDestroy runs. IsDestroyed is set before
        /// UpdateUnitsOverlapping, so that call only decrements the counter on the current cell and
        /// never increments it.
        /// </summary>
        protected override void OnDestroy()
        {
            InvokeBehaviorTreeEvent( BEHAVIOR_TREE_EVENT_DESTROYED );

            base.OnDestroy();

            PhoenixGame.ActorDestroyed -= OnActorDestroyed;
            PhoenixGame.ActorTargeted -= OnActorTargeted;
            PhoenixGame.ActorUntargeted -= OnActorUntargeted;
            PhoenixGame.ActorAttacked -= OnActorAttacked;

            ClearAllBuffs();

            if ( TargetGroup != null )
            {
                TargetGroup.Clear();
            }

            IsDestroyed = true;

            UpdateUnitsOverlapping( ( uint )PositionOnGridX, ( uint )PositionOnGridY );
        }

        /// <summary>
        /// Check life time and invokes needed action.
        /// </summary>
        /// <returns>Returns true if actor should call logic here</returns>
        protected bool CheckLifetime()
        {
            // An expired actor is destroyed and its lifetime is not advanced further.
            if ( CheckLifetimeToDestroyActor() )
            {
                PhoenixGame.Scene.DestroyActor( this, null, false );
                return false;
            }

            UpdateLifetime();
            return true;
        }

        /// <summary>
        /// Buffs are ticked by their owner, in the order they were applied.
        /// </summary>
        private void TickBuffs()
        {
            for ( int i = 0; i < m_buffs.Count; i++ )
            {
                m_buffs[ i ].Tick();
            }
        }

        private void UpdateProperties()
        {
            MobileObjectData data = GetObjectData<MobileObjectData>();
            if ( data != null )
            {
                Speed = data.MovementSpeed;
                Radius = data.Radius;
            }
        }

        /// <summary>
        /// Cell coordinates truncate LogicPosition divided by the cell size. With a cell size of 2,
        /// x = 5.3 gives cell 2. Subscribers are notified only when the cell changes, and overlap
        /// counters are then updated.
        /// </summary>
        public void UpdateMapGridPosition()
        {
            // Save old position
            uint previousPosX = ( uint ) PositionOnGridX;
            uint previousPosY = ( uint ) PositionOnGridY;

            float cellSize = PhoenixGame.Map.CellSize;

            PositionOnGridX = ( int ) ( LogicPosition.x / cellSize );
            PositionOnGridY = ( int ) ( LogicPosition.z / cellSize );

            //check if changed
            if ( previousPosX != PositionOnGridX || previousPosY != PositionOnGridY )
            {
                if ( m_gridPositionChanged != null )
                {
                    m_gridPositionChanged( this );
                }
            }

            UpdateUnitsOverlapping( previousPosX, previousPosY );
        }

        /// <summary>
        /// Runs only on a cell change or on destruction, and only for non-flying units. It
        /// increments the counter for the new cell unless the actor is destroyed, then decrements
        /// the previous one. On destroy both coordinates are the current cell, so only the
        /// decrement happens.
        /// </summary>
        private void UpdateUnitsOverlapping( uint previousPosX, uint previousPosY )
        {
            if ( !IsDestroyed && previousPosX == PositionOnGridX && previousPosY == PositionOnGridY )
            {
                return; // No position change means no unit overlapping change.
            }

            if ( ActorType != PhoenixActorType.Unit )
            {
                return;
            }

            if ( ( GetObjectData<MobileObjectData>().CollisionFlags & CollisionFlags.Flying ) != 0 )
            {
                return;
            }

            // Update occupied cells
            if ( !IsDestroyed )
            {
                UpdateCell( ( uint )PositionOnGridX, ( uint )PositionOnGridY );
            }

            UpdateCell( previousPosX, previousPosY, false );
        }

        /// <summary>
        /// Adjusts FriendlyActorsOverlapping on the building occupying the cell, if that building
        /// belongs to the same side. Nothing happens without a map or without a building in the
        /// cell.
        /// </summary>
        private void UpdateCell( uint posX, uint posY, bool increment = true )
        {
            if ( PhoenixGame.Map == null )
            {
                return;
            }

            NavMeshGridSourceCell cell = PhoenixGame.Map.GetCellData( posX, posY );
            if ( cell.actor != null )
            {
                PhoenixActor otherActor = cell.actor as PhoenixActor;
                if ( otherActor != null )
                {
                    if ( !ReferenceEquals( otherActor, this ) && otherActor.ActorType == PhoenixActorType.Building && otherActor.Player.IsAttacker == Player.IsAttacker )
                    {
                        if ( increment )
                        {
                            otherActor.FriendlyActorsOverlapping += 1;
                        }
                        else
                        {
                            otherActor.FriendlyActorsOverlapping -= 1;
                        }
                    }                   
                }
            }
        }

        /// <summary>
        /// A Lifetime of zero or less means the actor never expires by age.
        /// </summary>
        private bool CheckLifetimeToDestroyActor()
        {
            return ObjectData.Lifetime > 0 && m_currentLifetime >= ObjectData.Lifetime;
        }

        private void UpdateLifetime()
        {
            m_currentLifetimeInMiliseconds += PhoenixGame.Timer.FixedDeltaTimeInMiliseconds;
            m_currentLifetime = ( float )m_currentLifetimeInMiliseconds * 0.001f;
        }

        /// <summary>
        /// Receives every actor destruction in the game, not only its own. Any building's
        /// destruction notifies this actor's tree, and a destroyed spawner is forgotten. A
        /// destroyed buff on this actor is removed from the buff list. Any other destroyed actor is
        /// dropped from the target group and from both tracking lists.
        /// </summary>
        private void OnActorDestroyed( PhoenixActor actorDestroyed, PhoenixActor actorAttacking, bool fromMapDestroy )
        {
            if ( actorDestroyed.ActorType == PhoenixActorType.Building )
            {
                InvokeBehaviorTreeEvent( PhoenixGame.BEHAVIOR_TREE_EVENT_BUILDING_DESTROYED );
            }

            if ( ReferenceEquals( actorDestroyed, Spawner ) )
            {
                Spawner = null;
            }

            if ( actorDestroyed.ActorType == PhoenixActorType.Buff && ( actorDestroyed as BuffActor ).Target == this )
            {
                BuffActorDestroyed( actorDestroyed );
            }
            else
            {
                RemoveActorFromTargetGroup( actorDestroyed );

                int index = m_unitsAttackingMe.IndexOf( actorDestroyed );
                if (index >= 0)
                {
                    m_unitsAttackingMe.RemoveAt( index );
                }

                index = m_unitsTargetingMe.IndexOf( actorDestroyed );
                if ( index >= 0 )
                {
                    m_unitsTargetingMe.RemoveAt( index );
                }
            }

            // The actor's own destruction may pay out mana.
            if ( ReferenceEquals( actorDestroyed, this ) )
            {
                ResupplyMana();
            }
        }

        /// <summary>
        /// Pays mana only while a battle is Running in attack or replay mode, and only when there
        /// is an enemy player. With ResupplyEnemy, an attacker's actor feeds EnemyPlayer and a
        /// defender's actor feeds Game.Player. Otherwise the owner gets the mana.
        /// </summary>
        private void ResupplyMana()
        {
            if ((PhoenixGame.GlobalGameState != PhoenixGame.GameState.AttackMode && PhoenixGame.GlobalGameState != PhoenixGame.GameState.ReplayMode) || PhoenixGame.BattleManager == null || PhoenixGame.BattleManager.BattleState != BattleManager.State.Running)
            {
                return;
            }

            AttackingObjectData data = ObjectData as AttackingObjectData;
            if ( data == null )
            {
                return;
            }

            if ( data.ResupplyMana == 0 || Player.Game.EnemyPlayer == null )
            {
                return;
            }

            if ( data.ResupplyEnemy )
            {
                if ( Player.IsAttacker )
                {
                    Player.Game.EnemyPlayer.ManaManager.AddMana( data.ResupplyMana );
                }
                else
                {
                    Player.Game.Player.ManaManager.AddMana( data.ResupplyMana );
                }
            }
            else
            {
                Player.ManaManager.AddMana( data.ResupplyMana );
            }
        }

        /// <summary>
        /// Bullet hits are recorded against their spawner. A bullet without a spawner maps to null,
        /// which is not added. Repeated attackers are stored once.
        /// </summary>
        private void OnActorAttacked( PhoenixActor actor, PhoenixActor attackedByWhom, float damageDealt, float healthLost )
        {
            if ( ReferenceEquals( actor, this ) )
            {
                if ( attackedByWhom.ActorType == PhoenixActorType.Bullet )
                {
                    attackedByWhom = attackedByWhom.Spawner;
                }

                if ( m_unitsAttackingMe.IndexOf( attackedByWhom ) >= 0 )
                {
                    return;
                }

                if ( attackedByWhom != null )
                {
                    m_unitsAttackingMe.Add( attackedByWhom );   
                }
            }
        }

        /// <summary>
        /// Each targeting actor is recorded at most once.
        /// </summary>
        private void OnActorTargeted( PhoenixActor actor, PhoenixActor targetedByWhom )
        {
            if ( ( ReferenceEquals( actor, this ) ) && !m_unitsTargetingMe.Contains( targetedByWhom ) )
            {
                m_unitsTargetingMe.Add( targetedByWhom );
            }
        }

        private void OnActorUntargeted( PhoenixActor actor, PhoenixActor targetedByWhom )
        {
            if ( ( ReferenceEquals( actor, this ) ) )
            {
                m_unitsTargetingMe.Remove( targetedByWhom );
            }
        }

        /// <summary>
        /// When a temporary buff ends, the data of every temporary buff still listed is restored,
        /// including this one, since it is removed only afterwards.
        /// </summary>
        private void BuffActorDestroyed( PhoenixActor actor )
        {
            BuffActor buff = actor as BuffActor;
            if ( buff == null || !ReferenceEquals( buff.Target, this ) )
            {
                return;
            }

            BuffData data = buff.ObjectData as BuffData;
            if ( data == null )
            {
                return;
            }

            if ( data.Type == BuffType.Temporary )
            {
                //restore previous data on actor
                RestoreDataOnAllBuffs();
            }

            m_buffs.Remove( buff );
        }

        /// <summary>
        /// Permanent buffs keep their changes. Only temporary ones restore data.
        /// </summary>
        private void RestoreDataOnAllBuffs()
        {
            for ( int i = 0; i < m_buffs.Count; i++ )
            {
                BuffData data = m_buffs[ i ].ObjectData as BuffData;
                if ( data != null && data.Type == BuffType.Temporary )
                {
                    m_buffs[ i ].RestoreData();
                }
            }
        }

        /// <summary>
        /// Linear search by buff data ID. Buffs with non-buff data never match.
        /// </summary>
        private bool ContainsBuff( int buffID )
        {
            for ( int i = 0; i < m_buffs.Count; i++ )
            {
                BuffData data = m_buffs[ i ].ObjectData as BuffData;
                if ( data != null && data.ID == buffID )
                {
                    return true;
                }
            }
            return false;
        }

        private void RemoveActorFromTargetGroup( PhoenixActor actor )
        {
            if ( TargetGroup != null && TargetGroup.Contains( actor ) )
            {
                TargetGroup.Remove( actor );
            }
        }

        /// <summary>
        /// Negative coordinates ask this actor to choose the spawn cell. If none can be found,
        /// nothing is spawned.
        /// </summary>
        private PhoenixActor SpawnUnitActor( int objectId, int x, int y, PhoenixActor spawner )
        {
            //set position where to spawn
            if ( x < 0 || y < 0 )
            {
                if ( !GetSpawningPosition( out x, out y ) )
                {
                    return null;
                }
            }

            return PhoenixGame.SpawnPlayerUnitByUnitID( Player, objectId, x, y, spawner );
        }

        /// <summary>
        /// Bullets start at LogicPosition, which for buildings is the footprint center.
        /// </summary>
        private PhoenixActor SpawnBulletActor( int objectId, PhoenixActor spawner = null )
        {
            return PhoenixGame.SpawnPlayerBullet( Player, objectId, LogicPosition, spawner );
        }

        /// <summary>
        /// Rotating row offset, so successive spawns from one building use different rows.
        /// </summary>
        private int spawnPositionY = 0;

        /// <summary>
        /// Requires BuildingData. An attacker's unit-slot building uses UnitSpawningPoint, but only
        /// once it is set. A unit uses its own cell. A building spawns one column past its
        /// footprint, with coordinates mirrored for the defender.
        /// </summary>
        private bool GetSpawningPosition( out int x, out int y )
        {
            x = y = 0;

            BuildingData buildingData = GetObjectData<BuildingData>();
            if ( buildingData == null )
            {
                return false;
            }

            if ( buildingData.UnitSlot && Player.IsAttacker )
            {
                if ( UnitSpawningPoint.x >= 0 && UnitSpawningPoint.y >= 0 )
                {
                    x = UnitSpawningPoint.x;
                    y = UnitSpawningPoint.y;
                    return true;
                }
            }
            else
            {
                if ( ActorType == PhoenixActorType.Unit )
                {
                    x = ( int )( Position.x / Map.CellSize );
                    y = ( int )( Position.z / Map.CellSize );
                    return true;
                }
                else if ( ActorType == PhoenixActorType.Building )
                {
                    x = PlayerMapBuilding.X;
                    y = PlayerMapBuilding.Y;


                    if ( !Player.IsAttacker )
                    {
                        
                        // Defender coordinates are mirrored across the map. With width 40, X 10
                        // and SizeX 3, x becomes 27, and the decrement below makes it 26. An
                        // attacker with X 10 and SizeX 3 gets 13.
                        x = ( int )Map.Width - x - buildingData.SizeX;
                        y = ( int )Map.Height - y - buildingData.SizeY;

                        x -= 1;
                    }
                    else
                    {
                        x += buildingData.SizeX;
                    }

                    // Cycles through the footprint rows. For SizeY 3, successive calls add 1, 2,
                    // 0, 1 and so on.
                    spawnPositionY = ( spawnPositionY + 1 ) % buildingData.SizeY;
                    y += spawnPositionY;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Solo maps and switched players use the enemy prefab when the data defines one.
        /// </summary>
        public AssetPath GetProperAssetPath()
        {
            AssetPath path = ObjectData.PrefabPath;
            if ( Player.IsSoloMap || PlayerSwitched )
            {
                AttackingObjectData data = GetObjectData<AttackingObjectData>();
                if ( data != null && data.PrefabForEnemyPath != null )
                {
                    path = data.PrefabForEnemyPath;
                }
            }
            return path;
        }

        /// <summary>
        /// Buildings are anchored at a corner, so their logic position is shifted to the footprint
        /// center. For SizeX 3 and a cell size of 2, x gains 3. Every other case returns Position
        /// unchanged.
        /// </summary>
        private Vector3 GetLogicPosition()
        {
            if ( ActorType != PhoenixActorType.Building )
            {
                return Position;
            }

            BuildingData data = ObjectData as BuildingData;
            if ( data == null )
            {
                return Position;
            }

            if ( PhoenixGame.Map == null )
            {
                return Position;
            }

            float cellSize = PhoenixGame.Map.CellSize;

            return new Vector3( Position.x + data.SizeX * cellSize * 0.5f, Position.y, Position.z + data.SizeY * cellSize * 0.5f );
        }
    }
}
