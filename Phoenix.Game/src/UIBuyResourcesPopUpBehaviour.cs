/*
 * Builds a popup that offers to buy the shortfall of a soft currency with hard currency and then
 * carry on with the action that needed it. Initialize reads the currency type and required amount
 * from the parameters, shows the matching icon and the missing amount, and prices it with
 * PhoenixGame.GetPriceForMissingResources. It then wires the button to queue text commands on the
 * game's CommandsManager. If the player passes the resource check for the price, the third
 * parameter selects which follow-up commands are queued after the purchase and popup pop;
 * otherwise the button swaps this popup for the missingGems popup. OnCancel reports a cancelled
 * building to the game and plays the click sound.
 */
using LocalizationKit;
using Phoenix;
using UnityEngine;
using UnityEngine.UI;
using DalviVan;

public class UIBuyResourcesPopUpBehaviour : UIPopUpWindowBehaviour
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
    private AudioClip m_clickSound;

    public override bool Initialize(UIBehaviour popUpManager, string[] popUpInitParams, string popupName = "")
    {
        // Parameters: [0] currency type as int, [1] required amount, [2] follow-up code, [3]
        // onward its arguments; fewer than four are rejected.
        if (popUpInitParams.Length < 4)
        {
            PhoenixLog.LogError("Not enough params!"); return false;
        }

        var resource = -1;
        // A literal -1 is rejected as well as unparsable text.
        if (!int.TryParse(popUpInitParams[0], out resource) || resource == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }
        var amount = -1;
        if (!int.TryParse(popUpInitParams[1], out amount) || amount == -1)
        {
            PhoenixLog.LogError("Invalid params!");
            return false;
        }

        if (m_goldIcon != null)
        {
            m_goldIcon.SetActive( resource == (int)CurrencyType.Soft1 );
        }

        if (m_elixirIcon != null)
        {
            m_elixirIcon.SetActive(resource == (int)CurrencyType.Soft2);
        }

       var game =  DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

       // Only the shortfall is bought: needing 500 with 320 held gives 180.
       var missingAmount = amount - game.Player.ResourceManager.GetResource((CurrencyType)resource);
        if (m_resourceCount != null)
        {
            m_resourceCount.text = missingAmount.ToString();
        }

        if (m_button != null)
        {
            var hcAmount = PhoenixGame.GetPriceForMissingResources(missingAmount);

            var txt = m_button.GetComponentInChildren<Text>();

            if (txt != null)
                txt.text = hcAmount.ToString();
            // Clearing first keeps an earlier Initialize on the same popup from leaving extra
            // handlers on the button.
            m_button.onClick.RemoveAllListeners();

            // The follow-up code is parsed only on this branch, so a bad code fails only when the
            // price can be paid; failing here returns before base.Initialize runs.
            if (game.Player.ResourceManager.CheckResources(hcAmount, 0, 0, 0, 0))
            {
                    var perform = -100;
                    // -100 serves as the invalid marker, so that value is rejected too.
                    if (!int.TryParse(popUpInitParams[2], out perform) || perform == -100)
                    {
                        PhoenixLog.LogError("Invalid params!");
                        return false;
                    }

                    // Zero or above means buy, pop, then perform the building action with params
                    // [2], [3] and [4] when present, otherwise an empty last argument.
                    if (perform > -1)
                    {
                        m_button.onClick.AddListener(delegate
                        {
                            // The closures capture missingAmount as computed when the popup
                            // opened, so the purchase size does not follow later resource changes.
                            game.CommandsManager.QueueCommandLine("g_buyResources "+resource.ToString()+" "+missingAmount.ToString());
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                            game.CommandsManager.QueueCommandLine("g_performBuildingAction "+popUpInitParams[2]+" "+popUpInitParams[3]+" "+(popUpInitParams.Length >4?popUpInitParams[4]:""));
                            PlaySound();
                        });
                    }
                   else if (perform == -1)
                    {
                        // -1 buys the currency and builds in one command using params [3] to [5],
                        // so six params are needed.
                        if (popUpInitParams.Length < 6)
                        { PhoenixLog.LogError("Not enough params!"); return false; }
                        m_button.onClick.AddListener(delegate
                        {
                            game.CommandsManager.QueueCommandLine(string.Format("g_buyCurrencyAndBuildBuilding {0} {1} {2} {3} {4}",resource.ToString(),missingAmount.ToString(),popUpInitParams[3],popUpInitParams[4],popUpInitParams[5]));
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                            PlaySound();
                        });
                    }
                    else if (perform == -2)
                    {
                        // -2 reads params [4] and [5] only; [3] is not used.
                        if (popUpInitParams.Length < 6)
                        {
                            PhoenixLog.LogError("Not enough params!"); return false;
                        }
                        m_button.onClick.AddListener(delegate
                        {
                            game.CommandsManager.QueueCommandLine(string.Format("g_buyCurrencyAndAddUnits {0} {1} {2} {3}", resource.ToString(), missingAmount.ToString(), popUpInitParams[4], popUpInitParams[5]));
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                        });
                    }
                    else if (perform == -3)
                    {
                        // -3 and -5 queue the same steps: params from [3] on are joined with a
                        // space after each, leaving a trailing space.
                        m_button.onClick.AddListener(delegate
                        {
                            game.CommandsManager.QueueCommandLine("g_buyResources " + resource.ToString() + " " + missingAmount.ToString());
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                            var str = "";
                            for (int i = 3; i < popUpInitParams.Length; i++)
                            {
                                str += popUpInitParams[i] + " ";
                            }
                            game.CommandsManager.QueueCommandLine(str);
                        });
                    }
                    else if (perform == -4)
                    {
                        // -4 joins the same params with single separating spaces and no trailing
                        // space; codes below -5 add no handler.
                        m_button.onClick.AddListener(delegate
                        {
                            game.CommandsManager.QueueCommandLine("g_buyResources " + resource.ToString() + " " + missingAmount.ToString());
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                            var str = popUpInitParams[3];
                            for (int i = 4; i < popUpInitParams.Length; i++)
                            {
                                str += " " + popUpInitParams[i];
                            }
                            game.CommandsManager.QueueCommandLine(str);
                        });
                    }
                    else if (perform == -5)
                    {
                        m_button.onClick.AddListener(delegate
                        {
                            game.CommandsManager.QueueCommandLine("g_buyResources " + resource.ToString() + " " + missingAmount.ToString());
                            game.CommandsManager.QueueCommandLine("g_popPopUp");
                            var str = "";
                            for (int i = 3; i < popUpInitParams.Length; i++)
                            {
                                str += popUpInitParams[i] + " ";
                            }
                            game.CommandsManager.QueueCommandLine(str);
                        });
                    }
            }
            else
            {
                    // When the price cannot be paid, the button closes this popup and opens
                    // missingGems with the hard-currency price as its argument.
                    m_button.onClick.AddListener(delegate
                    {
                        game.CommandsManager.QueueCommandLine("g_popPopUp");
                        game.CommandsManager.QueueCommandLine("g_pushPopUp "+"missingGems"+" "+hcAmount.ToString());
                        PlaySound();
                    });
            }
        }
        base.Initialize(popUpManager, popUpInitParams, popupName);
        // Background, title bar, back and close buttons are turned off after base.Initialize.
        SetBackgroundEnabled(false);
        SetTitleBarEnabled(false);
        SetBackButtonEnabled(false);
        SetCloseButtonEnabled(false);
        return true;
    }

    public void OnCancel()
    {
       var game = DalviVan.GameFramework.Unity.GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if(game == null)
            return;
        game.InvokeBuildingCanceled();
        PlaySound();
    }

    public void PlaySound()
    {
        if(m_clickSound != null)
            UIBehaviour.Instance.PlaySound(m_clickSound, 1f);
    }
}
