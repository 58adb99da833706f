namespace DalviVan
{
	/// <summary>
	/// A command line and the frame it runs on: queued by CommandsManager, and recorded for a replay
	/// with the frame it ran on.
	/// </summary>
	public class CommandQueueItem
	{
		public string Command;
		public uint FrameToExecute;
		internal ConsoleCommandArgs Args;
	}
}
