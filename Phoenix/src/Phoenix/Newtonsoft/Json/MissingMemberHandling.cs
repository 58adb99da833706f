/*
 * For JSON members with no matching target: Ignore, the zero default, or Error.
 */
namespace Phoenix.Newtonsoft.Json
{
	public enum MissingMemberHandling
	{
		Ignore,
		Error
	}
}
