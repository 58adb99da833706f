/*
 * IList variant whose UnderlyingList property returns the list it stands for.
 */
using System.Collections;

namespace Phoenix.Newtonsoft.Json.Utilities
{
	internal interface IWrappedList : IList, ICollection, IEnumerable
	{
		object UnderlyingList { get; }
	}
}
