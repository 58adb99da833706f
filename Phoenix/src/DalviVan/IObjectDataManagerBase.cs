/*
 * Contract for loading object data from a file in an asset bundle, reporting the outcome as a
 * bool.
 */
namespace DalviVan
{
	public interface IObjectDataManagerBase
	{
		bool LoadFromAssets(string bundleName, string path);
	}
}
