/*
 * Modes for handling a DateTime's kind during JSON serialization; Local is zero.
 */
namespace Phoenix.Newtonsoft.Json.Converters
{
	public enum JsonDateTimeSerializationMode
	{
		Local,
		Utc,
		Unspecified,
		RoundtripKind
	}
}
