/*
 * Checks whether the player's inventory holds a rune whose unit level equals RuneLevel. Either
 * way, it writes one rune's inventory ID and equipped state into the tutorial engine's custom
 * properties, and the inherited tick then runs the true or false script.
 */
using System.Collections.Generic;

using DalviVan;
using DalviVan.BehaviorTree;
using Phoenix;

public class PlayerHasRuneOfLevel : ShowMeCondition
{
	[ShowPropertyInInspector(Category="Runes")]
	public int RuneLevel { get; set; }

	private PlayerHasRuneOfLevel()
	{

	}

	/// <summary>
	/// Both sides subtract one, so a match is simply UnitLevel == RuneLevel, and the first matching
	/// rune wins. Otherwise the fallback is the highest rune below the target: with RuneLevel 3 and
	/// unit levels 5, 1, 2 it picks 5, then 1, then 2. If every rune is above the target, the first
	/// rune stays, and an empty inventory sets nothing.
	/// </summary>
	protected override bool ValidateCondition()
	{
		PhoenixGame gameInst = BehaviorTree.Game as PhoenixGame;

		if (gameInst == null) 
		{
			return false;
		}

		SecurityCheckList<Rune> runesList = gameInst.Player.Inventory.Runes;
		Rune lowestLevelRune = null;
		int lowestLevelLvl = 0;

		for (int i = 0; i < runesList.Count; ++i) 
		{
			int level = PhoenixGame.RuneEntityManager.FindDataByID(runesList[i].DatabaseID).UnitLevel - 1;

			if(level == RuneLevel - 1) 
			{
				SetTutorialProperties(runesList[i].InventoryID, gameInst.Player.IsRuneEquipped(runesList[i].InventoryID));
				return true;
			}

			if(lowestLevelRune == null || (level < RuneLevel - 1 && (level > lowestLevelLvl || lowestLevelLvl > RuneLevel - 1))) 
			{
				lowestLevelRune = runesList[i];
				lowestLevelLvl = level;
			}
		}

		if(lowestLevelRune != null) 
		{
			SetTutorialProperties(lowestLevelRune.InventoryID, gameInst.Player.IsRuneEquipped(lowestLevelRune.InventoryID));
		}

		return false;
	}

	private void SetTutorialProperties(int runeIdx, bool equipped)
	{
		TutorialEngine tutorialInst = TutorialEngine.Instance;

		tutorialInst.ClearCustomProperties();
		tutorialInst.CustomProperties.Add_Int("RuneIdx", runeIdx, false);
		tutorialInst.CustomProperties.Add_Bool("Equipped", equipped, false);		
	}

	/// <summary>
	/// Needs at least three entries: RuneLevel plus the two script names read by LoadScripts.
	/// </summary>
	public static PlayerHasRuneOfLevel Create(Dictionary<string, string> args)
	{
		if (args == null || args.Count < 3) {
			PhoenixLog.LogError ("Invalid number of arguments for PlayerHasRuneOfLevel");
			return null;
		}

		PlayerHasRuneOfLevel behaviorInst = new PlayerHasRuneOfLevel ();
		behaviorInst.RuneLevel = int.Parse (args["RuneLevel"]);

		behaviorInst.LoadScripts (args);

		return behaviorInst;
	}
}
