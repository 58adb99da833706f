/*
 * Shows a name-entry popup. Initialize resets the warning state, shows the prompt, keeps the first
 * init parameter as the screen to continue to, subscribes to the game's PlayerNameChanged event
 * and starts loading a list of disallowed substrings. Accept checks the length and the list, then
 * locks the field and queues a g_setPlayerName command. When the game reports a name,
 * NameChanged(string) either closes the popup and opens the follow-up screen or switches to the
 * warning colours. Update keeps the caret at a fixed height and focuses the field once, and
 * OnDestroy removes the event handler.
 */
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DalviVan;
using LocalizationKit;
using DalviVan.GameFramework.Unity;

public class UIEnterNamePopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_enterName;

    [SerializeField]
    private Image m_nameFrame;

    [SerializeField]
    private InputField m_inputField;

    [SerializeField]
    private Color m_regularColor;

    [SerializeField]
    private Color m_warningColor;

    [SerializeField]
    private AudioClip m_clickSound;

    [SerializeField]
    private AudioClip m_errorSound;


    /// <summary>
    /// Anchored y the caret is pinned to. InitializeCaret applies it once and Update reapplies it
    /// on every frame after that.
    /// </summary>
    private float m_caretHeight = -45;

    private bool m_caretInitialized;

    /// <summary>
    /// Set whenever a warning text or colour is shown. The parameterless NameChanged clears it and
    /// restores the prompt.
    /// </summary>
    private bool m_wasWarningShown = false;

    private bool m_inputInitialized;

    /// <summary>
    /// Continuation key that NameChanged(string) compares against joinGuild, createGuild and
    /// castleUpgraded. It is left unchanged when the first init parameter is missing or empty.
    /// </summary>
    private string fromPopup;

    private RectTransform m_caretRectTransform;

    /// <summary>
    /// Stays null until LoadDictionary finishes, and while it is null ValidName accepts every name.
    /// </summary>
    private List<string> m_badDicionary = null;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        base.Initialize(popUpManager, popUpInitParams, popupName);

        m_inputField.enabled = true;

        m_wasWarningShown = false;

        m_enterName.text = LocalizationKit.Loc._("UI_EnterName");

        SetColor(m_regularColor);

        SetTitleBarEnabled(false);
        SetBackgroundEnabled(false);

        if (popUpInitParams.Length > 0 && !string.IsNullOrEmpty(popUpInitParams[0]))
        {
            fromPopup = popUpInitParams[0];
        }

        // The handler is removed in OnDestroy. The overload that gets bound is the one whose
        // signature matches the event.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.PlayerNameChanged += NameChanged;
     
        // Loading runs over later frames, so an Accept that comes before it completes skips the
        // word check.
        StartCoroutine( LoadDictionary() );

        return true;
    }

    System.Collections.IEnumerator LoadDictionary()
    {
        var iCDB = GameFrameworkBehavior<PhoenixGame>.Instance as PhoenixGameFramworkBehavior;
        AsyncPrefabLoadResult result = new AsyncPrefabLoadResult();
        // Waits until the text asset named by BadWordsDictionary has been loaded into result.
        yield return StartCoroutine(iCDB.CreateTextAssetFromDataAsync(PhoenixGame.CurrentGameData.BadWordsDictionary, result));
        if (result != null)
        {
            string csvText = result.textAsset.text as string;
            // Each line becomes one entry. Splitting on both "\n" and "\r\n" and dropping empty
            // entries turns "ab\r\ncd\n" into ab and cd.
            m_badDicionary = new List<string>(csvText.Split(new string[] { "\n", "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries));
        }
    }


    public void Accept()
    {
        // Names shorter than 3 characters are refused first, so "Al" shows UI_NameToShort without
        // the list being checked.
        if (m_inputField.text.Length < 3)
        {
            m_wasWarningShown = true;
            m_enterName.text = LocalizationKit.Loc._("UI_NameToShort");
            SetColor(m_warningColor);
            return;
        }

        if (!ValidName(m_inputField.text))
        {
            m_wasWarningShown = true;
            m_enterName.text = LocalizationKit.Loc._("UI_NameNotAllowed");
            SetColor(m_warningColor);
            return;
        }

        // The field stays disabled until NameChanged(string) re-enables it when the game answers.
        m_inputField.enabled = false;

        // The name is appended to the command after a single space.
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_setPlayerName " + m_inputField.text);

        if (m_clickSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
        }
    }

    public void EditEnd()
    {
        m_inputField.DeactivateInputField();
    }

    public void NameChanged()
    {
        // Acts only after a warning has been shown, restoring the prompt and the regular colours
        // once the text is 3 or more characters long.
        if (m_wasWarningShown && m_inputField.text.Length >= 3)
        {
            m_wasWarningShown = false;
            SetColor(m_regularColor);
            m_enterName.text = LocalizationKit.Loc._("UI_EnterName"); ;
        }
    }

    public void NameChanged(string name)
    {
        m_inputField.enabled = true;

        // A reported name that matches the field means the request was accepted. The popup is
        // popped before any follow-up screen is opened.
        if (name == m_inputField.text)
        {
            PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

            game.CommandsManager.QueueCommandLine("g_popPopUp");

            if (fromPopup == "joinGuild")
            {
                game.CommandsManager.QueueCommandLine("g_pushPopUp guildSearch");
            }
            else if (fromPopup == "createGuild")
            {
                game.CommandsManager.QueueCommandLine("g_pushPopUp createGuild");
            }
            else if (fromPopup == "castleUpgraded")
            {
               UIEditModeBehaviour.Instance.OpenGuildsPanel();
            }
        }
        else
        {
                // A different name keeps the current message text and only switches to the warning
                // colours and the error sound.
                SetColor(m_warningColor);
                m_wasWarningShown = true;

                if(m_errorSound != null)
                {
                    UIBehaviour.Instance.PlaySound(m_errorSound, 1f);
                }
        }
    }

    /// <summary>
    /// The prompt text, the typed text and the frame always share one colour.
    /// </summary>
    private void SetColor(Color color)
    {
        m_enterName.color = color;
        m_inputField.textComponent.color = color;
        m_nameFrame.color = color;
    }

    private void OnDestroy()
    {
        // During teardown the framework or the game may already be gone, and then there is nothing
        // to unsubscribe from.
        if (GameFrameworkBehavior<PhoenixGame>.Instance == null || GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance == null)
        {
            return;
        }

        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.PlayerNameChanged -= NameChanged;
    }

    private void Update()
    {
        // InitializeCaret is retried on every frame until it succeeds.
        if (!m_caretInitialized)
        {
            InitializeCaret();
        }
        else
        {
            m_caretRectTransform.anchoredPosition = new Vector2(m_caretRectTransform.anchoredPosition.x, m_caretHeight);
        }

        if (!m_inputInitialized)
        {
            // Runs only on the first frame, to focus the field and start text input.
            m_inputField.Select();

            m_inputField.ActivateInputField();
            m_inputInitialized = true;
        }
    }

    private void InitializeCaret()
    {
        // Assumes the caret object is the input field's first child.
        Transform caretTransform = m_inputField.transform.GetChild(0);
        if (caretTransform == null)
        {
            return;
        }

        m_caretRectTransform = caretTransform.GetComponent<RectTransform>();
        if (m_caretRectTransform == null)
        {
            // Returns without setting the flag, so Update tries again on the next frame.
            return;
        }

        // A top-centre pivot makes m_caretHeight the position of the caret's top edge.
        m_caretRectTransform.pivot = new Vector2(0.5f, 1f);

        LayoutElement caretLayoutElement = caretTransform.GetComponent<LayoutElement>();
        // Without a LayoutElement the caret counts as ready, and Update applies the height from
        // the next frame.
        if (caretLayoutElement == null)
        {
            m_caretInitialized = true;
            return;
        }

        caretLayoutElement.enabled = false;
        m_caretRectTransform.anchoredPosition = new Vector2(m_caretRectTransform.anchoredPosition.x, m_caretHeight);

        m_caretInitialized = true;
    }

    public void OnClose()
    {
        GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.CommandsManager.QueueCommandLine("g_popPopUp");
    }


    private bool ValidName(string name)
    {
        if (m_badDicionary == null)
            return true;

        for (int i = 0; i < m_badDicionary.Count; i++)
        {
            // Each entry is tested as a substring of the lower-cased name: with the entry bad, the
            // name XBadX fails.
            if (name.ToLower().Contains(m_badDicionary[i]))
                return false;
        }

        return true;
    }
}
