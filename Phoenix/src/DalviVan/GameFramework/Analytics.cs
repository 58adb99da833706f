/*
 * Null implementations that let analytics calls run while doing nothing. EmptyAnalytics ignores
 * initialization and events and hands out EmptyData, whose AddParam returns the same object so
 * parameter calls can be chained.
 */
namespace DalviVan.GameFramework
{
    public class EmptyAnalytics : IAnalytics
    {
        public void Initialize()
        {
        }

        public void SendEvent(string eventName, IAnalyticsData data = null)
        {
        }

        public IAnalyticsData CreateData()
        {
            return new EmptyData();
        }
    }

    public class EmptyData : IAnalyticsData
    {
        public IAnalyticsData AddParam(string name, object value)
        {
            return this;
        }
    }

    public class AnalyticsDataCommandArgs : ConsoleCommandArgs
    {
        public IAnalyticsData Data { get; set; }

        public AnalyticsDataCommandArgs(IAnalyticsData data = null)
        {
            this.Data = data;
        }
    }
}
