/*
 * Node that, on start, stops the tutorial and then queues the victory screen pop-up, in that
 * order, returning the base tick status.
 */
using System.Collections.Generic;
using DalviVan.BehaviorTree;

using Phoenix;

public class TutorialEndSoloModeStory : BehaviorNode 
{
	protected override BehaviorStatus OnStart ()
	{
		PhoenixGame gameInst = PhoenixGameFramworkBehavior.Instance.GameInstance;

		TutorialEngine.Instance.StopTutorial (true);
		gameInst.CommandsManager.QueueCommandLine ("g_pushPopUp victoryScreen");

		return base.OnTick ();
	}

	public static TutorialEndSoloModeStory Create(Dictionary<string, string> arguments)
	{
		return new TutorialEndSoloModeStory ();
	}
}
