/*
 * What to use as a schema id when none is defined.
 */
namespace Phoenix.Newtonsoft.Json.Schema
{
	public enum UndefinedSchemaIdHandling
	{
		None,
		UseTypeName,
		UseAssemblyQualifiedName
	}
}
