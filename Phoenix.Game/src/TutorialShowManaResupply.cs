using System.Collections.Generic;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

/// <summary>
/// Turns on or off the mana pickups that destroyed enemy actors release in the current battle.
/// </summary>
public class TutorialShowManaResupply : BehaviorNode 
{
	public bool Show { get; set; }

	protected override BehaviorStatus OnStart ()
	{
		PhoenixGameFramworkBehavior.Instance.GameInstance.BattleManager.ShowResupplyMana = Show;
		return base.OnStart ();
	}

	/// <summary>
	/// Requires a "Show" key whose value parses as true or false.
	/// </summary>
	public static TutorialShowManaResupply Create(Dictionary<string, string> args)
	{
		if (args == null || args.Count < 1) {
			PhoenixLog.LogError ("Invalid number of arguments for TutorialShowManaResupply");
			return null;
		}

		return new TutorialShowManaResupply () { Show = bool.Parse (args["Show"]) };
	}

	private TutorialShowManaResupply ()
	{
	}
}
