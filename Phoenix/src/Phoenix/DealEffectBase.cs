/*
 * Shared base for effect nodes. It defines the per-context cache of targets, each with its
 * distance and its position at capture time. It also provides a dotted-path reflection lookup that
 * yields the object holding a property plus that property's PropertyInfo. Further helpers pick one
 * cached target by distance or by UnitData.Health. Subclasses fill CachedAttackGroup, call
 * GroupHasChangedSignificantly to decide when to refill it, and OnEnd drops it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using DalviVan.BehaviorTree;
using DalviVan;
using UnityEngine;


namespace Phoenix
{
	public class DealEffectBase : UnitRangeParams
	{
		public class ContextData : UnitRangeParams.ContextData
		{
			/// <summary>
			/// Null means the cache has not been built yet; DealEffect treats null as a request to
			/// rebuild it.
			/// </summary>
			public List<DealEffectBase.CachedTargetBase> CachedAttackGroup = null;
		}

		public class CachedTargetBase
		{
			public float m_distance;
			public PhoenixActor m_actor;
			public Vector3 m_position;

			public CachedTargetBase(float distance, PhoenixActor actor)
			{
				m_actor = actor;
				m_distance = distance;
				// The position is captured here and compared later by ChangedSignificantly to
				// detect movement.
				m_position = actor.LogicPosition;
			}

			public virtual bool ChangedSignificantly()
			{
				if (!m_actor.IsAlive || Mathf.Abs(m_position.x - m_actor.LogicPosition.x) > 0.1f || Mathf.Abs(m_position.z - m_actor.LogicPosition.z) > 0.1f)
					return true;

				return false;
			}
		}

		public class PropertyDetails
		{
			public object Object { get; set; }
			public PropertyInfo PropertyInfo { get; set; }
		}

		public enum UnitPriority
		{
			FirstOne,
			All,
			Nearest,
			Furthest,
			Weakest,
			Strongest
		}

		[ShowPropertyInInspector]
		public UnitPriority Priority
		{
			get;
			set;
		}

		/// <summary>
		/// Runtime-only cache of the affecting property handle, excluded from JSON serialization.
		/// </summary>
		[JsonIgnore]
		protected PropertyDetails m_affectedByPropInfo;

		public DealEffectBase()
		{
		}

		/// <summary>
		/// Walks a dotted path such as Stats.Health. Every segment but the last must be a property
		/// whose value is ObjectData, and the result pairs the object that owns the last property
		/// with its PropertyInfo. A missing segment or a non-ObjectData step returns null.
		/// </summary>
		protected static PropertyDetails FindPropertyInObject(ObjectData objectData, string propertyFullName)
		{
			string[] properitesStack = propertyFullName.Split('.');

			if (properitesStack.Length == 0)
				return null;

			return FindPropertyInObjectInternal(0, properitesStack, objectData);
		}

		static PropertyDetails FindPropertyInObjectInternal(int lvl, string[] properitesStack, ObjectData objectData)
		{
			PropertyInfo propInfo = objectData.GetType().GetProperty(properitesStack[lvl]);

			if (propInfo == null)
				return null;

			if (lvl == properitesStack.Length - 1)
				return new PropertyDetails() { Object = objectData, PropertyInfo = propInfo };

			ObjectData subData = propInfo.GetValue(objectData, null) as ObjectData;
			if (subData == null)
				return null;

			return FindPropertyInObjectInternal(lvl+1, properitesStack, subData);
		}

		protected override void OnEnd()
		{
			GetContextData<ContextData>().CachedAttackGroup = null;
			base.OnEnd();
		}

		protected CachedTargetBase NearestUnit(List<CachedTargetBase> attackGroup)
		{
			// Requires a non-empty list; the strict < keeps the earliest entry when distances tie.
			float d = attackGroup[0].m_distance;
			CachedTargetBase result = attackGroup[0];
			for (int i = 1; i < attackGroup.Count; ++i)
			{
				float cd = attackGroup[i].m_distance;
				if (cd < d)
				{
					d = cd;
					result = attackGroup[i];
				}
			}
			return result;
		}

		protected CachedTargetBase FurthestUnit(List<CachedTargetBase> attackGroup)
		{
			// Same scan as NearestUnit, but with > so the largest distance wins and ties keep the
			// earliest entry.
			float d = attackGroup[0].m_distance;
			CachedTargetBase result = attackGroup[0];
			for (int i = 1; i < attackGroup.Count; ++i)
			{
				float cd = attackGroup[i].m_distance;
				if (cd > d)
				{
					d = cd;
					result = attackGroup[i];
				}
			}
			return result;
		}

		protected CachedTargetBase StrongestUnit(List<CachedTargetBase> attackGroup)
		{
			// Returns null if the first entry has no UnitData; otherwise it compares Health and
			// keeps the earlier entry on ties, so healths 50, 80, 80 select the second entry.
			UnitData unit = attackGroup[0].m_actor.GetObjectData<UnitData>();
			if (unit != null)
			{
				float h = unit.Health;
				CachedTargetBase result = attackGroup[0];
				foreach (CachedTargetBase target in attackGroup)
				{
					float ch = target.m_actor.GetObjectData<UnitData>().Health;
					if (ch > h)
					{
						h = ch;
						result = target;
					}
				}

				return result;
			}
			return null;
		}

		protected CachedTargetBase WeakestUnit(List<CachedTargetBase> attackGroup)
		{
			// Mirror of StrongestUnit using <, so healths 50, 30, 30 select the second entry.
			UnitData unit = attackGroup[0].m_actor.GetObjectData<UnitData>();
			if (unit != null)
			{
				float h = unit.Health;
				CachedTargetBase result = attackGroup[0];
				foreach (CachedTargetBase target in attackGroup)
				{
					float ch = target.m_actor.GetObjectData<UnitData>().Health;
					if (ch < h)
					{
						h = ch;
						result = target;
					}
				}

				return result;
			}
			return null;
		}

		protected bool GroupHasChangedSignificantly()
		{
			ContextData ctx = GetContextData<ContextData>();
			// Expects CachedAttackGroup to be non-null and returns true at the first entry that
			// died or moved.
			for (int i = 0; i < (ctx.CachedAttackGroup).Count; ++i)
			{
				if (ctx.CachedAttackGroup[i].ChangedSignificantly())
					return true;
			}
			return false;
		}

		protected override BehaviorContextData CreateContextData()
		{
			return new ContextData();
		}
	}
}
