/*
 * Describes one rune icon as an Index within an atlas chosen by ID from RuneIconAtlasDataProvider,
 * plus an effect prefab path. It also declares the icon, frame and center providers that
 * RuneEntityData's IconID, FrameID, CenterID and GlowID pick from. Each provider only passes the
 * game and its database path to ObjectDataProvider.
 */
using System;
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class RuneIconData : ObjectDataBase
    {
        public const int NullIconID = 0;
        
        /// <summary>
        /// Index and Atlas both start at 0, which for Atlas equals RuneIconAtlasData.NullAtlasID.
        /// </summary>
        private SecureInt ___secured_Index = (SecureInt) 0;
        private SecureInt ___secured_Atlas = (SecureInt) 0;
        
        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "Icon")]
        public int Index
        {
            get { return ___secured_Index; }
            set { ___secured_Index = value; }
        }

        /// <summary>
        /// Holds the ID of a RuneIconAtlasData record, whose grid size bounds how many distinct
        /// Index cells the atlas holds.
        /// </summary>
        [ProtoMember(2)]
        [ShowPropertyInInspector(Category = "Icon", DataProviderType = typeof(RuneIconAtlasDataProvider))]
        public int Atlas
        {
            get { return ___secured_Atlas; }
            set { ___secured_Atlas = value; }
        }

        [ProtoMember(3)]
        [ShowPropertyInInspector(Category = "Effect Prefab")]
        public AssetPath<GameObject> EffectPrefabPath { get; set; }
    }

    class RuneIconDataProvider : ObjectDataProvider
    {
        public RuneIconDataProvider(DalviVan.GameFramework.GameBase baseGame) :
            base(baseGame, "Bundles/ObjectsData/RuneIconData.db")
        {
        }
    }

    class RuneIconFrameDataProvider : ObjectDataProvider
    {
        public RuneIconFrameDataProvider(DalviVan.GameFramework.GameBase baseGame) :
            base(baseGame, "Bundles/ObjectsData/RuneIconFrameData.db")
        {
        }
    }

    class RuneIconCenterDataProvider : ObjectDataProvider
    {
        public RuneIconCenterDataProvider(DalviVan.GameFramework.GameBase baseGame) :
            base(baseGame, "Bundles/ObjectsData/RuneIconCenterData.db")
        {
        }
    }
}
