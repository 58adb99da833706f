/*
 * Movement node that picks a random map cell in the left half of the map that holds no static
 * actor, trying up to five times. It then stores a path to that cell on the unit.
 */
using System;
using System.Collections.Generic;
using DalviVan.BehaviorTree;
using UnityEngine;
using DalviVan;

namespace Phoenix
{
	public class FindPathToAnEmptySpace : UnitFOVParams
	{
		public new class ContextData : BehaviorContextData
		{
			public Vector2 LastTarget = new Vector2(-100, -100);
		}

		public FindPathToAnEmptySpace()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			ContextData ctx = GetContextData<ContextData>();
			PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;
			Map map = myself.Player.Game.Map;
			int RX = -1;
			int RY = -1;
			for (int i = 0; i < 5; i++)
			{
				// In attack or replay mode the player's own random generator is used; in other
				// modes a new generator is seeded from the clock.
				if (myself.Player.Game.GlobalGameState == PhoenixGame.GameState.AttackMode || myself.Player.Game.GlobalGameState == PhoenixGame.GameState.ReplayMode)
				{
					// For example, a map 40 wide gives Next(0, 20) for the column.
					RX = myself.Player.Random.Next(0, (int)map.Width / 2);
					RY = myself.Player.Random.Next(0, (int)map.Height);
				}
				else
				{
					DalviVan.Random r = new DalviVan.Random((int)DateTime.Now.Ticks);
					RX = r.Next(0, (int)map.Width / 2);
					RY = r.Next(0, (int)map.Height);
				}
				if (myself.Scene.StaticActors.GetActorAt(RX, RY) == null)
				{
					break;
				}
				// A fifth occupied cell ends the search with Failure.
				if (i >= 4)
				{
					return BehaviorStatus.Failure;
				}
			}
			if (RX < 0 || RY < 0)
			{
				return BehaviorStatus.Failure;
			}
			// Cell indices are converted to world coordinates by multiplying by CellSize.
			Vector2 target = new Vector2(RX * map.CellSize, RY * map.CellSize);
			List<Vector2> path = myself.FindPathInternal(target, map.CellSize);
			if (path == null || path.Count == 0)
			{
				return BehaviorStatus.Failure;
			}
			else
			{
				ctx.LastTarget = target;
				myself.SetPathToFollow(path);
			}
			
			return BehaviorStatus.Success;
		}

		protected override BehaviorContextData CreateContextData()
		{
			return new ContextData();
		}
	}
}
