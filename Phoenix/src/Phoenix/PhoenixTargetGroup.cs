/*
 * Holds the actors targeted by one owning actor and reports changes to the game. Add raises a
 * targeted event for the added actor. Remove, RemoveAt and Clear raise an untargeted event for
 * each actor they drop, each event paired with the owner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Phoenix
{
	public class PhoenixTargetGroup
	{
		public int Count
		{
			get
			{
				return this.m_list.Count;
			}
		}

		/// <summary>
		/// Setting through the indexer replaces a target without raising either event.
		/// </summary>
		public PhoenixActor this[int key]
		{
			get
			{
				return this.m_list[key];
			}
			set
			{
				this.m_list[key] = value;
			}
		}

		public bool Contains(PhoenixActor actor)
		{
			return this.m_list.Contains(actor);
		}

		public PhoenixTargetGroup(PhoenixActor myself)
		{
			this.m_game = (myself.Game as PhoenixGame);
			this.m_actor = myself;
		}

		/// <summary>
		/// Copies the other group's targets for a new owner without raising targeted events.
		/// </summary>
		public PhoenixTargetGroup(PhoenixTargetGroup other, PhoenixActor myself)
		{
			this.m_game = (myself.Game as PhoenixGame);
			this.m_actor = myself;
			for (int i = 0; i < other.m_list.Count; i++)
			{
				this.m_list.Add(other.m_list[i]);
			}
		}

		public void Add(PhoenixActor target)
		{
			this.m_list.Add(target);
			this.m_game.InvokeActorTargeted(target, this.m_actor);
		}

		public void Clear()
		{
			for (int i = 0; i < this.m_list.Count; i++)
			{
				this.m_game.InvokeActorUntargeted(this.m_list[i], this.m_actor);
			}
			this.m_list.Clear();
		}

		public void RemoveAt(int index)
		{
			this.m_game.InvokeActorUntargeted(this.m_list[index], this.m_actor);
			this.m_list.RemoveAt(index);
		}

		public void Remove(PhoenixActor item)
		{
			this.m_game.InvokeActorUntargeted(item, this.m_actor);
			this.m_list.Remove(item);
		}

		public PhoenixActor[] ToArray()
		{
			return this.m_list.ToArray();
		}

		/// <summary>
		/// Mean LogicPosition of all targets, or zero for an empty group.
		/// </summary>
		public Vector3 GetPosition()
		{
			if (this.m_list.Count == 0)
			{
				return Vector3.zero;
			}
			Vector3 logicPosition = this.m_list[0].LogicPosition;
			for (int i = 1; i < this.m_list.Count; i++)
			{
				logicPosition += this.m_list[i].LogicPosition;
			}
			return logicPosition / (float)this.m_list.Count;
		}

		/// <summary>
		/// Mean Radius of all targets, or 0 for an empty group.
		/// </summary>
		public float GetRadius()
		{
			if (this.m_list.Count == 0)
			{
				return 0f;
			}
			float num = (float)this.m_list[0].Radius;
			for (int i = 1; i < this.m_list.Count; i++)
			{
				num += (float)this.m_list[i].Radius;
			}
			return num / (float)this.m_list.Count;
		}

		private List<PhoenixActor> m_list = new List<PhoenixActor>();

		private PhoenixActor m_actor;

		private PhoenixGame m_game;
	}
}
