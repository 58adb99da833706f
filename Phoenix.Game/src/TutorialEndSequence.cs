/*
 * Node that, on start, tells the tutorial engine to end its current sequence and returns the base
 * tick status.
 */
using System.Collections.Generic;

using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialEndSequence : BehaviorNode 
{
	protected override BehaviorStatus OnStart ()
	{
		TutorialEngine.Instance.EndCurrentSequence ();
		return base.OnTick ();
	}

	public static TutorialEndSequence Create(Dictionary<string, string> arguments)
	{
		return new TutorialEndSequence ();
	}
}
