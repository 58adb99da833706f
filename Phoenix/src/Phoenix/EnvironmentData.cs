/*
 * Environment record whose only value of its own is a GameObject prefab asset path, stored as
 * protobuf member 1.
 */
using ProtoBuf;
using UnityEngine;
using DalviVan;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class EnvironmentData : ObjectDataBase
    {
        [ShowPropertyInInspector(Category = "Default")]
        [ProtoMember(1)]
        public AssetPath<GameObject> EnvironmentPrefab { get; set; }
    }
}
