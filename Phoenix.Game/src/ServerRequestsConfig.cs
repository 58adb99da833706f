using UnityEngine;
using Phoenix;
using DalviVan.GameFramework;
using MultiplatformSDK = DalviVan.MultiplatformSDK;

/// <summary>
/// What the MultiplatformSDK's server lists (gateways, tosters, chat servers) are fetched with: the address of the
/// host that serves tosters.txt is the setting Phoenix.ServerListUrl (ending in '/').
/// </summary>
public class ServerRequestsConfig : MultiplatformSDK.ServerRequests.IServerRequestsConfig
{
    public string MainServerUrl { get; set; }
    public MonoBehaviour OwnerBehaviour { get; set; }
    public string GameId { get; set; }
    public string Platform { get; set; }
    public string BuildVersion { get; set; }

    public ServerRequestsConfig(MonoBehaviour owner)
    {
        MainServerUrl = GameBase.GameSettings.GetString(SettingsKey.SERVER_LIST_URL, "http://cds.example/");
        OwnerBehaviour = owner;
        GameId = Config.Current.pi_gameID;
        Platform = GameVersion.PLATFORM;
        BuildVersion = GameVersion.BUILD.ToString();
    }
}
