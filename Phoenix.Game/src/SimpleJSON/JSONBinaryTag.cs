/*
 * Numbers, from 1 to 7, that tag the kinds of JSON node in a binary form.
 */
using System;
using SimpleJSON;
using DalviVan;

namespace SimpleJSON
{
	public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }
}
