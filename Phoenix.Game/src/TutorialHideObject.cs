/*
 * Node that queues "t_hideObject" followed by one object ID on each tick.
 */
using System.Collections.Generic;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialHideObject : BehaviorNode 
{
	public string Id { get; set; }

	protected override BehaviorStatus OnTick ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_hideObject " + Id);
		return base.OnTick ();
	}

	public static TutorialHideObject Create(Dictionary<string, string> args)
	{
		// Any non-empty dictionary passes this check, but the Id key must still exist or the
		// indexer throws.
		if (args == null || args.Count == 0) {
			PhoenixLog.LogError ("Invalid number of arguments for TutorialHideObject");
			return null;
		}
			
		return new TutorialHideObject() { Id = args["Id"] };
	}

	private TutorialHideObject ()
	{
	}
}
