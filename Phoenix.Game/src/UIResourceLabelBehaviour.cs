using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using DalviVan.GameFramework.Unity;
using Phoenix;
using LocalizationKit;

/// <summary>
/// Handles localization of gui labels
/// </summary>
public class UIResourceLabelBehaviour : MonoBehaviour
{
    /// <summary>
	/// The label id for warm up phase.
	/// </summary>
    public string m_warmUpLabelId;

    /// <summary>
    /// The label id for battle phase.
    /// </summary>
    public string m_battleLabelId;

    private Text m_text;

    /// <summary>
    /// Subscribes only when a game instance exists; OnDestroy unsubscribes on the same condition so
    /// no handler stays on the game.
    /// </summary>
    private void Start()
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        m_text = GetComponent<Text>();

        game.GlobalGameStateChanged += OnGlobalGameStateChanged;
        game.LanguageChanged += OnLanguageChanged;
        game.BattleStart += OnBattleStarted;

        Localize(false);
    }

    private void OnBattleStarted()
    {
        Localize(true);
    }

    private void OnDestroy()
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        if (game == null)
        {
            return;
        }

        game.GlobalGameStateChanged -= OnGlobalGameStateChanged;
        game.LanguageChanged -= OnLanguageChanged;
        game.BattleStart -= OnBattleStarted;
    }

    private void OnLanguageChanged(string langID)
    {
        Localize(false);
    }

    /// <summary>
    /// Any state change or language change resets the label to the warm-up text; only BattleStart
    /// shows the battle text.
    /// </summary>
    private void OnGlobalGameStateChanged(PhoenixGame.GameState state)
    {
        Localize(false);
    }

    /// <summary>
    /// Localize and set gui label text
    /// </summary>
    /// <param name="battleStarted">Has battle started already.</param>
    private void Localize(bool battleStarted)
    {
        // Without a battle manager the label keeps its current text.
        if (PhoenixGameBehaviour.Instance?.GameInstance?.BattleManager == null || m_text == null)
        {
            return;
        }
        if (battleStarted)
        {
            m_text.text = Loc._(m_battleLabelId);
        }
        else
        {
            m_text.text = Loc._(m_warmUpLabelId);
        }
    }
}
