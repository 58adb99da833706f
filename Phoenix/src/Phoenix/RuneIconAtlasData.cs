/*
 * Describes a rune icon atlas as a texture asset path divided into a grid of ImagesHorizontal by
 * ImagesVertical images, and binds these records to their bundled database through a provider
 * class.
 */
using DalviVan;
using DalviVan.SecureTypes;
using ProtoBuf;
using UnityEngine;

namespace Phoenix
{
    [ProtoContract(UseProtoMembersOnly = true)]
    public class RuneIconAtlasData : ObjectDataBase
    {
        public const int NullAtlasID = 0;

        /// <summary>
        /// A new atlas defaults to a grid 8 across and 4 down, which is 32 cells, held in
        /// secure-type wrappers behind the int properties.
        /// </summary>
        private SecureInt ___secured_ImagesHorizontal = (SecureInt)(8);
        private SecureInt ___secured_ImagesVertical = (SecureInt)(4);

        [ProtoMember(1)]
        [ShowPropertyInInspector(Category = "Icon")]
        public int ImagesHorizontal
        {
            get { return ___secured_ImagesHorizontal; }
            set { ___secured_ImagesHorizontal = value; }
        }

        [ProtoMember(2)]
        [ShowPropertyInInspector(Category = "Icon")]
        public int ImagesVertical
        {
            get { return ___secured_ImagesVertical; }
            set { ___secured_ImagesVertical = value; }
        }

        [ProtoMember(3)]
        [ShowPropertyInInspector(Category = "Icon")]
        public AssetPath<Texture2D> AtlasTexturePath { get; set; }
    }

    class RuneIconAtlasDataProvider : ObjectDataProvider
    {
        public RuneIconAtlasDataProvider(DalviVan.GameFramework.GameBase baseGame) :
            base(baseGame, "Bundles/ObjectsData/RuneIconAtlasData.db")
        {
        }
    }
}
