/*
 * Defines the serialized achievement record, which adds a Google platform id to the shared object
 * data, and the provider that loads these records from the achievements bundle database.
 */
using DalviVan;
using DalviVan.MultiplatformSDK;
using ProtoBuf;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class AchievementData : ObjectDataBase, IAchievementData
    {
        public const int NullAchievementId = 0;

        /// <summary>
        /// Protobuf field 1; with UseProtoMembersOnly set, only members tagged like this one are
        /// serialized.
        /// </summary>
        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "Platforms")]
        public string GoogleId { get; set; }
    }

    class AchievementDataProvider : ObjectDataProvider
    {
        public AchievementDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/Achievements.db")
        {
        }
    }
}
