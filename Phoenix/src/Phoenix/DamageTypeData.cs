/*
 * Damage type record that adds nothing to ObjectDataBase beyond its protobuf contract.
 */
using ProtoBuf;
using DalviVan;


namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class DamageTypeData : ObjectDataBase
    {
    }
}
