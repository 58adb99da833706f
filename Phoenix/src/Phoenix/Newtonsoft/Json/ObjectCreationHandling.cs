/*
 * Reuse or replace existing objects when deserializing; Auto is the zero default.
 */
namespace Phoenix.Newtonsoft.Json
{
	public enum ObjectCreationHandling
	{
		Auto,
		Reuse,
		Replace
	}
}
