/*
 * Node that, on start, queues the command that enables sending to the server;
 * TutorialDisableSendingToServer is its counterpart.
 */
using System.Collections.Generic;
using DalviVan.BehaviorTree;

using Phoenix;

public class TutorialEnableSendingToServer : BehaviorNode 
{
	protected override BehaviorStatus OnStart ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_enableSendingToServer");

		return base.OnStart ();
	}
	
	/// <summary>
	/// Takes no arguments; the dictionary is ignored.
	/// </summary>
	public static TutorialEnableSendingToServer Create (Dictionary<string, string> args)
	{
		return new TutorialEnableSendingToServer ();
	}

	private TutorialEnableSendingToServer ()
	{
	}
}
