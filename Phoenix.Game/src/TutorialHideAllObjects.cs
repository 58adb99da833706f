/*
 * Node that queues "t_hideAllObjects" on every tick it receives, not just the first.
 */
using System.Collections.Generic;

using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialHideAllObjects : BehaviorNode 
{
	protected override BehaviorStatus OnTick ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_hideAllObjects");
		return base.OnTick ();
	}

	public static TutorialHideAllObjects Create(Dictionary<string, string> arguments)
	{
		return new TutorialHideAllObjects ();
	}
}
