/*
 * Delegate type used by the PropertyChanging event of INotifyPropertyChanging.
 */
namespace Phoenix.Newtonsoft.Json.ObservableSupport
{
	public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
}
