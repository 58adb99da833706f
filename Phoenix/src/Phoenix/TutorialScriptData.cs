/*
 * Describes a tutorial script record that holds one protobuf-serialized path to a TextAsset, with
 * a provider that loads these records from their own database file.
 */
using UnityEngine;
using ProtoBuf;
using DalviVan;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class TutorialScriptData : DalviVan.ObjectDataBase
    {
        public const int NullScriptID = 0;

        [ProtoMember(1, DataFormat = DataFormat.Default)]
        [ShowPropertyInInspector(Category = "Script")]
        public DalviVan.AssetPath<TextAsset> ScriptPath { get; set; }
    }

    /// <summary>
    /// Only binds the base loader to the tutorial script database path.
    /// </summary>
    class TutorialScriptDataProvider : ObjectDataProvider
    {
        public TutorialScriptDataProvider(DalviVan.GameFramework.GameBase baseGame)
            : base(baseGame, "Bundles/ObjectsData/TutorialScripts.db")
        {
        }
    }
}
