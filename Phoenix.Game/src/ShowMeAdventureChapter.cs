/*
 * Behavior tree node that, when started, stores a chapter index in the tutorial engine's custom
 * properties under "ChapterIdx".
 */
using System.Collections.Generic;
using DalviVan;
using DalviVan.BehaviorTree;

public class ShowMeAdventureChapter : BehaviorNode 
{
	public class ShowMeMissionBehaviorContext : BehaviorContext { }

	[ShowPropertyInInspector]
	public int ChapterIdx {get; set;}

	protected override BehaviorStatus OnStart ()
	{
		TutorialEngine.Instance.CustomProperties.Add_Int("ChapterIdx", ChapterIdx, true);
		return base.OnStart ();
	}

	public static ShowMeAdventureChapter Create (Dictionary<string, string> arguments)
	{
		ShowMeAdventureChapter node = new ShowMeAdventureChapter ();

		int val = 0;
		if (int.TryParse(arguments["ChapterIdx"], out val)) {
			// The argument is one-based, so "3" becomes 2 and "0" becomes -1; text that doesn't
			// parse falls back to 0.
			node.ChapterIdx = val - 1;	// Zero indexed mobile-side.
		} else {
			node.ChapterIdx = 0;
		}

		return node;
	}
}
