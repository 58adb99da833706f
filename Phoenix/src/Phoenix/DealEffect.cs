/*
 * Behavior-tree node that changes one property on targets of the acting unit, scaled by another
 * property of the acting unit. Each tick it rebuilds a cached list of live targets within Range()
 * when the cache is empty or a cached target died or moved. It then picks one or all of those
 * targets by Priority and passes the affected and affecting property handles, plus three factors,
 * to the target's DealEffectToUnit. The affecting property is resolved in OnStart, so OnStart must
 * run before OnTick. The target list lives in per-context data and is cleared in OnEnd.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DalviVan;
using UnityEngine;
using DalviVan.BehaviorTree;

namespace Phoenix
{
	public class DealEffect : DealEffectBase
	{
		public class ContextData : DealEffectBase.ContextData
		{
		}

		/// <summary>
		/// Cache entry that also holds handles to the affected property on the target's current and
		/// original object data, resolved once when the entry is built so later ticks reuse them
		/// without another reflection lookup.
		/// </summary>
		class CachedTarget : DealEffectBase.CachedTargetBase
		{
			public DealEffectBase.PropertyDetails m_targetProperty;
			public DealEffectBase.PropertyDetails m_targetOriginalProperty;
			public CachedTarget(float distance, PhoenixActor actor, string targetPropertyName)
				: base(distance, actor)
			{
				// Either handle is null when the dotted path does not resolve; DealEffectToTarget
				// then logs an error and skips this target.
				this.m_targetProperty = FindPropertyInObject(actor.ObjectData, targetPropertyName);
				this.m_targetOriginalProperty = FindPropertyInObject(actor.OriginalObjectData, targetPropertyName);
			}

			public override bool ChangedSignificantly()
			{
				// Only x and z are compared, with a 0.1 tolerance: moving from x = 2.0 to 2.15
				// counts as a change, while a height change alone never does.
				if (!m_actor.IsAlive || Mathf.Abs(m_position.x - m_actor.LogicPosition.x) > 0.1f || Mathf.Abs(m_position.z - m_actor.LogicPosition.z) > 0.1f)
					return true;

				return false;
			}
		}

		[ShowPropertyInInspector(Category = "Calculation MultiplyBy")]
		public FieldMode MultiplyByMode
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation MultiplyBy", ToggleProperty = "MultiplyByMode", TogglePropertyValue = FieldMode.Value)]
		public float MultiplyBy
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation MultiplyBy", ToggleProperty = "MultiplyByMode", TogglePropertyValue = FieldMode.CustomVariable)]
		public string MultiplyByVar
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation Add")]
		public FieldMode AddMode
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation Add", ToggleProperty = "AddMode", TogglePropertyValue = FieldMode.Value)]
		public float Add
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation Add", ToggleProperty = "AddMode", TogglePropertyValue = FieldMode.CustomVariable)]
		public string AddVar
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation Add", DataProviderType = typeof(ObjectDataTypeProvider))]
		public Type AffectedByClass
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation Add", DataProviderType = typeof(ObjectDataPropertiesProvider), DataProviderInitProperty = "AffectedByClass")]
		public string AffectedBy
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation MultiplyCurrent")]
		public FieldMode MultiplyCurrentMode
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation MultiplyCurrent", ToggleProperty = "MultiplyCurrentMode", TogglePropertyValue = FieldMode.Value)]
		public float MultiplyCurrent
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation MultiplyCurrent", ToggleProperty = "MultiplyCurrentMode", TogglePropertyValue = FieldMode.CustomVariable)]
		public string MultiplyCurrentVar
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation MultiplyCurrent", DataProviderType = typeof(ObjectDataTypeProvider))]
		public Type PropertyAffectedClass
		{
			get;
			set;
		}

		[ShowPropertyInInspector(Category = "Calculation MultiplyCurrent", DataProviderType = typeof(ObjectDataPropertiesProvider), DataProviderInitProperty = "PropertyAffectedClass")]
		public string PropertyAffected
		{
			get;
			set;
		}

		[ShowPropertyInInspector]
		public bool ChangeOriginalData
		{
			get;
			set;
		}

		/// <summary>
		/// Both multipliers start at 1, and the effect starts out aimed at Health driven by Attack;
		/// Add keeps its zero default.
		/// </summary>
		public DealEffect()
		{
			MultiplyBy = 1.0f;
			MultiplyCurrent = 1.0f;
			PropertyAffected = "Health";
			AffectedBy = "Attack";
			ChangeOriginalData = false;
		}

		protected override BehaviorStatus OnStart()
		{
			// Resolved only on a start where it is still null and then kept, so a later change to
			// AffectedBy is not picked up by this node.
			if (m_affectedByPropInfo == null)
			{
				m_affectedByPropInfo = FindPropertyInObject((BehaviorTree.BTContext.Actor as PhoenixActor).ObjectData, AffectedBy);
			}

			return BehaviorStatus.Running;
		}

		protected override BehaviorStatus OnTick()
		{
			PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;

			// Without a target group the node fails at once and the cache is left untouched.
			if (myself != null && myself.HasTargetGroup)
			{
				ContextData ctxData = GetContextData<ContextData>();

				UpdateCachedTargets(myself, Range(), PropertyAffected);
				// An empty cache, for example when every target is out of range, ends in Failure.
				if (ctxData.CachedAttackGroup.Count > 0)
				{
					CachedTarget target = null;
					switch (Priority)
					{
						case UnitPriority.FirstOne:
							target = ctxData.CachedAttackGroup[0] as CachedTarget;
							break;
						case UnitPriority.All:
							// With Priority All the three factors are read once and shared by
							// every target; Value mode uses the inspector number, and
							// CustomVariable reads the named float from the acting unit's custom
							// properties.
							float MulCurVal = (MultiplyCurrentMode == FieldMode.Value ? MultiplyCurrent : myself.ObjectData.CustomProperties.GetFloatValue(MultiplyCurrentVar));
							float MulVal = (MultiplyByMode == FieldMode.Value ? MultiplyBy : myself.ObjectData.CustomProperties.GetFloatValue(MultiplyByVar));
							float AddVal = (AddMode == FieldMode.Value ? Add : myself.ObjectData.CustomProperties.GetFloatValue(AddVar));
							foreach (CachedTarget ct in ctxData.CachedAttackGroup)
							{
								DealEffectToTarget(ct.m_actor, ct.m_targetProperty, ct.m_targetOriginalProperty, m_affectedByPropInfo, MulCurVal, MulVal, AddVal);
							}
							return BehaviorStatus.Success;
						case UnitPriority.Nearest:
							target = NearestUnit(ctxData.CachedAttackGroup) as CachedTarget;
							break;
						case UnitPriority.Furthest:
							target = FurthestUnit(ctxData.CachedAttackGroup) as CachedTarget;
							break;
						// StrongestUnit and WeakestUnit return null when the first cached actor
						// has no UnitData, and that null leads to Failure below.
						case UnitPriority.Strongest:
							target = StrongestUnit(ctxData.CachedAttackGroup) as CachedTarget;
							break;
						case UnitPriority.Weakest:
							target = WeakestUnit(ctxData.CachedAttackGroup) as CachedTarget;
							break;
					}

					if (target != null)
					{
						// The factors are chosen the same way as for All, but they are read inside
						// this single call.
						DealEffectToTarget(target.m_actor, target.m_targetProperty, target.m_targetOriginalProperty, m_affectedByPropInfo, MultiplyCurrentMode == FieldMode.Value ? MultiplyCurrent : myself.ObjectData.CustomProperties.GetFloatValue(MultiplyCurrentVar), MultiplyByMode == FieldMode.Value ? MultiplyBy : myself.ObjectData.CustomProperties.GetFloatValue(MultiplyByVar), AddMode == FieldMode.Value ? Add : myself.ObjectData.CustomProperties.GetFloatValue(AddVar));
						return BehaviorStatus.Success;
					}
				}
			}
			
			return BehaviorStatus.Failure;
		}

		protected override void OnEnd()
		{
			// Dropping the cache makes the next run rebuild it from the current target group.
			GetContextData<ContextData>().CachedAttackGroup = null;
			base.OnEnd();
		}

		protected override BehaviorContextData CreateContextData()
		{
			return new ContextData();
		}

		/// <summary>
		/// Fills the context cache with live targets no farther than range and removes dead ones
		/// from the actor's target group.
		/// </summary>
		void UpdateCachedTargets(PhoenixActor myself, float range, string propertyAffected)
		{
			ContextData ctx = GetContextData<ContextData>();

			// The || short-circuit keeps GroupHasChangedSignificantly from reading a null list.
			if (ctx.CachedAttackGroup == null || GroupHasChangedSignificantly())
			{
				ctx.CachedAttackGroup = new List<CachedTargetBase>();

				List<PhoenixActor> clearList = new List<PhoenixActor>();

				for (int i = 0; i < myself.TargetGroup.Count; ++i)
				{
					if (myself.TargetGroup[i].IsAlive)
					{
						float distance = myself.TargetGroup[i].GetLogicDistanceToActor(myself);
						// The check is inclusive, so a target exactly at range is kept.
						if (distance <= range)
						{
							ctx.CachedAttackGroup.Add(new CachedTarget(distance, myself.TargetGroup[i], propertyAffected));
						}
					}
					else
						clearList.Add(myself.TargetGroup[i]);

				}

				// Dead actors are removed after the index loop so that removal does not shift the
				// entries still being visited.
				foreach (PhoenixActor actor in clearList)
				{
						myself.TargetGroup.Remove(actor);
				}
			}
		}

		/// <summary>
		/// Logs and returns on a null target or a null property handle; otherwise hands the
		/// resolved properties and factors to the target's DealEffectToUnit.
		/// </summary>
		void DealEffectToTarget(PhoenixActor target, PropertyDetails propertyAffected, PropertyDetails originalPropertyAffected, PropertyDetails affectedBy, float mulOrg, float mul, float add)
		{
			if (target == null)
			{
				PhoenixLog.LogError("Target cannot be null!");
				return;
			}

			if (propertyAffected == null || originalPropertyAffected == null || affectedBy == null)
			{
				PhoenixLog.LogError("Some of properties are null!");
				return;
			}

			PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;
			// ChangeOriginalData picks whether the current or the original property and holder are
			// passed as the one to change; the original holder object is passed as a further
			// argument in either case.
			target.DealEffectToUnit(myself, ChangeOriginalData ? originalPropertyAffected.PropertyInfo : propertyAffected.PropertyInfo, ChangeOriginalData ? originalPropertyAffected.Object : propertyAffected.Object, originalPropertyAffected.Object, affectedBy.PropertyInfo, affectedBy.Object, mulOrg, mul, add);

			// Compares the node's settings, not the resolved handles; with the constructor default
			// AffectedBy of Attack, the attacking flag is not set.
			if (PropertyAffected.Equals("Health") && AffectedBy.Equals("Damage"))
				myself.IsAttacking = true;
		}
	}
}
