/*
 * Condition node that searches the runes of the acting unit's player for one with the configured
 * Rarity and compares that rune's UnitLevel to Level using Operation.
 */
using System.Text;
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix
{
	public class DoesPlayerHaveARuneOfType : BehaviorNode
	{
		[ShowPropertyInInspector]
		public RuneRarity Rarity
		{
			get;
			set;
		}

		[ShowPropertyInInspector]
		public int Level
		{
			get;
			set;
		}

		[ShowPropertyInInspector]
		public CheckInt.Op Operation
		{
			get;
			set;
		}

		public DoesPlayerHaveARuneOfType() : base()
		{
		}

		protected override BehaviorStatus OnTick()
		{
			PhoenixActor Myself = BehaviorTree.BTContext.Actor as PhoenixActor;

			// Without a player the node fails.
			if (Myself.Player != null)
			{
				for (int i = 0; i < Myself.Player.Inventory.Runes.Count; ++i)
				{
					Rune rune = Myself.Player.Inventory.Runes[i];
					RuneEntityData rData = PhoenixGame.RuneEntityManager.FindDataByID(rune.DatabaseID);

					// Runes with no database entry or a different rarity are skipped.
					if (rData != null)
					{
						if (rData.Rarity == Rarity)
						{
							int unitLevel = rData.UnitLevel;
							// The first rune of the matching rarity decides the result and later
							// runes are not examined; for example, Greater with Level 3 succeeds
							// for UnitLevel 4 and fails for 3.
							switch (Operation)
							{
								case CheckInt.Op.Equal:
									if (unitLevel != Level)
										return BehaviorStatus.Failure;
									else
										return BehaviorStatus.Success;

								case CheckInt.Op.Greater:
									if (unitLevel <= Level)
										return BehaviorStatus.Failure;
									else
										return BehaviorStatus.Success;

								case CheckInt.Op.Less:
									if (unitLevel >= Level)
										return BehaviorStatus.Failure;
									else
										return BehaviorStatus.Success;

								case CheckInt.Op.GEqual:
									if (unitLevel < Level)
										return BehaviorStatus.Failure;
									else
										return BehaviorStatus.Success;

								case CheckInt.Op.LEqual:
									if (unitLevel > Level)
										return BehaviorStatus.Failure;
									else
										return BehaviorStatus.Success;
							}
						}
					}
				}
			}

			return BehaviorStatus.Failure;
		}
	}
}
