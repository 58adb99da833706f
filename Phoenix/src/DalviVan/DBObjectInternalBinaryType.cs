/*
 * Binary encodings a stored object may use internally: BSON or Protobuf.
 */
namespace DalviVan
{
	public enum DBObjectInternalBinaryType
	{
		BSON,
		Protobuf
	}
}
