/*
 * Armor type records map damage type ids to float factors. Two providers load them as plain object
 * data: one from the base armor database and one from a separate mod database.
 */
using System.Collections.Generic;
using DalviVan;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class ArmorTypeData : ObjectDataBase
    {
        /// <summary>
        /// Keys are damage type ids. The inspector attribute points the editor at
        /// DamageTypesDataProvider for these keys.
        /// </summary>
        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "DamageTypeFactors", DataProviderType = typeof(DamageTypesDataProvider))]
        public Dictionary<int, float> DamageTypeFactors { get; set; }
    }

    class ArmorTypesDataProvider : ObjectDataProvider
    {
        public ArmorTypesDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/ArmorTypesData.db")
        {
        }
    }

    class ArmorTypesModDataProvider : ObjectDataProvider
    {
        public ArmorTypesModDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/ArmorTypesModData.db")
        {
        }
    }
}
