/*
 * Node that queues "t_lightInRedRightSide" followed by a duration on each tick.
 */
using System.Collections.Generic;
using DalviVan;
using DalviVan.BehaviorTree;

using Phoenix;

public class TutorialLightInRedRightSide : BehaviorNode {

	[ShowPropertyInInspector]
	public float Duration { get; set; }

	protected override BehaviorStatus OnTick()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_lightInRedRightSide " + Duration.ToString());
		return base.OnTick();
	}
	
	public static TutorialLightInRedRightSide Create(Dictionary<string, string> arguments)
	{
		if (arguments == null || arguments.Count == 0) {
			PhoenixLog.LogError("Invalid number of arguments for TutorialLightInRedRightSide");
			return null;
		}
		
		// float.Parse and ToString both use the current culture, so "2.5" read and written in the
		// same culture comes back as "2.5".
		return new TutorialLightInRedRightSide() { Duration = float.Parse (arguments["Duration"]) };
	}
}
