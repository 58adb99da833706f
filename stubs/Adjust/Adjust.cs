// Stand-in for the Adjust SDK for Unity (namespace com.adjust.sdk): AdjustConfig, AdjustEvent and the static
// Adjust entry points the game calls. There is no tracking service: start and trackEvent send nothing.
namespace com.adjust.sdk
{
    public class AdjustConfig
    {
        public AdjustConfig(string appToken, AdjustEnvironment environment)
        {
        }

        public void setLogLevel(AdjustLogLevel logLevel)
        {
        }
    }

    public class AdjustEvent
    {
        public AdjustEvent(string eventToken)
        {
        }

        public void setRevenue(double amount, string currency)
        {
        }
    }

    public static class Adjust
    {
        public static void start(AdjustConfig adjustConfig)
        {
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
        }
    }
}
