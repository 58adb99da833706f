using Phoenix;

/// <summary>
/// Command arguments that carry a replay: loaded for playback, or sent to the server with the
/// battle log it belongs to.
/// </summary>
public class ReplayCommandArgs : DalviVan.ConsoleCommandArgs
{
	public Replay Replay { get; set; }
	public bool ReplaceDefender { get; set; }
	public ulong BattleLogId { get; set; }
}
