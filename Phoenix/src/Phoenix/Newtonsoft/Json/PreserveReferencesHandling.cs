/*
 * Flags where All, value 3, is Objects|Arrays (1|2); None is zero.
 */
using System;

namespace Phoenix.Newtonsoft.Json
{
	[Flags]
	public enum PreserveReferencesHandling
	{
		None,
		Objects,
		Arrays,
		All = 0x3
	}
}
