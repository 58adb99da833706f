/*
 * Shows battle state in the Text component on the same GameObject. Start subscribes to the game's
 * score, start and end events. Score changes write "attacker : defender" when m_showScores is set,
 * battle start clears the text, and battle end writes the winner. Ending a battle also
 * unsubscribes all three handlers, so this instance shows nothing for later battles.
 */
using UnityEngine;
using Phoenix;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;

public class BattleScoresBehaviour : MonoBehaviour {

  /// <summary>
  /// Taken from the same GameObject in Start; when it is null, the score and winner updates do
  /// nothing.
  /// </summary>
  private Text m_text;

  public bool m_showScores;

  // Use this for initialization
  void Start()
  {
    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleScoreChanged += OnBattleScoreChanged;
    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleEnd += OnBattleEnd;
    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleStart += OnBattleStart;

    m_text = GetComponent<Text>();
  }

  // Update is called once per frame
  void Update () {
  
  }

  void OnDestroy()
  {
    Cleanup();
  }

  void Cleanup()
  {
    // Unsubscribing is skipped when the game instance is already null.
    if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
      return;

    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleScoreChanged -= OnBattleScoreChanged;
    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleEnd -= OnBattleEnd;
    GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleStart -= OnBattleStart;
  }

  void UpdateBattleEnd(BattleManager.BattleWonPlayer player)
  {
    Cleanup();

    if (m_text == null)
      return;

    // A value other than Attacker or Defender leaves the text as it was.
    if (player == BattleManager.BattleWonPlayer.Attacker)
      m_text.text = "Attacker won!";
    else if (player == BattleManager.BattleWonPlayer.Defender)
      m_text.text = "Defender won!";
  }

  void UpdateScoreBar(int attackerScore, int defenderScore)
  {
    if (m_text == null)
      return;

    if (m_showScores)
      m_text.text = attackerScore.ToString() + " : " + defenderScore.ToString();
  }

  void OnBattleScoreChanged(int attackerScore, int defenderScore)
  {
    UpdateScoreBar(attackerScore, defenderScore);
  }

  void OnBattleEnd(BattleManager.BattleWonPlayer player)
  {
    UpdateBattleEnd(player);
  }

  void OnBattleStart()
  { 
    m_text.text = "";
  }
}
