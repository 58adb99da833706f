namespace DalviVan.MultiplatformSDK
{
	/// <summary>
	/// Bridge to the device store. No store is part of this build, so the bridge is the plain
	/// platform implementation: billing comes up with no store behind it and nothing can be bought.
	/// </summary>
	internal static class AndroidPayments
	{
		internal static Payments.IPlatformPayments Instance
		{
			get { return EmptyPlatformImplementation.Instance; }
		}
	}
}
