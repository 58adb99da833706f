/*
 * Takes initial data in Initialize, then exposes it as strings or objects.
 */
namespace DalviVan
{
	public interface IPropertyDataProvider
	{
		void Initialize(object data);

		string[] GetDataString();

		object[] GetData();
	}
}
