/*
 * Listener whose Log, LogWarning and LogError all discard their messages.
 */
namespace DalviVan {
	class UnityConsoleListener : IListener {
		public override void Log(string logMessage) {
		}

		public override void LogError(string logMessage) {
		}

		public override void LogWarning(string logMessage) {
		}
	}
}
