/*
 * Node that, on start, queues "t_displayCharacter" followed by the character, tutorial object,
 * localization and animation IDs, separated by spaces.
 */
using System.Collections.Generic;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialDisplayCharacter : BehaviorNode 
{
	public string CharacterId { get; set; }
	public string TutorialObjectId { get; set; }
	public string LocalizationId { get; set; }
	public int AnimationId { get; set; }

	protected override BehaviorStatus OnStart ()
	{
		string tempCmd = string.Format("{0} {1} {2} {3}", CharacterId, TutorialObjectId, LocalizationId, AnimationId);

		PhoenixGameFramworkBehavior.Instance.GameInstance.CommandsManager.QueueCommandLine ("t_displayCharacter " + tempCmd);

		return base.OnStart ();
	}
	
	public static TutorialDisplayCharacter Create (Dictionary<string, string> args)
	{
		// The three required keys are CharacterName, TutorialObjectId and LocalizationId;
		// AnimationId is optional.
		if (args == null || args.Count < 3) {
			PhoenixLog.LogError ("Invalid number of arguments for TutorialDisplayCharacter");
			return null;
		}

		TutorialDisplayCharacter behavior = new TutorialDisplayCharacter ();
		// The CharacterName entry is stored as CharacterId.
		behavior.CharacterId = args ["CharacterName"];
		behavior.TutorialObjectId = args ["TutorialObjectId"];
		behavior.LocalizationId = args ["LocalizationId"];
		if (args.ContainsKey ("AnimationId")) {
			behavior.AnimationId = int.Parse (args ["AnimationId"]);
		} else {
			// Without an AnimationId the command carries -1.
			behavior.AnimationId = -1;
		}

		return behavior;
	}

	private TutorialDisplayCharacter ()
	{
	}
}
