/*
 * Node that queues "t_disableCameraControl" followed by True or False every time it ticks.
 */
using System.Collections.Generic;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialDisableCameraControl : BehaviorNode 
{
	public bool Disable { get; set; }

	protected override BehaviorStatus OnTick ()
	{
		// bool.ToString yields "True" or "False".
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_disableCameraControl " + Disable.ToString ());
		return base.OnTick ();
	}

	public static TutorialDisableCameraControl Create(Dictionary<string, string> args)
	{
		if (args == null || args.Count < 1) {
			PhoenixLog.LogError ("Invalid number of arguments for TutorialDisableCameraControl");
			return null;
		}

		// bool.Parse accepts "true" or "false" in any letter case; other text throws.
		return new TutorialDisableCameraControl () { Disable = bool.Parse (args["IsDisabled"]) };
	}

	private TutorialDisableCameraControl ()
	{
	}
}
