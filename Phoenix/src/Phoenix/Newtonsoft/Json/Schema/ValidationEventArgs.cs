/*
 * Handler signature for schema validation events, taking the sender and event data.
 */
namespace Phoenix.Newtonsoft.Json.Schema
{
	public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
