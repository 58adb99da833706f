/*
 * Contract exposing a PropertyChanging event raised through PropertyChangingEventHandler.
 */
namespace Phoenix.Newtonsoft.Json.ObservableSupport
{
	public interface INotifyPropertyChanging
	{
		event PropertyChangingEventHandler PropertyChanging;
	}
}
