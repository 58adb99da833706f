/*
 * Declares a tracker interface that can be enabled, paused, resumed, switched to offline mode, and
 * started with a config. It also tracks events and takes a device token and a referrer. Enums
 * choose the environment and the log level.
 */
using com.adjust.sdk;

namespace com.adjust.sdk
{
    public interface IAdjust
    {
        bool isEnabled();
        void onPause();
        void onResume();
		void setEnabled(bool enabled);
        void setOfflineMode(bool enabled);
        void start(AdjustConfig adjustConfig);
        void trackEvent(AdjustEvent adjustEvent);
        void setDeviceToken(string deviceToken);
		void setReferrer(string referrer);
    }

    /// <summary>
    /// Sandbox-versus-production option.
    /// </summary>
    public enum AdjustEnvironment
    {
        Sandbox, Production
    }

    /// <summary>
    /// Enumeration of log levels.
    /// </summary>
    public enum AdjustLogLevel
    {
        /// <summary>
        /// Levels are numbered from 1, so 0 matches no named level.
        /// </summary>
        Verbose = 1,
        Debug = 2,
        Info = 3,
        Warn = 4,
        Error = 5,
        Assert = 6
    }
}
