/*
 * Position of a JSON token; HasLineInfo reports whether LineNumber and LinePosition hold data.
 */
namespace Phoenix.Newtonsoft.Json
{
	public interface IJsonLineInfo
	{
		bool HasLineInfo();

		int LineNumber { get; }

		int LinePosition { get; }
	}
}
