/*
 * Gives UI events two ways to queue a console command on the running game. ExecuteCommand targets
 * the frame after the timer's current frame, while ExecuteCommandAutoDelayed uses the queue's
 * default timing. Both do nothing when there is no game.
 */
using DalviVan;
using Phoenix;
using UnityEngine;
using DalviVan.GameFramework.Unity;

public class UIExecuteConsoleCommandBehaviour : MonoBehaviour
{
    public void ExecuteCommand(string command)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
	    if (game != null)
	    {
	        game.CommandsManager.QueueCommandLineForFrame(game.Timer.Frame + 1, command);
	    }
	}

    public void ExecuteCommandAutoDelayed(string command)
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game != null)
        {
            game.CommandsManager.QueueCommandLine(command);
        }
    }

}
