using System.Threading;

namespace DalviVan.SecureTypes
{
	/// <summary>
	/// Hands out the per-value keys the secure types mix their value with, so that a number is never
	/// held in memory as it is read. Any int will do as a key; each call gives a different one.
	/// </summary>
	internal static class SecureKey
	{
		private static int m_seed = System.Environment.TickCount;

		public static int Next()
		{
			return Interlocked.Add(ref m_seed, unchecked((int)0x9E3779B9));
		}
	}
}
