/*
 * Base for tutorial condition nodes. Each tick evaluates ValidateCondition, looks up the tutorial
 * script named for that outcome, adds it as a show-me subsequence, then reports Success whichever
 * branch ran.
 */
using System.Collections.Generic;
using DalviVan;
using DalviVan.BehaviorTree;

using Phoenix;

public abstract class ShowMeCondition : BehaviorNode 
{
	[ShowPropertyInInspector(Category="Scripts")]
	public string ScriptNameIfTrue { get; set; }

	[ShowPropertyInInspector(Category="Scripts")]
	public string ScriptNameIfFalse { get; set; }

	protected override BehaviorStatus OnTick ()
	{
		if (ValidateCondition ()) 
		{
			// Execute TutorialScriptIfTrue
			ActivateScript(ScriptNameIfTrue);
		} 
		else 
		{
			// Execute TutorialScriptIfFalse
			ActivateScript(ScriptNameIfFalse);
		}

		return BehaviorStatus.Success;
	}

	/// <summary>
	/// Subclasses override this; the base version always picks the true script.
	/// </summary>
	protected virtual bool ValidateCondition()
	{
		return true;
	}
	
	/// <summary>
	/// Both keys must be present, since the dictionary indexer throws when one is missing.
	/// </summary>
	protected void LoadScripts(Dictionary<string, string> args)
	{
		ScriptNameIfTrue = args ["ScriptIfTrue"];
		ScriptNameIfFalse = args ["ScriptIfFalse"];
	}

	private void ActivateScript(string scriptName)
	{
		TutorialScriptData tutorialData = PhoenixGame.TutorialScriptDataManager.FindDataByName(scriptName);
		TutorialEngine.Instance.AddShowMeSubsequence (tutorialData.ID);
	}
}
