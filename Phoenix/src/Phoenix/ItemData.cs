/*
 * Item record that adds only the constant NullItemID, with value 0, to ObjectDataBase.
 */
using DalviVan;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class ItemData : ObjectDataBase
    {
        public const int NullItemID = 0;
    }
}
