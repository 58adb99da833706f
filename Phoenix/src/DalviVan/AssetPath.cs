/*
 * Describes where an asset lives, as a bundle name plus a path, and builds its resource path from
 * them. The generic subclass adds protobuf-only wrapper properties as fields 1 and 2 that read and
 * write the base properties, while JSON sees only the plain BundleName and Path.
 */
using Newtonsoft.Json;
using ProtoBuf;

namespace DalviVan
{
	[ProtoContract(UseProtoMembersOnly = true)]
	public class AssetPath<InternalGameObjectType> : AssetPath
	{
        [JsonIgnore]
        [ProtoMember(1, DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public string ____BundleNameProtoWrapper
        {
            get
            {
                return BundleName;
            }
            set
            {
                BundleName = value;
            }
        }

        [JsonIgnore]
        [ProtoMember(2, DataFormat = ProtoBuf.DataFormat.TwosComplement)]
 		public string ____PathProtoWrapper
        {
            get
            {
                return Path;
            }
            set
            {
                Path = value;
            }
        }
	}

	public class AssetPath
	{
		public string BundleName
		{
			get;
			set;
		}

		public string Path
		{
			get;
			set;
		}

        [JsonIgnore]
		public string PathInResources
		{
			get
			{
				// A null or empty bundle means the asset sits directly under resources, so Path is
				// returned unchanged; bundle "ui" with path "icon" gives "Bundles/ui/icon".
				if (string.IsNullOrEmpty(BundleName))
				{
					return Path;
				}
				return "Bundles/" + BundleName + "/" + Path;
			}
		}

		public static AssetPath GetAssetPath(string bundleName, string path)
		{
			AssetPath newItem = new AssetPath();
			newItem.BundleName = bundleName;
			newItem.Path = path;
			return newItem;
		}
		
		public override string ToString()
		{
			return "{Bundle: " + BundleName + ", Path: "+ Path + "}";
		}
	}
}
