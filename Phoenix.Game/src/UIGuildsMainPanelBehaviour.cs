using UnityEngine;
using DalviVan.GameFramework.Unity;
using Phoenix;

/// <summary>
/// Guild entry on the base HUD. It hides and shows with the HUD, and opens the guild window: the
/// own guild panel for a player in a guild, the guild search otherwise.
/// </summary>
public class UIGuildsMainPanelBehaviour : MonoBehaviour
{
    public void SetHidden(bool hidden)
    {
        gameObject.SetActive(!hidden);
    }

    public void Open()
    {
        PhoenixGame game = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
        if (game == null || game.Player == null)
            return;

        if (game.Player.GuildID > 0)
        {
            game.CommandsManager.QueueCommandLine("g_pushPopUp guildPanel");
        }
        else
        {
            game.CommandsManager.QueueCommandLine("g_pushPopUp guildSearch");
        }
    }
}
