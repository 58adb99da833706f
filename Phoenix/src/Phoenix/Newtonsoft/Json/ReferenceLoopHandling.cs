/*
 * Responses to a reference loop: Error, the zero default, Ignore, or Serialize.
 */
namespace Phoenix.Newtonsoft.Json
{
	public enum ReferenceLoopHandling
	{
		Error,
		Ignore,
		Serialize
	}
}
