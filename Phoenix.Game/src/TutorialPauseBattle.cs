/*
 * Node that, on start, queues "t_pauseBattle" and returns the base tick status;
 * TutorialResumeBattle queues the matching resume.
 */
using System.Collections.Generic;
using DalviVan.BehaviorTree;

using Phoenix;

public class TutorialPauseBattle : BehaviorNode 
{
	protected override BehaviorStatus OnStart ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_pauseBattle");
		return base.OnTick ();
	}

	public static TutorialPauseBattle Create(Dictionary<string, string> arguments)
	{
		return new TutorialPauseBattle ();
	}
}
