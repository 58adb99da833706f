/*
 * Shows why a battle was won on the attached UI Text. Start subscribes to the game instance's
 * battle start and end events. A start clears the text. An end unsubscribes both handlers and
 * picks one of three configurable messages from the battle manager's finish state. Cleanup runs at
 * battle end and again on destroy.
 */
using UnityEngine;
using Phoenix;
using DalviVan.GameFramework.Unity;
using UnityEngine.UI;

public class BattleScoresWinConditionBehaviour : MonoBehaviour
{
    public string m_winAllBuildingsText = "Total Destruction!";
    public string m_winScoreText = "Domination!";
    public string m_winTimeText = "Time Over!";

    private Text m_text;

    void Start()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleEnd += new PhoenixGame.BattleEndDelegate(OnBattleEnd);
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleStart += new PhoenixGame.BattleStartDelegate(OnBattleStart);
        m_text = GetComponent<Text>();
    }

    void Update()
    {
    }
    private void OnDestroy()
    {
        Cleanup();
    }
    private void Cleanup()
    {
        // With no game instance there is nothing to unsubscribe from. Removing handlers that are
        // already gone, as when OnDestroy follows a battle end, does nothing for C# events.
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null )
            return;
        
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleEnd -= new PhoenixGame.BattleEndDelegate(OnBattleEnd);
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleStart -= new PhoenixGame.BattleStartDelegate(OnBattleStart);
    }
    private void UpdateBattleEnd(BattleManager.BattleWonPlayer player)
    {
        // Unsubscribing first means later battle starts no longer clear this text and later battle
        // ends no longer rewrite it. A finish state other than the three below leaves the text as
        // it was.
        Cleanup();
        if (m_text == null)
            return;
        
        if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager.BattleFinishState == BattleManager.FinishState.AllBuildings)
        {
            m_text.text = m_winAllBuildingsText;
        }
        else if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager.BattleFinishState == BattleManager.FinishState.Score)
        {
            m_text.text = m_winScoreText;
        }
        else if (GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.BattleManager.BattleFinishState == BattleManager.FinishState.Time)
        {
            m_text.text = m_winTimeText;
        }

    }
    private void OnBattleEnd(BattleManager.BattleWonPlayer player)
    {
        UpdateBattleEnd(player);
    }
    private void OnBattleStart()
    {
        // Clears the previous result so it is not shown during the new battle.
        m_text.text = "";
    }
}
