/// <summary>
/// Declares a static class whose one method takes no arguments and does nothing.
/// </summary>
public static class AOTHelperForIOSBuild
{
	public static void AOTHelperForIOSBuildDummy()
	{
	}
}
