/*
 * Holds tutorial behavior-tree state: a command index that AwaitAction and CompleteAction both
 * advance, and an unscaled-time wait that makes the engine show its skip option.
 */
using UnityEngine;


public class TutorialBehaviorContext : DalviVan.BehaviorTree.BehaviorContext
{
	public int WaitingCommandIndex { get; set; }
	public bool AwaitingInput { get; set; }
	public float WaitTime { get; set; }

	public void AwaitAction()
	{
		WaitingCommandIndex++;
		AwaitingInput = true;
		WaitTime = 0;
	}

	public void CompleteAction()
	{
		WaitingCommandIndex++;
		AwaitingInput = false;

		TutorialEngine.Instance.HideSkip();
	}

	public void Update()
	{
		if(IsWaitExceeded())
		{
			return;
		}

		WaitTime += Time.unscaledDeltaTime;

		// This is checked again after adding time, so ShowSkip runs only on the frame the limit is
		// first reached.
		if(IsWaitExceeded())
		{
			TutorialEngine.Instance.ShowSkip();
		}
	}

	public bool IsWaitExceeded()
	{
		if(!AwaitingInput || WaitTime < Phoenix.PhoenixGame.CurrentGameData.MaxWaitTimeForTutorialSkip)
		{
			return false;
		}

		return true;
	}
}
