/*
 * Node that, on start, queues the command that disables sending to the server;
 * TutorialEnableSendingToServer is its counterpart.
 */
using System.Collections.Generic;

using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialDisableSendingToServer : BehaviorNode 
{
	protected override BehaviorStatus OnStart ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_disableSendingToServer");

		return base.OnStart ();
	}
	
	/// <summary>
	/// Takes no arguments; the dictionary is ignored.
	/// </summary>
	public static TutorialDisableSendingToServer Create (Dictionary<string, string> args)
	{
		return new TutorialDisableSendingToServer ();
	}

	private TutorialDisableSendingToServer ()
	{
	}
}
