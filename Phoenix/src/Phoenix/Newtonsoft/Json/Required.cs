/*
 * Requirement levels for a member: Default, AllowNull, or Always, numbered zero to two.
 */
namespace Phoenix.Newtonsoft.Json
{
	public enum Required
	{
		Default,
		AllowNull,
		Always
	}
}
