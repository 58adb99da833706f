/*
 * Node that queues "t_hideObjects" followed by a list of IDs on each tick.
 */
using System.Collections.Generic;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialHideObjects : BehaviorNode 
{
	public string Ids { get; set; }

	protected override BehaviorStatus OnTick ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_hideObjects " + GetIdsList ());
		return base.OnTick ();
	}

	public static TutorialHideObjects Create(Dictionary<string, string> args)
	{
		if (args == null || args.Count == 0) {
			PhoenixLog.LogError ("Invalid number of arguments for TutorialHideObjects");
			return null;
		}
			
		return new TutorialHideObjects() { Ids = args["Ids"] };
	}

	private TutorialHideObjects ()
	{
	}

	/// <summary>
	/// Turns the comma list into space-separated words: "a, b,c" becomes "a b c", giving
	/// "t_hideObjects a b c".
	/// </summary>
	private string GetIdsList()
	{
		return Ids.Replace (" ", "").Replace (",", " ");
	}
}
