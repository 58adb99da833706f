/*
 * Node that, on start, queues "t_pointAtObject" with a target ID, a two-part offset and an angle,
 * joined by spaces.
 */
using System.Collections.Generic;
using UnityEngine;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialPointAt : BehaviorNode 
{
	public string TargetId { get; set; }
	public Vector2 Offset { get; set; }
	public float Angle { get; set; }

	protected override BehaviorStatus OnStart ()
	{
		// Target "btn" with offset 1.5,-2 and angle 45 gives "btn 1.5 -2 45".
		string tempCmd = string.Format("{0} {1} {2} {3}", TargetId, Offset.x, Offset.y, Angle);
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_pointAtObject " + tempCmd);
		return base.OnStart ();
	}

	public static TutorialPointAt Create(Dictionary<string, string> args)
	{
		if (args == null || args.Count < 3) {
			PhoenixLog.LogError ("Invalid number of arguments for TutorialPointAt");
			return null;
		}
			
		TutorialPointAt node = new TutorialPointAt ();
		node.TargetId = args ["TargetId"];
		// "1.5, -2" splits into 1.5 and -2; TargetId, Offset and Angle are all required.
		string[] splittedStr = args ["Offset"].Replace (" ", "").Split (',');
		node.Offset = new Vector2 (float.Parse (splittedStr [0]), float.Parse (splittedStr [1]));
		node.Angle = float.Parse(args ["Angle"]);

		return node;
	}

	private TutorialPointAt ()
	{
	}
}
