/*
 * Internal contract exposing a Type that holds metadata for another class.
 */
using System;

namespace Phoenix.Newtonsoft.Json.Serialization
{
	internal interface IMetadataTypeAttribute
	{
		Type MetadataClassType { get; }
	}
}
