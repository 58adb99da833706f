/*
 * Offers to buy a shortfall of gold or elixir with gems and then carry on with the action that
 * needed it. Initialize refuses if a refillResources pop-up is already open, validates the
 * parameters, and computes the amount and its gem price. It then wires the button to one of
 * several queued command sequences, chosen by the third parameter. All checks run before base
 * initialization, so a false return leaves the window unconfigured. If the price check fails, the
 * button opens the missingGems pop-up instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;
using Phoenix;
using DalviVan.GameFramework.Unity;
using LocalizationKit;

public class UIRefillResourcesPopUpBehaviour : UIPopUpWindowBehaviour 
{
    [SerializeField]
    private Button m_button;
    [SerializeField]
    private Text m_resourceCount;
    [SerializeField]
    private GameObject m_goldIcon;
    [SerializeField]
    private GameObject m_elixirIcon;
    [SerializeField]
    private Text m_mainMessage;
    [SerializeField]
    private AudioClip m_clickSound;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        if (UIBehaviour.Instance == null || UIBehaviour.Instance.IsPopUpOpened("refillResources"))
        {
            return false;
        }
        // Parameter layout: [0] currency id, [1] amount needed, [2] action code, which is also
        // passed on to g_performBuildingAction when non-negative, and [3] onwards are arguments
        // for the follow-up command.
        if (popUpInitParams.Length < 4)
        {
            PhoenixLog.LogError("Not enough params!");
            return false;
        }

        int resource = -1;
        if (!Int32.TryParse(popUpInitParams[0], out resource) || resource == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }
        int neededCount = -1;
        if (!Int32.TryParse(popUpInitParams[1], out neededCount) || neededCount == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }
        if (m_goldIcon != null)
        {
            m_goldIcon.SetActive(resource == (int)CurrencyType.Soft1);
        }
        if (m_elixirIcon != null)
        {
            m_elixirIcon.SetActive(resource == (int)CurrencyType.Soft2);
        }

        string currency = resource == (int)CurrencyType.Soft1 ? "Build_GoldCont" : "Build_ElixirCont";
        // Stored as a fraction and shown as a whole percent, truncated: 0.25 becomes 25.
        int percentage = (int)(PhoenixGame.CurrentGameData.RefillLootContainerPercentage * 100);

        if (m_mainMessage != null)
        {
            m_mainMessage.text = string.Format(Loc._("UI_RefillRecources"), Loc._(currency), percentage);
        }

        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        // Offers a fixed share of the limit unless that would still fall short of the needed
        // count. For example, limit 1000, share 0.2, current 500 and needed 800 give 200 + 500 <
        // 800, so the offer becomes 800.
        int amountToGet = Mathf.FloorToInt(game.ResourceLimit((CurrencyType)resource) * PhoenixGame.CurrentGameData.RefillLootContainerPercentage);

        if (amountToGet + game.Player.ResourceManager.GetResource((CurrencyType)resource) < neededCount)
        {
            amountToGet = neededCount;
        }

        if (m_resourceCount != null)
        {
            m_resourceCount.text = amountToGet.ToString();
        }

        if (m_button != null)
        {
            int hcAmount = PhoenixGame.GetPriceForMissingResources(amountToGet);
            Text text = m_button.GetComponentInChildren<Text>();
            if (text != null)
            {
                text.text = hcAmount.ToString();
            }

            // Cleared first so that re-initializing the window does not stack click handlers.
            m_button.onClick.RemoveAllListeners();

            if (game.Player.ResourceManager.CheckResources(hcAmount, 0, 0, 0, 0))
            {
                // -100 is the sentinel here because -1 to -3 are valid codes. This parameter is
                // parsed only on the affordable branch.
                int perform = -100;
                if (!Int32.TryParse(popUpInitParams[2], out perform) || perform == -100)
                {
                    PhoenixLog.LogError("Invalid params!");
                    return false;
                }

                // Non-negative codes buy, close the window, then run the building action with
                // parameters 2, 3 and, if present, 4.
                if (perform > -1)
                {
                    m_button.onClick.AddListener(() =>
                        {
                            game.CommandsManager.QueueCommandLine("g_buyResources " + resource + " " + amountToGet);
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                            game.CommandsManager.QueueCommandLine("g_performBuildingAction " + popUpInitParams[2] + " " + popUpInitParams[3] + " " + (popUpInitParams.Length > 4 ? popUpInitParams[4] : ""));
                            PlaySound();
                        });
                }
                else if (perform == -1)
                {
                    // Code -1 buys and builds using parameters 3 to 5, so six parameters are
                    // required.
                    if (popUpInitParams.Length < 6)
                    {
                        PhoenixLog.LogError("Not enough params!");
                        return false;
                    }
                    m_button.onClick.AddListener(() =>
                        {
                            game.CommandsManager.QueueCommandLine(string.Format("g_buyCurrencyAndBuildBuilding {0} {1} {2} {3} {4}", resource, amountToGet,
                                popUpInitParams[3], popUpInitParams[4], popUpInitParams[5]));
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                            PlaySound();
                        });
                }
                else if (perform == -2)
                {
                    // Code -2 buys and adds units using parameters 4 and 5; unlike the other
                    // branches, its handler plays no sound.
                    if(popUpInitParams.Length < 6)
                    {
                        PhoenixLog.LogError("Not enough params!");
                        return false;
                    }
                    m_button.onClick.AddListener(() =>
                        {
                            game.CommandsManager.QueueCommandLine(string.Format("g_buyCurrencyAndAddUnits {0} {1} {2} {3}", resource, amountToGet,
                                popUpInitParams[4], popUpInitParams[5]));
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                        });
                }
                else if (perform == -3)
                {
                    // Code -3 only buys and closes. Codes below -3 add no handler, and the window
                    // still initializes.
                    m_button.onClick.AddListener(() =>
                        {
                            game.CommandsManager.QueueCommandLine("g_buyResources " + resource + " " + amountToGet);
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                        });
                }
            }
            else
            {
                // Unaffordable: close this window and open missingGems with the computed price.
                m_button.onClick.AddListener(() =>
                    {
                        game.CommandsManager.QueueCommandLine("g_popPopUp");
                        game.CommandsManager.QueueCommandLine("g_pushPopUp missingGems " + hcAmount.ToString());
                        PlaySound();
                    });
            }
        }

        base.Initialize(popUpManager, popUpInitParams, popupName);

        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);

        return true;
    }

    /// <summary>
    /// Cancels by raising the game's building-canceled notification; it queues no pop command
    /// itself.
    /// </summary>
    public void OnCancel()
    {
        PhoenixGame game = PhoenixGameBehaviour.Instance.GameInstance;
        if(game == null)
        {
            return;
        }
        game.InvokeBuildingCanceled();
        PlaySound();
    }

    public void PlaySound()
    {
        if (m_clickSound != null)
        {
            UIBehaviour.Instance.PlaySound(m_clickSound);
        }
    }
}
