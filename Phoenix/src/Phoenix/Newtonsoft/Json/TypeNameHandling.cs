/*
 * Flags where All, value 3, is Objects|Arrays and does not include Auto, value 4.
 */
using System;

namespace Phoenix.Newtonsoft.Json
{
	[Flags]
	public enum TypeNameHandling
	{
		None,
		Objects,
		Arrays,
		Auto = 0x4,
		All = 0x3
	}
}
