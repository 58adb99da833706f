/*
 * Collection change kinds, Add through Reset, numbered zero to four.
 */
namespace Phoenix.Newtonsoft.Json.ObservableSupport
{
	public enum NotifyCollectionChangedAction
	{
		Add,
		Remove,
		Replace,
		Move,
		Reset
	}
}
