namespace DalviVan.MultiplatformSDK
{
	/// <summary>
	/// Bridge to the device side of the SDK (game services, achievements, leaderboards,
	/// notifications, alerts). No device plugin is part of this build, so the bridge is the plain
	/// platform implementation: never connected, nothing shown or sent.
	/// </summary>
	internal static class AndroidSDKCommunicator
	{
		internal static EmptyPlatformImplementation Instance
		{
			get { return EmptyPlatformImplementation.Instance; }
		}
	}
}
