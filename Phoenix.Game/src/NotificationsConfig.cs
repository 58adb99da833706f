/*
 * Supplies the settings that the local and remote notification interfaces ask for. The constructor
 * copies the sender ID, icon, title, sound and game ID from Config.Current and sets the owning
 * behaviour to the game's framework behaviour. PlayerId is read fresh on each access.
 */
using UnityEngine;
using Phoenix;
using DalviVan;
using DalviVan.GameFramework.Unity;
using static DalviVan.MultiplatformSDK.LocalNotificationsProxy;
using static DalviVan.MultiplatformSDK.RemoteNotifications;

/// <summary>
/// Class that holds configuration for the Notifications.
/// </summary>
class NotificationsConfig : ILocalNotificationsConfig, IRemoteNotificationsConfig
{
    public string GCMSender { get; set; }
    public string IconName { get; set; }
    public string Title { get; set; }
    public string SoundName { get; set; }
    public MonoBehaviour OwnerBehaviour { get; set; }

    public string GameId { get; set; }
    public string PlayerId
    {
        get
        {
            // Reflects whichever account is current when the SDK asks, not the account at
            // construction time.
            return NetworkManager.Singleton.AccountId.ToString();
        }
    }

    internal NotificationsConfig()
    {
        GCMSender = Config.Current.pi_androidGCMSenderID;
        IconName = Config.Current.pi_androidNotifIcon;
        Title = Config.Current.pi_androidNotifTitle;
        SoundName = Config.Current.pi_notifSound;
        
        OwnerBehaviour = GameFrameworkBehavior<PhoenixGame>.Instance;
        GameId = Config.Current.pi_gameID;
    }
}
