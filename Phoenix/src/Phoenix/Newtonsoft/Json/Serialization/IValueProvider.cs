/*
 * Reads and writes one member value on a given target object.
 */
namespace Phoenix.Newtonsoft.Json.Serialization
{
	public interface IValueProvider
	{
		void SetValue(object target, object value);

		object GetValue(object target);
	}
}
