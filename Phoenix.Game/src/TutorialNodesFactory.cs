/*
 * Turns parsed tutorial commands into behavior-tree nodes. It looks up the command name in a
 * string-keyed table of creator methods and passes the command's argument dictionary to the
 * matching one. The constructor fills the table once, and each entry maps a script command name to
 * a node type's static Create method. An unknown name yields null instead of an exception, so
 * callers must handle a missing node.
 */
using DalviVan.BehaviorTree;
using System.Collections.Generic;

public class TutorialNodesFactory
{
	/// <summary>
	/// Maps each command name to its node creator; keys are case-sensitive because the default
	/// string comparer is used.
	/// </summary>
	private Dictionary<string, TutorialCreateNodeDelegate> m_commandsDelegates;

	public BehaviorNode CreateNode(TutorialCommand command)
	{
		// An unrecognized name, such as "showobject" instead of "ShowObject", returns null rather
		// than throwing KeyNotFoundException.
		if(!m_commandsDelegates.ContainsKey(command.Command))
		{
			return null;
		}

		// The creator receives only the argument dictionary; the command name is not passed on.
		return m_commandsDelegates[command.Command].Invoke(command.Arguments);
	}

	public TutorialNodesFactory()
	{
		RegisterCommands();
	}

	private void RegisterCommands()
	{
		// Add throws ArgumentException on a duplicate key, so each command name must appear only
		// once below.
		m_commandsDelegates = new Dictionary<string, TutorialCreateNodeDelegate>();

		m_commandsDelegates.Add("HideAllObjects", TutorialHideAllObjects.Create);
		m_commandsDelegates.Add("ShowAllObjects", TutorialShowAllObjects.Create);
		m_commandsDelegates.Add("ShowObject", TutorialShowObject.Create);
		m_commandsDelegates.Add("HideObject", TutorialHideObject.Create);
		m_commandsDelegates.Add("HideObjects", TutorialHideObjects.Create);
		m_commandsDelegates.Add("ShowObjects", TutorialShowObjects.Create);
		m_commandsDelegates.Add("ShowOnlyObject", TutorialShowOnlyObject.Create);
		m_commandsDelegates.Add("ShowOnlyObjects", TutorialShowOnlyObjects.Create);
		m_commandsDelegates.Add("SetFocus", TutorialSetFocus.Create);
		m_commandsDelegates.Add("WaitForSeconds", TutorialWaitForSeconds.Create);
		// Script names need not match type names: "WaitForClickOnButton" creates the button-click
		// wait node.
		m_commandsDelegates.Add("WaitForClickOnButton", TutorialWaitForButtonClick.Create);
		m_commandsDelegates.Add("WaitForUnitSpawn", TutorialWaitForUnitSpawn.Create);
		m_commandsDelegates.Add("WaitForSpellSpawn", TutorialWaitForSpellSpawn.Create);
		m_commandsDelegates.Add("WaitForOnClick", TutorialWaitForOnClick.Create);
		m_commandsDelegates.Add("WaitForEvent", TutorialWaitForEvent.Create);
		m_commandsDelegates.Add("ScrollToPosition", TutorialScrollToPosition.Create);
		m_commandsDelegates.Add("SetCameraPosition", TutorialSetCameraPosition.Create);
		m_commandsDelegates.Add("DisableCameraControl", TutorialDisableCameraControl.Create);
		m_commandsDelegates.Add("StartBattle", TutorialStartBattle.Create);
		m_commandsDelegates.Add("PauseBattle", TutorialPauseBattle.Create);
		m_commandsDelegates.Add("ResumeBattle", TutorialResumeBattle.Create);
		m_commandsDelegates.Add("WaitForBattleToFinish", TutorialWaitForBattleToFinish.Create);
		m_commandsDelegates.Add("LightInRedTheRightSide", TutorialLightInRedRightSide.Create);
		m_commandsDelegates.Add("DisplayCharacter", TutorialDisplayCharacter.Create);
		m_commandsDelegates.Add("PointAtObject", TutorialPointAt.Create);
		m_commandsDelegates.Add("StopPointingAt", TutorialStopPointingAt.Create);
		m_commandsDelegates.Add("SequenceEnd", TutorialEndSequence.Create);
		m_commandsDelegates.Add("QueueCommand", TutorialQueueCommand.Create);
		m_commandsDelegates.Add("SelectBuilding", TutorialSelectBuilding.Create);
		m_commandsDelegates.Add("SpawnEnemyUnits", TutorialSpawnEnemyUnits.Create);
		m_commandsDelegates.Add("LoadPlayerMap", TutorialLoadPlayerMap.Create);
		m_commandsDelegates.Add("EnableSendingToServer", TutorialEnableSendingToServer.Create);
		m_commandsDelegates.Add("DisableSendingToServer", TutorialDisableSendingToServer.Create);
		m_commandsDelegates.Add("PlayerHasRuneOfLevel", PlayerHasRuneOfLevel.Create);
		m_commandsDelegates.Add("ShowManaResupply", TutorialShowManaResupply.Create);
		m_commandsDelegates.Add("CheckMission", TutorialCheckMission.Create);
		m_commandsDelegates.Add("ShowAdventureChapter", ShowMeAdventureChapter.Create );
		m_commandsDelegates.Add("SetSkipProperties", TutorialSetSkipProperties.Create);
		m_commandsDelegates.Add("SpawnEnemySpell", TutorialSpawnEnemySpell.Create);
		m_commandsDelegates.Add("DestroyBuildingsWithinRange", TutorialDestroyBuildingsWithinRange.Create);
		m_commandsDelegates.Add("SetNextSequence", TutorialSetNextSequence.Create);
		m_commandsDelegates.Add("EndSoloModeStory", TutorialEndSoloModeStory.Create);
		// These last two keys keep the "Tutorial" prefix, so scripts must use the full names.
		m_commandsDelegates.Add("TutorialWaitForObject", TutorialWaitForObject.Create);
		m_commandsDelegates.Add("TutorialAdjustSlider", TutorialAdjustSlider.Create);
	}

	/// <summary>
	/// Every registered Create method must match this signature: argument dictionary in, behavior
	/// node out.
	/// </summary>
	private delegate BehaviorNode TutorialCreateNodeDelegate(Dictionary<string, string> arguments);
}
