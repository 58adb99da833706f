namespace DalviVan.MultiplatformSDK
{
	/// <summary>
	/// Log of the multiplatform SDK; messages go to the framework log.
	/// </summary>
	public static class DalviVanLog
	{
		/// <summary>
		/// Switch for verbose output (product lists and the like); off unless turned on.
		/// </summary>
		public static bool ShowDebug { get; set; }

		public static void Log(string message)
		{
			PhoenixLog.Log(message);
		}

		public static void Log(string format, params object[] args)
		{
			PhoenixLog.Log(string.Format(format, args));
		}
	}
}
