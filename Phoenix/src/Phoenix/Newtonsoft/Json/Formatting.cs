/*
 * JSON output formatting: None, value 0, or Indented, value 1.
 */
namespace Phoenix.Newtonsoft.Json
{
	public enum Formatting
	{
		None,
		Indented
	}
}
