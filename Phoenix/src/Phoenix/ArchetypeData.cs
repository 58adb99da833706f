/*
 * Archetype records loaded from their bundle database, plus a helper that turns an archetype id
 * into a single-bit 64-bit mask.
 */
using DalviVan;
using ProtoBuf;

namespace Phoenix
{
    using CellMask = System.Int64;

    [ProtoContract(UseProtoMembersOnly = true)]
    public class ArchetypeData : ObjectDataBase
    {
        public static CellMask IdToMask(int id)
        {
            // Id 3 gives 8. C# uses only the low six bits of a long shift count, so id 64 wraps
            // around to 1.
            return (CellMask)1 << id;
        }
    }

    class ArchetypeDataProvider : ObjectDataProvider
    {
        public ArchetypeDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/Archetypes.db")
        {
        }
    }
}
