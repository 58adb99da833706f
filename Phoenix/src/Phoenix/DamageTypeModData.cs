/*
 * Damage type modifier record that maps armor type IDs, picked from ArmorTypesDataProvider, to
 * float factors. The dictionary is protobuf member 1.
 */
using System.Collections.Generic;
using DalviVan.SecureTypes;
using DalviVan;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class DamageTypeModData : ObjectDataBase
    {
        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "DamageTypeFactors", DataProviderType = typeof(ArmorTypesDataProvider))]
        public Dictionary<int, float> ArmorTypeFactors { get; set; }
    }
}
