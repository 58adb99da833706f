/*
 * Public delegate that takes no arguments and returns an object.
 */
namespace Phoenix.Newtonsoft.Json.Utilities
{
	public delegate object D1();
}
