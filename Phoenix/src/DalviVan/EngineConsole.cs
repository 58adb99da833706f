/*
 * Console command handler signature, plus bit flags that combine with OR, e.g. Client|Server = 3.
 */
using System;

namespace DalviVan
{
	public delegate void EngineConsoleCommandDelegate(ConsoleCommandArgs commandArgs);

	[Flags]
	public enum EngineConsoleCommandFlags
	{
		None = 0,
		Client = 1,
		Server = 2,
		Replay = 4
	}
}
