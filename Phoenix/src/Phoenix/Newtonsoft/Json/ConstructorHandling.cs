/*
 * Chooses whether deserialization may use a non-public default constructor.
 */
namespace Phoenix.Newtonsoft.Json
{
	public enum ConstructorHandling
	{
		Default,
		AllowNonPublicDefaultConstructor
	}
}
