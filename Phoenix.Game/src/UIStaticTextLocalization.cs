/*
 * Shows a localized string in the Text component on the same object and re-translates it whenever
 * the game reports a language change. The handler is subscribed in Start and removed in OnDestroy,
 * and only when a game instance exists.
 */
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework.Unity;

using Phoenix;
using DalviVan;

public class UIStaticTextLocalization : MonoBehaviour
{
    [SerializeField]
    private string m_stringID = "";

    private Text m_staticText;

    public void Start()
    {
        m_staticText = GetComponent<Text>();

        // Without a Text component the script disables itself and never subscribes.
        if (m_staticText == null)
        {
            enabled = false;
            return;
        }

        TranslateStaticText();

        // The text is still translated once even when no game instance exists; only the
        // language-change subscription is skipped.
        if (PhoenixGameFramworkBehavior.Instance == null || PhoenixGameFramworkBehavior.Instance.GameInstance == null)
            return;

        PhoenixGameFramworkBehavior.Instance.GameInstance.LanguageChanged += OnLanguageChanged;
    }

    private void TranslateStaticText()
    {
        string text = LocalizationKit.Loc._(m_stringID);
        // A null or empty lookup result shows a fixed placeholder, so the label never stays blank.
        if (string.IsNullOrEmpty(text))
        {
            m_staticText.text = "missing-id";
            return;
        }

        m_staticText.text = text;
    }

    private void OnDestroy()
    {
        if (PhoenixGameFramworkBehavior.Instance == null ||
            PhoenixGameFramworkBehavior.Instance.GameInstance == null)
        {
            return;
        }

        PhoenixGameFramworkBehavior.Instance.GameInstance.LanguageChanged -= OnLanguageChanged;
    }

    private void OnLanguageChanged(string langID)
    {
        TranslateStaticText();
    }
}
