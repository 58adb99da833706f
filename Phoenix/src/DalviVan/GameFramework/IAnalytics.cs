/*
 * Analytics contract; AddParam returns IAnalyticsData, so parameter calls can be chained.
 */
namespace DalviVan.GameFramework
{
	public interface IAnalyticsData
	{
		IAnalyticsData AddParam(string name, object value);
	}

	public interface IAnalytics
	{
		void Initialize();

		void SendEvent(string eventName, IAnalyticsData data = null);

		IAnalyticsData CreateData();
	}
}
