/*
 * Non-generic IDictionary that also exposes an underlying dictionary object.
 */
using System.Collections;

namespace Phoenix.Newtonsoft.Json.Utilities
{
	internal interface IWrappedDictionary : IDictionary, ICollection, IEnumerable
	{
		object UnderlyingDictionary { get; }
	}
}
