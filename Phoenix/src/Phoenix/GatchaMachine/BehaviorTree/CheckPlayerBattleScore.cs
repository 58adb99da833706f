/*
 * Behavior-tree condition that compares the battle manager's attacker score with an inspector-set
 * reference value, and succeeds only when the chosen comparison holds. The score is read fresh on
 * every tick, so the result can change between ticks. A missing game or battle manager yields
 * Failure instead of an exception.
 */
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix.GatchaMachine.BehaviorTree
{
	/// <summary>
	///  Checks Player (attacker) battle score.
	/// </summary>
	public class CheckPlayerBattleScore : BehaviorNode
	{		
		public enum Operation
		{
			Equal,		// value == referenceValue
			Less,		// value < referenceValue
			LessEq,		// value <= referenceValue
			Greater,	// value > referenceValue
			GreaterEq,	// value >= referenceValue
		}

		[ShowPropertyInInspector()]
		public int ReferenceValue { get; set; }

		[ShowPropertyInInspector()]
		public Operation CheckOperation { get; set; }
	
		protected override BehaviorStatus OnTick()
		{
			PhoenixGame game = BehaviorTree.Game as PhoenixGame;

			if (game == null)
				return BehaviorStatus.Failure;

			if (game.BattleManager == null)
				return BehaviorStatus.Failure;

			// Get player (attacker) score
			int value = game.BattleManager.AttackerScore;

			// Perform operation
			bool result = false;

			// Example: with Greater and ReferenceValue 100, a score of 100 fails and 101 succeeds.
			// An enum value outside these cases leaves result false, so the node fails.
			switch (CheckOperation)
			{
				case Operation.Equal:		result = (value == ReferenceValue); break;
				case Operation.Less:		result = (value < ReferenceValue); break;
				case Operation.LessEq:		result = (value <= ReferenceValue); break;
				case Operation.Greater:		result = (value > ReferenceValue); break;
				case Operation.GreaterEq:	result = (value >= ReferenceValue); break;
			}

			if (!result)
				return BehaviorStatus.Failure;

			// Return result
			return BehaviorStatus.Success;
		}
	}
}
