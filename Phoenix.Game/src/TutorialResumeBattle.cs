/*
 * Node that, on start, queues "t_resumeBattle" and returns the base tick status;
 * TutorialPauseBattle is its counterpart.
 */
using System.Collections.Generic;
using DalviVan.BehaviorTree;

using Phoenix;

public class TutorialResumeBattle : BehaviorNode 
{
	protected override BehaviorStatus OnStart ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_resumeBattle");
		return base.OnTick ();
	}

	public static TutorialResumeBattle Create(Dictionary<string, string> arguments)
	{
		return new TutorialResumeBattle ();
	}
}
