/*
 * Offers to refill a loot container in three sizes, 25%, 50% and 100% of the missing amount, each
 * priced in gems. Initialize parses the currency from the first parameter. UpdateIcons then
 * switches icons and colours to gold or elixir, and FillGemValues computes and caches each amount
 * and its price. Refill, wired to the buttons with a percentage, reuses those cached amounts, so
 * FillGemValues must have run before any click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DalviVan.GameFramework;
using DalviVan.GameFramework.Unity;
using Phoenix;
using DalviVan;
using LocalizationKit;

public class UIRefillContainerPopUpBehaviour : UIPopUpWindowBehaviour
{
    [SerializeField]
    private Text m_gems25;
    [SerializeField]
    private Text m_gems50;
    [SerializeField]
    private Text m_gems100;

    [SerializeField]
    private Text m_resourceGained25;
    [SerializeField]
    private Text m_resourceGained50;
    [SerializeField]
    private Text m_resourceGained100;

    [SerializeField]
    private GameObject[] m_goldIcons;
    [SerializeField]
    private GameObject[] m_elixirIcons;
    [SerializeField]
    private Image[] m_iconFrames;
    [SerializeField]
    private Color m_goldColor;
    [SerializeField]
    private Color m_elixirColor;

    [SerializeField]
    private AudioClip m_clickSound;

    [SerializeField]
    private Text m_mainTitle;

    /// <summary>
    /// Set in Initialize from the first parameter; Soft1 is treated as gold and any other value as
    /// elixir.
    /// </summary>
    CurrencyType m_currencyType;
    /// <summary>
    /// Cached per option: m_NNRefill holds the resource amount and m_hcNNRefill holds its gem
    /// price, both filled by FillGemValues.
    /// </summary>
    private int m_hc25Refill;
    private int m_25Refill;
    private int m_hc50Refill;
    private int m_50Refill;
    private int m_hc100Refill;
    private int m_100Refill;

    /// <summary>
    /// Initialize element
    /// </summary>
    /// <param name="popupName">Name given to the popup this element is loaded in.</param>
    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Base initialization and the chrome changes happen before the parameter check, so a
        // failed parse returns false on a window that is already initialized.
        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        int resource = -1;
        // A literal -1 is rejected in the same way as unparsable text.
        if (!Int32.TryParse(popUpInitParams[0], out resource) || resource == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }

        m_mainTitle.text = resource == (int)CurrencyType.Soft1 ? Loc._("Title_RefillGoldContainer") : Loc._("Title_RefillElixirContainer");

        m_currencyType = (CurrencyType)resource;

        UpdateIcons();

        FillGemValues();

        return true;
    }

    private void UpdateIcons()
    {
        // Gold and elixir icons are toggled in opposite directions, so only one set is visible,
        // and frames and gained labels share the matching colour.
        bool gold = m_currencyType == CurrencyType.Soft1;

        for (int i = 0; i < m_goldIcons.Length; i++)
        {
            m_goldIcons[i].SetActive(gold);
        }

        for (int i = 0; i < m_elixirIcons.Length; i++)
        {
            m_elixirIcons[i].SetActive(!gold);
        }

        for (int i = 0; i < m_iconFrames.Length; i++)
        {
            m_iconFrames[i].color = gold ? m_goldColor : m_elixirColor;
        }


        m_resourceGained25.color = gold ? m_goldColor : m_elixirColor;
        m_resourceGained50.color = gold ? m_goldColor : m_elixirColor;
        m_resourceGained100.color = gold ? m_goldColor : m_elixirColor;
    }

    private void FillGemValues()
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;

        // The missing amount is the limit minus the current amount, scaled and then floored. For
        // example, a limit of 1000 and a current amount of 600 give 400 missing, so 100 here, 200
        // at 50% and 400 at 100%.
        m_25Refill = Mathf.FloorToInt((game.ResourceLimit(m_currencyType) - game.Player.ResourceManager.GetResource(m_currencyType)) * 0.25f);
        if(m_resourceGained25 != null)
        {
            m_resourceGained25.text = "+" + m_25Refill;
        }
        // The gem price is computed from the scaled amount for this option, not from the full gap.
        m_hc25Refill = PhoenixGame.GetPriceForMissingResources(m_25Refill);
        if (m_gems25 != null)
        {
            m_gems25.text = m_hc25Refill.ToString();
        }

        m_50Refill = Mathf.FloorToInt((game.ResourceLimit(m_currencyType) - game.Player.ResourceManager.GetResource(m_currencyType)) * 0.5f);
        if (m_resourceGained50 != null)
        {
            m_resourceGained50.text = "+" + m_50Refill;
        }
        m_hc50Refill = PhoenixGame.GetPriceForMissingResources(m_50Refill);
        if (m_gems50 != null)
        {
            m_gems50.text = m_hc50Refill.ToString();
        }

        m_100Refill = Mathf.FloorToInt((game.ResourceLimit(m_currencyType) - game.Player.ResourceManager.GetResource(m_currencyType)));
        if (m_resourceGained100 != null)
        {
            m_resourceGained100.text = "+" + m_100Refill;
        }
        m_hc100Refill = PhoenixGame.GetPriceForMissingResources(m_100Refill);
        if (m_gems100 != null)
        {
            m_gems100.text = m_hc100Refill.ToString();
        }
    }

    /// <summary>
    /// Called with the percentage of the pressed option; values other than 25, 50 and 100 leave the
    /// amount at 0. The purchase is queued with the currency id, the cached amount and a trailing
    /// true, and the pop is queued after it.
    /// </summary>
    public void Refill(int percentage)
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        int amountOfResources = 0;

        if (percentage == 25)
        {
            amountOfResources = m_25Refill;
        }
        else if (percentage == 50)
        {
            amountOfResources = m_50Refill;
        }
        else if (percentage == 100)
        {
            amountOfResources = m_100Refill;
        }
        game.CommandsManager.QueueCommandLine("g_buyResources " + (int)m_currencyType + " " + amountOfResources + " true");
        UIBehaviour.Instance.PlaySound(m_clickSound);
        game.CommandsManager.QueueCommandLine("g_popPopUp");
    }
}
