/*
 * Node that, on start, queues any command line built from a command name and optional
 * comma-separated arguments.
 */
using System.Collections.Generic;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialQueueCommand : BehaviorNode 
{
	public string Command { get; set; }
	public string Arguments { get; set; }

	protected override BehaviorStatus OnStart ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine (GetCommand());
		return base.OnStart ();
	}
	
	public static TutorialQueueCommand Create(Dictionary<string, string> args)
	{
		// Only Command is required; when Arguments is absent it stays null.
		if (args == null || args.Count < 1) {
			PhoenixLog.LogError("Invalid number of arguments for TutorialQueueCommand");
			return null;
		}
		
		TutorialQueueCommand node = new TutorialQueueCommand ();
		node.Command = args["Command"];

		if (args.ContainsKey ("Arguments")) {
			node.Arguments = args ["Arguments"];	
		}

		return node;
	}

	private TutorialQueueCommand ()
	{
	}

	/// <summary>
	/// Command "cmd" with Arguments "a, b" gives "cmd a b"; null or empty Arguments yields the bare
	/// command.
	/// </summary>
	private string GetCommand()
	{
		string command = Command;
		if (!string.IsNullOrEmpty(Arguments)) 
		{
			command = command + " " + GetArgumentsList();
		}
		return command;
	}

	private string GetArgumentsList()
	{
		return Arguments.Replace (" ", "").Replace (",", " ");
	}
}
