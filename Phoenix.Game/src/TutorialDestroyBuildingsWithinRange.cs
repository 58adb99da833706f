/*
 * Node that, on start, queues a command asking the game to destroy buildings within Range of a
 * grid cell.
 */
using System.Collections.Generic;
using UnityEngine;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialDestroyBuildingsWithinRange : BehaviorNode 
{
	public int Range { get; set; }
	public int GridPosX { get; set; }
	public int GridPosY { get; set; }

	protected override BehaviorStatus OnStart ()
	{
		// Range 3 at cell 10,12 produces "3 10 12".
		string tempCmd = string.Format("{0} {1} {2}", Range, GridPosX, GridPosY);

		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_destroyBuildingsWithinRange " + tempCmd);

		return base.OnStart ();
	}

	public static TutorialDestroyBuildingsWithinRange Create (Dictionary<string, string> args)
	{
		// Needs both Range and GridPosition.
		if (args == null || args.Count < 2) {
			PhoenixLog.LogError ("Invalid number of arguments for TutorialDestroyBuildingsWithinRange");
			return null;
		}
		
		TutorialDestroyBuildingsWithinRange node = new TutorialDestroyBuildingsWithinRange ();
		
		node.Range = int.Parse (args ["Range"]);
		// "10, 12" loses its spaces and splits on the comma into 10 and 12; a value without a
		// comma makes the second index throw.
		string[] splitGridPosArgs = args ["GridPosition"].Replace (" ", "").Split (',');
		node.GridPosX = int.Parse (splitGridPosArgs [0]);
		node.GridPosY = int.Parse (splitGridPosArgs [1]);

		return node;
	}

	private TutorialDestroyBuildingsWithinRange ()
	{
	}
}
