/*
 * Shopping modes: Single, value 0, or Multiple, value 1.
 */
using System;

namespace Phoenix
{
	public enum ShoppingMode
	{
		Single,
		Multiple
	}
}
