/*
 * Invokes a method on target with params arguments, returning TResult.
 */
namespace Phoenix.Newtonsoft.Json.Utilities
{
	internal delegate TResult MethodCall<T, TResult>(T target, params object[] args);
}
