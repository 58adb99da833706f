/*
 * Holds an actor's planar state (position, direction, rotation, velocity) and moves it along a
 * list of 2D waypoints, where a waypoint's x maps to world x and its y to world z. SetPathToFollow
 * stores the path and measures its length, and FollowPath switches following on. Each Tick then
 * advances the actor through InternalFollowPath, unless CustomMomevent is set, in which case an
 * outside mover calls FollowPath_Step1 for a desired velocity and FollowPath_Step2 to write the
 * result back. Every direction change goes through SetDirection, so Rotation stays in step with
 * Direction.
 */
using System;
using System.Collections.Generic;
using DalviVan.GameFramework;
using UnityEngine;

namespace DalviVan.Actor
{
	public class Actor
	{
		public delegate void ActorDestroyedDelegate();

		private BehaviorTree.BehaviorContext m_behaviorContext;

		private List<Vector2> m_pathToFollow = new List<Vector2>();

		private int m_uniqueId;

		private bool m_followPathFlag;

		/// <summary>
		/// Straight-line length from the position at SetPathToFollow through every waypoint; the
		/// denominator of DistanceFactor.
		/// </summary>
		private float m_pathDistance;

		private float m_distanceMoved;

		private float m_distanceFactor;

		private Vector3 m_position;

		private Vector3 m_direction;

		private ActorDestroyedDelegate m_actorDestroyed;

		/// <summary>
		/// Shared by every Actor: each constructor takes the current value and increments it, so
		/// ids start at 1 and grow in creation order.
		/// </summary>
		private static int m_uniqueIdDactory = 1;

		public int UniqueId
		{
			get
			{
				return m_uniqueId;
			}
		}

		public Vector3 Position
		{
			get
			{
				return m_position;
			}
			set
			{
				m_position = value;
			}
		}

		public Vector3 Direction
		{
			get
			{
				return m_direction;
			}
			set
			{
				m_direction = value;
			}
		}

		public Vector3 Velocity
		{
			get;
			set;
		}

		public Quaternion Rotation
		{
			get;
			set;
		}

		public float Speed
		{
			get;
			set;
		}

		public float Radius
		{
			get;
			set;
		}

		public List<Vector2> PathToFollow
		{
			get
			{
				return m_pathToFollow;
			}
		}

		public bool CustomMomevent
		{
			get;
			set;
		}

		public float DistanceFactor
		{
			get
			{
				return m_distanceFactor;
			}
		}

		public float PathDistance
		{
			get
			{
				return m_pathDistance;
			}
		}

		public BehaviorTree.BehaviorContext BehaviorContext
		{
			get
			{
				return m_behaviorContext;
			}
		}

		public GameBase Game { get; set; }

		public event ActorDestroyedDelegate ActorDestroyed
		{
			add
			{
				m_actorDestroyed = (ActorDestroyedDelegate)Delegate.Combine(m_actorDestroyed, value);
			}
			remove
			{
				m_actorDestroyed = (ActorDestroyedDelegate)Delegate.Remove(m_actorDestroyed, value);
			}
		}

		/// <summary>
		/// Defaults face along negative z, which UpdateAngle treats as zero rotation, and move at
		/// 15 units per second of fixed time step.
		/// </summary>
		public Actor(GameBase game)
		{
			Game = game;
			m_uniqueId = m_uniqueIdDactory++;
			m_behaviorContext = new BehaviorTree.BehaviorContext
			{
				Actor = this
			};
			Position = Vector3.zero;
			Rotation = Quaternion.identity;
			Direction = new Vector3(0f, 0f, -1f);
			Speed = 15f;
			Radius = 0.5f;
			CustomMomevent = false;
		}

		public bool HasPathToFollow()
		{
			return m_pathToFollow != null && m_pathToFollow.Count > 0;
		}

		public void FollowPath(bool enable)
		{
			m_followPathFlag = enable;
		}

		public void Destroy()
		{
			OnDestroy();
		}

		/// <summary>
		/// The flag is cleared whenever the path is empty, including right after the last waypoint
		/// is consumed, so a new path needs FollowPath(true) again.
		/// </summary>
		public virtual void Tick()
		{
			if (m_followPathFlag && !CustomMomevent)
			{
				InternalFollowPath();
			}
			if (!HasPathToFollow())
			{
				m_followPathFlag = false;
			}
		}

		/// <summary>
		/// Subscribers run later, when the game processes its queued events, not inside Destroy;
		/// the null check happens at that time.
		/// </summary>
		protected virtual void OnDestroy()
		{
			Game.QueueEvent(delegate
			{
				if (m_actorDestroyed != null)
				{
					m_actorDestroyed();
				}
			});
		}

		protected virtual void FixPositionYCoordinate()
		{
			m_position.y = 0f;
		}

		/// <summary>
		/// A non-null path is kept by reference, not copied, and movement removes waypoints from
		/// it, so the caller's list shrinks. Null empties the current list in place. Example: from
		/// (0,0) with waypoints (3,4) and (3,10), PathDistance is 5 + 6 = 11.
		/// </summary>
		public void SetPathToFollow(List<Vector2> path)
		{
			if (path == null)
			{
				m_pathToFollow.Clear();
			}
			else
			{
				m_pathToFollow = path;
			}
			m_pathDistance = 0f;
			m_distanceMoved = 0f;
			if (HasPathToFollow())
			{
				m_pathDistance = (m_pathToFollow[0] - new Vector2(Position.x, Position.z)).magnitude;
				for (int i = 1; i < m_pathToFollow.Count; i++)
				{
					m_pathDistance += (m_pathToFollow[i - 1] - m_pathToFollow[i]).magnitude;
				}
			}
		}

		private void InternalFollowPath()
		{
			if (!HasPathToFollow())
			{
				return;
			}
			// Distance budget for this tick; e.g. Speed 15 with a 0.1 s step gives 1.5 units.
			float stepLeft = Speed * Game.Timer.FixedDeltaTimeInSeconds;
			float movedThisTick = 0f;
			Vector2 position = new Vector2(m_position.x, m_position.z);
			Vector3 direction = m_direction;
			// Several waypoints can be passed in one tick: with 1.5 units to spend and the next
			// waypoint 1 unit away, the actor lands on it, removes it and spends the remaining 0.5
			// toward the following one.
			while (stepLeft > 0f && HasPathToFollow())
			{
				Vector2 toWaypoint = m_pathToFollow[0] - position;
				float distanceToWaypoint = toWaypoint.magnitude;
				if (stepLeft < distanceToWaypoint)
				{
					position += toWaypoint.normalized * stepLeft;
					movedThisTick += stepLeft;
					stepLeft = 0f;
					// Direction changes only on a partial step, so ending exactly on a waypoint or
					// at the path's end keeps the previous facing.
					direction = new Vector3(toWaypoint.x, 0f, toWaypoint.y).normalized;
					continue;
				}
				position = m_pathToFollow[0];
				movedThisTick += distanceToWaypoint;
				stepLeft -= distanceToWaypoint;
				m_pathToFollow.RemoveAt(0);
			}
			m_distanceMoved += movedThisTick;
			// Example: 5.5 moved on an 11-unit path gives 0.5; a zero-length path reports 0
			// instead of dividing by zero.
			m_distanceFactor = ((m_pathDistance > 0f) ? (m_distanceMoved / m_pathDistance) : 0f);
			m_position.x = position.x;
			m_position.z = position.y;
			m_direction = direction;
			// Speed actually achieved, below Speed when the path ended partway through the step.
			Velocity = direction.normalized * (movedThisTick / Game.Timer.FixedDeltaTimeInSeconds);
			SetDirection(direction);
			FixPositionYCoordinate();
		}

		/// <summary>
		/// Drops every waypoint closer than Radius, zeroes Velocity and returns the planar velocity
		/// toward the next waypoint at full Speed, or zero when not following or nothing is left.
		/// </summary>
		public Vector2 FollowPath_Step1()
		{
			if (!m_followPathFlag || !HasPathToFollow())
			{
				return Vector2.zero;
			}
			Vector2 position = new Vector2(m_position.x, m_position.z);
			float fixedDeltaTimeInSeconds = Game.Timer.FixedDeltaTimeInSeconds;
			while (m_pathToFollow.Count > 0 && (m_pathToFollow[0] - position).magnitude < Radius)
			{
				m_pathToFollow.RemoveAt(0);
			}
			Velocity = Vector3.zero;
			if (m_pathToFollow.Count == 0)
			{
				return Vector3.zero;
			}
			return (m_pathToFollow[0] - position).normalized * Speed;
		}

		public void FollowPath_Step2(Vector2 velocity, Vector2 pos)
		{
			m_position.x = pos.x;
			m_position.z = pos.y;
			Velocity = new Vector3(velocity.x, 0f, velocity.y);
			SetDirection(new Vector3(velocity.x, 0f, velocity.y).normalized);
		}

		public Vector3 GetPositionToMoveTo()
		{
			if (!HasPathToFollow())
			{
				return Vector3.zero;
			}
			return new Vector3(m_pathToFollow[m_pathToFollow.Count - 1].x, 0f, m_pathToFollow[m_pathToFollow.Count - 1].y);
		}

		internal void ClearPathToFollow()
		{
			m_pathToFollow.Clear();
			FollowPath(false);
		}

		internal void SetDirection(Vector3 dir)
		{
			m_direction = dir;
			UpdateAngle();
		}

		/// <summary>
		/// Rotates about world y away from (0,0,-1), the cross product choosing the side; direction
		/// (1,0,0) gives cross y = 1 and so -90 degrees. Directions shorter than 0.01 leave
		/// Rotation unchanged.
		/// </summary>
		private void UpdateAngle()
		{
			if (!(m_direction.magnitude < 0.01f))
			{
				float turnSign = (!(Vector3.Cross(m_direction, new Vector3(0f, 0f, -1f)).y < 0f)) ? (-1) : 1;
				Rotation = Quaternion.AngleAxis(Math.Sign(turnSign) * Vector3.Angle(m_direction, new Vector3(0f, 0f, -1f)), new Vector3(0f, 1f, 0f));
			}
		}
	}
}
