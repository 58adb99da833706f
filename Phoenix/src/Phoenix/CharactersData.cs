/*
 * Character record holding a GameObject asset path and a string CharacterNameLoc. Both are
 * serialized as protobuf members 1 and 2 and edited in the inspector, and its Initalize adds
 * nothing to the base call.
 */
using DalviVan.SecureTypes;
using DalviVan;
using ProtoBuf;
using Phoenix;
using UnityEngine;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class CharactersData : ObjectDataBase
    {
        public const int NullCharacterID = 0;

        public override void Initalize()
        {
            base.Initalize();
        }

        [ShowPropertyInInspector(Category = "Graphical Part")]
        [ProtoMember(1)]
        public AssetPath<GameObject> CharacterPath { get; set; }

        [ShowPropertyInInspector(Category = "Character")]
        [ProtoMember(2)]
        public string CharacterNameLoc { get; set; }
    }
}
