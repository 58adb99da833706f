using System;

namespace DalviVan
{
	/// <summary>
	/// Unix time in seconds. Server time is the local clock plus ServerOffset: with the server at
	/// 1000 and the local clock at 990 the offset is 10. UnixTimestamp and UnixTimestampPrecise
	/// include the offset; UnixTimestampUnaffectedByServer is the local clock alone.
	/// </summary>
	public static class RealTime
	{
		public static long ServerOffset { get; set; }

		public static long UnixTimestampUnaffectedByServer
		{
			get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
		}

		public static long UnixTimestamp
		{
			get { return UnixTimestampUnaffectedByServer + ServerOffset; }
		}

		public static double UnixTimestampPrecise
		{
			get { return (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds + ServerOffset; }
		}
	}
}
