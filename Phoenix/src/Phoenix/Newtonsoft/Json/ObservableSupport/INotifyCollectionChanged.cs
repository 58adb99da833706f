/*
 * Contract exposing a CollectionChanged event for observers of collection edits.
 */
namespace Phoenix.Newtonsoft.Json.ObservableSupport
{
	public interface INotifyCollectionChanged
	{
		event NotifyCollectionChangedEventHandler CollectionChanged;
	}
}
