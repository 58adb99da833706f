/*
 * Writes the remaining battle time to the attached Text every frame. The time comes from the game
 * timer and the current game data's battle length. The text switches to an "over" message when the
 * battle has finished and to an empty string during warm-up.
 */
using UnityEngine;
using Phoenix;
using DalviVan.GameFramework.Unity;
using UnityEngine.UI;

public class BattleTimerBehaviour : MonoBehaviour
{
    private Text m_text;
    private PhoenixGame m_game;
    private uint m_lastSeconds;
    private string m_timeLeftMsg;
	
	void Start()
    {
        m_text = GetComponent<Text>();
        m_game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

        m_timeLeftMsg = LocalizationKit.Loc._("UI_AttTimeLeft");
    }

	void Update()
    {
        UpdateBattleTimeBar(GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Timer.FixedTimeInMiliseconds);
    }

    private void UpdateBattleTimeBar(uint ms)
    {
        if (m_text == null || PhoenixGame.CurrentGameData == null || m_game.BattleManager == null)
            return;

        switch (m_game.BattleManager.BattleState)
        {
          case BattleManager.State.Running:
            // BattleLength is treated as seconds, so 180 becomes 180000 ms.
            uint battleLengthMs = (uint) (PhoenixGame.CurrentGameData.BattleLength * 1000);
            // Once the elapsed time passes the battle length, the last shown value stays on
            // screen.
            if (battleLengthMs < ms)
              break;
            // Example: 180000 ms length at 95500 ms elapsed gives 84500 / 1000 = 84 seconds, so 1
            // minute and "24".
            uint secondsLeft = (battleLengthMs - ms) / 1000U;
            uint minutesLeft = secondsLeft / 60U;
            // The label is reformatted only when the whole-second value changes, not on every
            // frame.
            if (m_lastSeconds != secondsLeft)
              m_text.text = string.Format(m_timeLeftMsg, minutesLeft, (secondsLeft % 60U).ToString("00"));
            m_lastSeconds = secondsLeft;
            break;
          case BattleManager.State.Finished:
            m_text.text = LocalizationKit.Loc._("UI_AttOver");
            break;
          case BattleManager.State.WarmUp:
            m_text.text = "";
            break;
        }
    }
}
