/*
 * Walks the player through merging two accounts using queued commands and game events. RequestCode
 * asks for this account's merge code, which OnMergeCodeObtained shows. SendCode stores and sends
 * the typed code. OnMergeDetailsObtained then appends a choice pop-up naming the other account and
 * its castle level, and OnMergeAccounts either queues the merge or backs out. OnAccountsMerged
 * shows a failure panel or closes the pop-up. The loading object shows while a request is pending.
 * The handlers are attached in Awake and detached in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;
using LocalizationKit;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;

public class UIMergeAccountsPopUpBehaviour : UIPopUpWindowBehaviour { 
	[SerializeField] private InputField m_inputField;
	[SerializeField] private Text m_codeText;
	[SerializeField] private GameObject m_loadingObject;
	[SerializeField] private GameObject m_enterCodeObject;
	[SerializeField] private GameObject m_obtainedCodeObject;
    [SerializeField] private GameObject m_obtainCodeObject;
    [SerializeField] private GameObject m_labelObject;
    [SerializeField] private GameObject m_requestFailedObject;
    [SerializeField] private GameObject m_cannotMergeAccountsObject;
    /// <summary>
    /// When set, Awake requests a code right after subscribing the reply handlers.
    /// </summary>
    [SerializeField] private bool m_autoObtainCode = false;

    /// <summary>
    /// The code typed in SendCode, read later by OnMergeAccounts to build the merge command.
    /// </summary>
    string m_mergeCode;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "") {
		base.Initialize(popUpManager, popUpInitParams, popupName);

		SetBackgroundEnabled(false);
		SetTitleBarEnabled(false);
		SetBackButtonEnabled(false);
		SetCloseButtonEnabled(false);

		if (m_obtainedCodeObject != null)
			m_obtainedCodeObject.SetActive(false);


		if (m_obtainCodeObject != null)
			m_obtainCodeObject?.SetActive(true);

		if (m_enterCodeObject != null)
			m_enterCodeObject?.SetActive(true);
		
        if (m_labelObject != null)
            m_labelObject?.SetActive(true);

        if (m_loadingObject != null)
			m_loadingObject?.SetActive(false);

        if (m_requestFailedObject != null)
            m_requestFailedObject?.SetActive(false);

        if (m_cannotMergeAccountsObject != null)
            m_cannotMergeAccountsObject?.SetActive(false);

		return true;
	}

	private void Awake()
	{
		var engine = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
		if (engine == null)
			return;

        engine.MergeAccountsCodeObtained += OnMergeCodeObtained;
        engine.MergeDetailsObtained += OnMergeDetailsObtained;
        engine.AccountsMergedResult += OnAccountsMerged;

        if (m_autoObtainCode == true)
            RequestCode();
    }
		
	private void OnDestroy()
	{
		var engine = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
		if (engine == null)
			return;
        engine.MergeAccountsCodeObtained -= OnMergeCodeObtained;
        engine.MergeDetailsObtained -= OnMergeDetailsObtained;
        engine.AccountsMergedResult -= OnAccountsMerged;
    }

    void OnMergeCodeObtained(bool result, string code)
    {
		if (m_loadingObject != null)
			m_loadingObject?.SetActive(false);

		// A failed request shows the failure panel, while the panels hidden by RequestCode or
		// SendCode stay hidden.
		if (result == false)
        {
            if (m_requestFailedObject != null)
				m_requestFailedObject?.SetActive(true);

            return;
        }

		if (m_codeText != null)
			m_codeText.text = code;

		if (m_obtainedCodeObject != null)
			m_obtainedCodeObject?.SetActive(true);
	}

    void OnMergeDetailsObtained(bool result, string name, int castleLevel)
    {
        if (m_loadingObject != null)
            m_loadingObject?.SetActive(false);

        if (result == false)
        {
            if (m_requestFailedObject != null)
                m_requestFailedObject?.SetActive(true);

            return;
        }

        var engine = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (engine == null)
            return;

        // The choice pop-up is appended on top of this one with the other account's name and
        // castle level as parameters, and its answer arrives in OnMergeAccounts.
        engine.CommandsManager.QueueCommandLine("g_appendPopUp choicePopUp Label_MergeAccounts " + name + " " + castleLevel, new ChoiceCallbackCommandArgs()
           {
               Callback = OnMergeAccounts
           }
        );
    }

    private void OnMergeAccounts(bool result)
    {
        var engine = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (engine == null)
            return;

        if (m_loadingObject != null)
            m_loadingObject.SetActive(false);

        // Confirming with a stored code queues the merge; a refusal or a missing code pops one
        // pop-up instead, before the pop below.
        if ( result == true &&  string.IsNullOrEmpty( m_mergeCode ) == false)
            engine.CommandsManager.QueueCommandLine("g_mergeAccounts " + m_mergeCode);
        else
            engine.CommandsManager.QueueCommandLine("g_popPopUp");
        //close also UIMergeAccountsPopUp
        engine.CommandsManager.QueueCommandLine("g_popPopUp");
    }
    void OnAccountsMerged(bool result)
    {
        var engine = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
        if (engine == null)
            return;
        // On failure, loading is hidden and the cannot-merge panel is shown; on success, one
        // pop-up is popped.
        if(result==false)
        {
            if (m_loadingObject != null)
                m_loadingObject?.SetActive(false);
            if (m_cannotMergeAccountsObject != null)
                m_cannotMergeAccountsObject?.SetActive(true);
        }
        else
            engine.CommandsManager.QueueCommandLine("g_popPopUp");
    }

    public void SendCode()
	{
		var engine = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
		if (engine == null)
			return;

        // Without an input field, m_mergeCode keeps whatever it held before.
        if (m_inputField != null)
            m_mergeCode = m_inputField?.text ?? "";

        // An empty code closes the pop-up without sending anything.
        if (string.IsNullOrEmpty(m_mergeCode) == true)
        {
            engine.CommandsManager.QueueCommandLine("g_popPopUp");
            return;
        }

        engine.CommandsManager.QueueCommandLine("g_sendMergeCode " + m_mergeCode);

		if (m_loadingObject != null)
			m_loadingObject?.SetActive(true);

		// Runs after the loading object is shown, and it leaves that object visible.
		HideAllItems();
    }

	public void RequestCode()
	{
		var engine = GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance;
		if (engine == null)
			return;
		
		engine.CommandsManager.QueueCommandLine("g_getMergeAccountsCode");

		if (m_loadingObject != null)
			m_loadingObject?.SetActive(true);

		HideAllItems();
	}

	/// <summary>
	/// Hides the request panels and the failure panel; the loading and cannot-merge objects are
	/// left as they are.
	/// </summary>
	void HideAllItems()
	{
		if (m_obtainedCodeObject != null)
			m_obtainedCodeObject?.SetActive(false);

		if (m_obtainCodeObject != null)
			m_obtainCodeObject?.SetActive(false);

		if (m_labelObject != null)
			m_labelObject?.SetActive(false);

        if (m_enterCodeObject != null)
            m_enterCodeObject?.SetActive(false);

        if (m_requestFailedObject != null)
            m_requestFailedObject?.SetActive(false);
    }
}
