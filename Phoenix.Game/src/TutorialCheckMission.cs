using System.Collections.Generic;

using DalviVan;
using Phoenix;
using DalviVan.BehaviorTree;

public class TutorialCheckMission : BehaviorNode 
{
	public int MissionId { get; set; }
	
	protected override BehaviorStatus OnTick ()
	{
		PhoenixGame gameInst = PhoenixGameFramworkBehavior.Instance.GameInstance;

		if ( gameInst.Player.SoloManager == null )
		{
			// This must be the adventure manager or the arena manager, and we only want to
			// validate during the solo manager, so we'll return failure.
			return BehaviorStatus.Failure;
		}

		// Only passes when MissionId is finished and the next mission is not. Otherwise the
		// tutorial is stopped.
		if (!gameInst.Player.SoloManager.WasMissionFinished (MissionId) || gameInst.Player.SoloManager.WasMissionFinished (MissionId + 1)) 
		{
			TutorialEngine.Instance.StopTutorial (false);
			return BehaviorStatus.Failure;
		}
		
		return BehaviorStatus.Success;
	}
	
	public static TutorialCheckMission Create (Dictionary<string, string> args)
	{
		if (args == null || args.Count < 1) {
			PhoenixLog.LogError ("Invalid number of arguments for TutorialCheckMission");
			return null;
		}
		
		// The arguments must contain MissionId as an integer, or int.Parse throws.
		return new TutorialCheckMission () { MissionId = int.Parse (args["MissionId"]) };
	}

	private TutorialCheckMission ()
	{
	}
}
