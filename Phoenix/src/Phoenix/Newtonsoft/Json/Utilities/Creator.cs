/*
 * Internal parameterless factory delegate returning a T.
 */
using System.Reflection.Emit;
using Phoenix.Newtonsoft.Json.Serialization;

namespace Phoenix.Newtonsoft.Json.Utilities
{
	internal delegate T Creator<T>();
}
