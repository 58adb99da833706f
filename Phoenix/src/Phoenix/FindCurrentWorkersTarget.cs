/*
 * Behavior node that gives a worker unit one building to work on. A worker that already has a
 * target keeps it while that building is still busy with a worker; otherwise it clears the target
 * and fails. A worker with no target first collects the first target of every other worker unit.
 * It then takes the first building in the scene that is upgrading, being removed or being built
 * and is not in that list, and makes it the only member of its target group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalviVan.BehaviorTree;
using UnityEngine;

namespace Phoenix
{
	//sets the current target which the worker is trying to fulfil
	public class FindCurrentWorkersTarget : BehaviorNode
	{
		protected override BehaviorStatus OnTick()
		{
			PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;

			if (myself.HasTargetGroup)
			{
				// Only the first target is checked; SetTarget leaves the group holding exactly one
				// building.
				if (myself.TargetGroup[0].IsBusyWithWorker == false)
				{
					myself.TargetGroup.Clear();
					return BehaviorStatus.Failure;
				}
				return BehaviorStatus.Success;
			}
			
			//find other worker jobs
			List<PhoenixActor> workerJobs = FindOtherWorkerJobs(myself);

			//find actor with a job for me
			PhoenixActor foundJob = FindActorWithJobForMe(workerJobs);

			if (foundJob != null)
			{
				SetTarget(foundJob);
				return BehaviorStatus.Success;
			}

			return BehaviorStatus.Failure;
		}

		private void SetTarget(PhoenixActor target)
		{
			PhoenixActor myself = BehaviorTree.BTContext.Actor as PhoenixActor;

			// Creates the group on first use and otherwise empties it, so afterwards the group
			// holds only this target.
			if (myself.TargetGroup == null)
			{
				myself.TargetGroup = new PhoenixTargetGroup(myself);
			}
			else
			{
				myself.TargetGroup.Clear();
			}

			myself.TargetGroup.Add(target);
		}

		private List<PhoenixActor> FindOtherWorkerJobs(PhoenixActor actor)
		{
			PhoenixGame game = BehaviorTree.Game as PhoenixGame;
			List<PhoenixActor> units = new List<PhoenixActor>();
			List<float> distances = new List<float>();
			// A query from the origin with radius float.MaxValue covers every unit in the scene.
			game.Scene.GetUnitsInRange(Vector3.zero, 0, float.MaxValue, units, distances, true, PhoenixActorType.Unit, null);
			List<PhoenixActor> exclude = new List<PhoenixActor>();
			for (int i = 0; i < units.Count; ++i)
			{
				if (units[i] != actor)
				{
					// Only units whose data ID matches the game's worker unit count as other
					// workers.
					if (units[i].ObjectData.ID == PhoenixGame.CurrentGameData.WorkerUnit)
					{
						if (units[i].HasTargetGroup)
						{
							exclude.Add(units[i].TargetGroup[0]);
						}
					}
				}
			}
			return exclude;
		}

		private PhoenixActor FindActorWithJobForMe(List<PhoenixActor> exclude)
		{
			PhoenixGame game = BehaviorTree.Game as PhoenixGame;
			List<PhoenixActor> buildings = new List<PhoenixActor>();
			List<float> distances = new List<float>();

			//goes through all the buildings on the map
			game.Scene.GetUnitsInRange(Vector3.zero, 0, float.MaxValue, buildings, distances, true, PhoenixActorType.Building, null);

			for (int i = 0; i < buildings.Count; ++i)
			{
				PlayerMapBuilding building = buildings[i].PlayerMapBuilding;
				if (building.Action == PlayerMapBuilding.BuildingAction.UPGRADE || building.Action == PlayerMapBuilding.BuildingAction.REMOVING || building.Action == PlayerMapBuilding.BuildingAction.BUILDING)
				{
					if (!exclude.Contains(buildings[i]))
					{
						return buildings[i];
					}
				}
			}
			return null;
		}
	}
}
