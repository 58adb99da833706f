/*
 * Describes a loot table for rune gacha machines, where Mode selects which settings apply:
 * per-rarity chances, one rune entity ID, a probability table, or per-unit probabilities with a
 * neighbour option. The inspector's ToggleProperty settings show each mode-specific field only
 * when Mode has the matching value. The three rarity chances have no toggle and always show. The
 * class only stores this data and has no logic of its own.
 */
using System.Collections.Generic;
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class RunesGatchaMachineLootTableData : ObjectDataBase
	{
		/// <summary>
		/// The values are numbered explicitly since protobuf-net writes the number; reordering
		/// would remap saved modes.
		/// </summary>
		public enum LootMode
		{
			ChancePerRarity = 0,
			SpecificRune = 1,
            ProbabilityTable = 2,
            ProbabilityPerUnit = 3 
        }

        /// <summary>
        /// Rarity chances are floats stored as given, with no scaling or summing in this class; all
        /// four settings default to 0.
        /// </summary>
        private SecureFloat ___secured_ChanceForCommon = (SecureFloat) (0);
        private SecureFloat ___secured_ChanceForRare = (SecureFloat) (0);
        private SecureFloat ___secured_ChanceForLegendary = (SecureFloat) (0);
        private SecureInt ___secured_Rune = (SecureInt) (0);

        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "Mode")]
        public LootMode Mode { get; set; }
        
        [ProtoMember(2)]
        [ShowPropertyInInspector(Category = "ChancePerRarity")]
        public float ChanceForCommon
        {
            get { return ___secured_ChanceForCommon; }
            set { ___secured_ChanceForCommon = value; }
        }

        [ProtoMember(3)]
        [ShowPropertyInInspector(Category = "ChancePerRarity")]
        public float ChanceForRare
        {
            get { return ___secured_ChanceForRare; }
            set { ___secured_ChanceForRare = value; }
        }

        [ProtoMember(4)]
        [ShowPropertyInInspector(Category = "ChancePerRarity")]
        public float ChanceForLegendary
        {
            get { return ___secured_ChanceForLegendary; }
            set { ___secured_ChanceForLegendary = value; }
        }

        /// <summary>
        /// Holds a RuneEntityData ID picked through RuneEntityDataProvider and is shown only when
        /// Mode is SpecificRune.
        /// </summary>
        [ProtoMember(5)]
        [ShowPropertyInInspector(Category = "SpecificRune", 
            ToggleProperty = "Mode", TogglePropertyValue = LootMode.SpecificRune, DataProviderType = typeof(RuneEntityDataProvider))]
        public int Rune
        {
            get { return ___secured_Rune; }
            set { ___secured_Rune = value; }
        }

        /// <summary>
        /// Maps int IDs to float weights, edited with RuneEntityDataProvider as the data source.
        /// There is no initializer, so expect null when no entries were set.
        /// </summary>
        [ShowPropertyInInspector(Category = "Loot Probability", 
            ToggleProperty = "Mode", TogglePropertyValue = LootMode.ProbabilityTable, DataProviderType = typeof(RuneEntityDataProvider))]
        [ProtoMember(6)]
        public Dictionary<int, float> LootProbability
        {
            get;
            set;
        }

        [ShowPropertyInInspector(Category = "Loot Probability", 
            ToggleProperty = "Mode", TogglePropertyValue = LootMode.ProbabilityPerUnit, DataProviderType = typeof(RuneEntityDataProvider))]
        [ProtoMember(7)]
        public Dictionary<int, float> ProbabilityPerUnit
        {
            get;
            set;
        }

        /// <summary>
        /// Shown only for ProbabilityPerUnit and false unless set.
        /// </summary>
        [ShowPropertyInInspector(Category = "Loot Probability", 
            ToggleProperty = "Mode", TogglePropertyValue = LootMode.ProbabilityPerUnit)]
        [ProtoMember(8)]
        public bool ConsiderNeighbours
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Binds loot table records to their bundled database path.
    /// </summary>
    class RunesGatchaMachineLootTableDataProvider : ObjectDataProvider
    {
        public RunesGatchaMachineLootTableDataProvider(DalviVan.GameFramework.GameBase baseGame) :
            base(baseGame, "Bundles/ObjectsData/RunesGatchaMachineLootTables.db")
        {
        }
    }
}
