/*
 * Maps a CLR Type to the JsonContract describing how to serialize it.
 */
using System;

namespace Phoenix.Newtonsoft.Json.Serialization
{
	public interface IContractResolver
	{
		JsonContract ResolveContract(Type type);
	}
}
