/*
 * Two modes for a field: a plain Value or a CustomVariable.
 */
namespace Phoenix
{
	public enum FieldMode
	{
		Value,
		CustomVariable
	}
}
