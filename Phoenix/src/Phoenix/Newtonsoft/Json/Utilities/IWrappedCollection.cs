/*
 * Non-generic IList that also exposes an underlying collection object.
 */
using System.Collections;

namespace Phoenix.Newtonsoft.Json.Utilities
{
	internal interface IWrappedCollection : IList, ICollection, IEnumerable
	{
		object UnderlyingCollection { get; }
	}
}
