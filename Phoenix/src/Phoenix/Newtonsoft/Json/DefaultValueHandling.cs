/*
 * Flag set where IgnoreAndPopulate, value 3, equals Ignore|Populate (1|2); Include is zero.
 */
using System;

namespace Phoenix.Newtonsoft.Json
{
	[Flags]
	public enum DefaultValueHandling
	{
		Include,
		Ignore,
		Populate = 0x2,
		IgnoreAndPopulate = 0x3
	}
}
