namespace DalviVan
{
	/// <summary>
	/// Receives the messages PhoenixLog buffered, on the main thread, from PhoenixLog.Tick.
	/// </summary>
	public abstract class IListener
	{
		public abstract void Log(string logMessage);

		public abstract void LogWarning(string logMessage);

		public abstract void LogError(string logMessage);
	}
}
