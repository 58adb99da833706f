/*
 * XML element node that can take attribute nodes and resolve namespace prefixes.
 */
namespace Phoenix.Newtonsoft.Json.Converters
{
	internal interface IXmlElement : IXmlNode
	{
		void SetAttributeNode(IXmlNode attribute);

		string GetPrefixOfNamespace(string namespaceURI);
	}
}
