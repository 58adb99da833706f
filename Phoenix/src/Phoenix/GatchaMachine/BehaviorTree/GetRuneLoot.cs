/*
 * Behavior-tree action that draws rune loot from a loot table selected by ID and writes it into
 * the tree's "Loot" local variable. OnInitialize resolves LootTable through the game's loot-table
 * manager and builds one RunesGatchaMachineLootTable. OnTick then draws from that same instance
 * for the current player. Initialization must succeed before any tick, since OnTick uses
 * m_lootTable without checking it.
 */
using DalviVan;
using DalviVan.BehaviorTree;

namespace Phoenix.GatchaMachine.BehaviorTree
{
	/// <summary>
	/// Gets loot decision based on LootTable table.
	/// </summary>
	public class GetRuneLoot : BehaviorNode
	{
		private RunesGatchaMachineLootTable m_lootTable;

		/// <summary>
		/// ID of loot table.
		/// </summary>
		[ShowPropertyInInspector(DataProviderType=typeof(RunesGatchaMachineLootTableDataProvider))]
		public int LootTable { get; set; }

		public GetRuneLoot()
		{
			LootTable = -1;
		}

		protected override bool OnInitialize()
	    {
			if (!base.OnInitialize())
				return false;

			// Load loot table data by ID
			var lootTableData = PhoenixGame.RunesGatchaMachineLootTablesManager.FindDataByID(LootTable);
			if (lootTableData == null)
			{
				PhoenixLog.LogError("GetRuneLoot behavior node, cannot find loottable id: "+LootTable);
				return false;
			}

			// Create loot table
			m_lootTable = new RunesGatchaMachineLootTable();
			if (!m_lootTable.Initialize(lootTableData, PhoenixGame.RuneEntityManager))
			{
				PhoenixLog.LogError("GetRuneLoot behavior node, cannot initialize loottable id: " + LootTable + ", name: "+lootTableData.Name);
				return false;
			}

			// Terminate
			return true;
		}

		/// <summary>
		/// Draws loot and stores it in the tree's local variables.
		/// </summary>		
		protected override BehaviorStatus OnTick()
		{
			PhoenixGame game = BehaviorTree.Game as PhoenixGame;

			if (game == null)
				return BehaviorStatus.Failure;

			// Draw loot
			var loot = m_lootTable.GetNextLoot(game.Player);
			if (loot == null)
				return BehaviorStatus.Failure;

			// The key must already exist in the tree's local variables. The node only overwrites
			// an existing entry and fails instead of adding one, so the tree has to declare "Loot"
			// beforehand.
			if (!BehaviorTree.LocalVariables.ContainsKey ("Loot"))
				return BehaviorStatus.Failure;

			// Store loot
			BehaviorTree.LocalVariables["Loot"] = loot;

			// Success
			return BehaviorStatus.Success;
		}
	}
}
