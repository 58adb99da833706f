/*
 * Applies a buff to a single target actor through the base actor's Tick and, for temporary buffs,
 * records what that tick changed so the change can be undone. On a temporary buff's first applying
 * tick, clones of the target's current and original data are taken before base.Tick, and deltas
 * against the updated data are stored. After that, ticks only check the buff's lifetime. With
 * ClampToMax set, the target's current data is clamped to its original data, and a temporary buff
 * keeps the clamp result as a third delta. OnDestroy calls RestoreData, which applies the stored
 * deltas to the target and then clears them.
 */
using System;
using DalviVan;
using DalviVan.GameFramework;

namespace Phoenix
{
    public class BuffActor : PhoenixActor
    {
        /// <summary>
        /// These three deltas stay null for non-temporary buffs and are reset to null by
        /// RestoreData.
        /// </summary>
        ObjectData m_currentObjectDataDelta = null;
        ObjectData m_originalObjectDataDelta = null;
        ObjectData m_clampingObjectDataDelta = null;

        int m_tickCount = 0;

        // Target represents an actor whom this buff affects
        public PhoenixActor Target {
            get {
                // The target is the first member of TargetGroup. The setter empties the group, or
                // creates one owned by this buff, so the group holds just the given actor.
                return HasTargetGroup ? TargetGroup[0] : null;
            }
            set {
                if (TargetGroup != null) {
                    TargetGroup.Clear();
                }
                else {
                    TargetGroup = new PhoenixTargetGroup(this);
                }
                TargetGroup.Add(value);
            }
        }


        public BuffActor(GameBase game, PhoenixActor target) : base(game)
        {
            Target = target;
        }
		

        public override void Tick()
        {
            // The skip flag swallows exactly one tick and then resets itself.
            if (m_skipTick) {
                m_skipTick = false;
                return;
            }

            if (Target == null) {
                return; 
            }

            BuffData buffData = ObjectData as BuffData;
            if (buffData == null) {
                return;
            }

            ObjectData tmp0 = null;
            ObjectData tmp1 = null;
            if (buffData.Type == BuffType.Temporary) {
                // m_tickCount is incremented only after a full applying tick, so a temporary buff
                // applies once. Later ticks only run CheckLifetime until RestoreData resets the
                // count.
                if (m_tickCount > 0) {
                    CheckLifetime();
                    return;
                }

                // Snapshots are taken before base.Tick, so the computed deltas capture only what
                // this tick changed.
                tmp0 = Target.ObjectData.Clone() as ObjectData;
                tmp1 = Target.OriginalObjectData.Clone() as ObjectData;
            }

            // Apply the buffs
            base.Tick();

            // Compute the deltas
            if (Target != null) {
                if (buffData.Type == BuffType.Temporary) {
                    if (m_currentObjectDataDelta == null) {
                        m_currentObjectDataDelta = tmp0.ComputeDelta(Target.ObjectData);
                    }
                    if (m_originalObjectDataDelta == null) {
                        m_originalObjectDataDelta = tmp1.ComputeDelta(Target.OriginalObjectData);
                    }
                }
                if (buffData.ClampToMax) {
                    // The clamp runs for every ClampToMax buff, but only a temporary buff keeps
                    // its result for RestoreData.
                    ObjectData clamping = Target.ObjectData.Clamp(Target.OriginalObjectData);
                    if (buffData.Type == BuffType.Temporary) {
                        m_clampingObjectDataDelta = clamping;
                    }
                }
            }
            m_tickCount++;
        }


        // Removes all buffs/debuffs created by this buff
        public void RestoreData()
        {
            if (Target == null) {
                return; 
            }

            BuffData buffData = ObjectData as BuffData;
            if (buffData == null) {
                return;
            }

            if (buffData.Type != BuffType.Temporary) {
                return; 
            }

            // Revert the changes
            m_tickCount = 0;
            // Each stored delta is applied to the same data object it was computed from.
            if (m_currentObjectDataDelta != null) {
                Target.ObjectData.ApplyDelta(m_currentObjectDataDelta);
            }
            if (m_originalObjectDataDelta != null) {
                Target.OriginalObjectData.ApplyDelta(m_originalObjectDataDelta);
            }
            if (m_clampingObjectDataDelta != null) {
                Target.ObjectData.ApplyDelta(m_clampingObjectDataDelta);
            }

            // Clear the Deltas to avoid restoring twice
            m_currentObjectDataDelta = null;
            m_originalObjectDataDelta = null;
            m_clampingObjectDataDelta = null;
        }


        protected override void OnDestroy()
        {
            // Non-temporary buffs keep their changes on destruction, because RestoreData returns
            // early for them.
            RestoreData();
            base.OnDestroy();
        }
    }
}
