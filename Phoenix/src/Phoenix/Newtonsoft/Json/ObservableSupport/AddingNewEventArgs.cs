/*
 * Handler signature for adding-new events, taking the sender and AddingNewEventArgs.
 */
namespace Phoenix.Newtonsoft.Json.ObservableSupport
{
	public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);
}
