/*
 * Delegate that builds an object from a params argument array, typed by T.
 */
namespace Phoenix.Newtonsoft.Json.Serialization
{
	public delegate object ObjectConstructor<T>(params object[] args);
}
