/*
 * Node that, on start, queues "t_loadPlayerMap"; Create ignores its dictionary.
 */
using System.Collections.Generic;
using DalviVan.BehaviorTree;

using Phoenix;

public class TutorialLoadPlayerMap : BehaviorNode 
{
	protected override BehaviorStatus OnStart ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_loadPlayerMap");
		return base.OnStart ();
	}
	
	public static TutorialLoadPlayerMap Create(Dictionary<string, string> args)
	{
		return new TutorialLoadPlayerMap ();
	}

	private TutorialLoadPlayerMap ()
	{
	}
}
