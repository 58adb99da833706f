/*
 * Adds a field-of-view test to the unit filter parameters. A point passes when its direction from
 * the actor lies within half of FieldOfView of a view axis.
 */
using UnityEngine;
using DalviVan.BehaviorTree;
using DalviVan;

namespace Phoenix
{
    public partial class UnitFOVParams : UnitParamsBase
    {
        [ShowPropertyInInspector(MinFloat = 0, MaxFloat = 360.0f)]
        public float FieldOfView
        {
            get;
            set;
        }

        [ShowPropertyInInspector]
        public bool AbsoluteFov
        {
            get;
            set;
        }

        public UnitFOVParams()
        {
            FieldOfView = 360.0f;
            AbsoluteFov = false;
        }

        public bool PointInFieldOfVision(Vector3 point)
        {
            PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;

            Vector3 dir = point - myself.LogicPosition;
            Vector3 fovCenter = Vector3.zero;
            if (AbsoluteFov)
            {
                // The absolute axis is world +x for an attacking player's actor and -x otherwise,
                // whatever the actor's rotation.
                fovCenter = new Vector3(myself.Player.IsAttacker ? 1 : -1, 0.0f, 0.0f);
            }
            else
            {
                fovCenter = BehaviorTree.BTContext.Actor.Rotation * (new Vector3(0.0f, 0.0f, -1.0f));
            }

            // The check compares the dot product with the cosine of the half-angle instead of
            // computing an angle. With FieldOfView 90 the limit is cos 45° ≈ 0.707, so a point 30°
            // off axis (dot ≈ 0.866) passes and one 60° off (0.5) fails.
            return Vector3.Dot(dir.normalized, fovCenter) > Mathf.Cos(Mathf.Deg2Rad * FieldOfView * 0.5f);
        }

        public bool CheckFOV(Vector3 point)
        {
            // Exactly 360 skips the test. Without that, a point straight behind would still fail,
            // since a dot of -1 is not greater than cos 180° = -1.
            return FieldOfView == 360.0f || PointInFieldOfVision(point);
        }

        protected override BehaviorContextData CreateContextData()
        {
            BehaviorContextData contextData = new ContextData();
            return contextData;
        }

        public class ContextData : UnitParamsBase.ContextData
        {
        }
    }
}
