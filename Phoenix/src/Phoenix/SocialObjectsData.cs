/*
 * A protobuf record that holds two Facebook-category string ids and a shared NullItemId constant
 * of 0.
 */
using DalviVan;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class SocialObjectsData : ObjectDataBase
    {
        public const int NullItemId = 0;

        [ShowPropertyInInspector(Category = "Facebook")]
        [ProtoMember(1, DataFormat = DataFormat.Default)]
        public string InviteObjectId { get; set; }

        [ShowPropertyInInspector(Category = "Facebook")]
        [ProtoMember(2, DataFormat = DataFormat.Default)]
        public string SummonersDustGiftId { get; set; }
    }
}
