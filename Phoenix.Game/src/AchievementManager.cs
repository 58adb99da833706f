using DalviVan;
using DalviVan.GameFramework.Unity;
using DalviVan.MultiplatformSDK;
using Phoenix;
using Phoenix.NetProtocol;
using UnityEngine;

/// <summary>
/// Class used for listening to solo task completed
/// and connecting it with achievement manager.
/// </summary>
internal static class AchievementManager
{
    public static void Initialize(PhoenixGame game)
    {
        // Completions that fire while the player is signed in are unlocked straight away; ones
        // from before sign-in are replayed from the auth handler.
        game.SoloTaskCompleted += OnSoloTaksCompleted;
        NetworkManager.Singleton.AuthenticationInfoChanged += OnAuthInfoChanged;
    }

    /// <summary>
    /// Method used for completing solo task done in anonymous mode so that player
    /// still can see tutorial completed.
    /// </summary>
    private static void OnAuthInfoChanged(CAuthenticationInfo authInfo)
    {
        // Only a zero anonymous ID replays tasks; any other value is skipped entirely.
        if (authInfo.AnonymousId != 0)
        {
            return; // only when logging in for the first time
        }

        var soloManager = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance.Player.SoloManager;
        for (var i = 0; i < PhoenixGame.SoloTaskManager.ItemsCount; i++)
        {
            var taskData = PhoenixGame.SoloTaskManager.GetDataByIndex(i);
            // Replays every finished task through the normal handler, so tasks already unlocked
            // are sent to the platform again.
            if (soloManager.WasTaskFinished(taskData.ID))
            {
                OnSoloTaksCompleted(taskData.ID);
            }
        }
    }

    private static void OnSoloTaksCompleted(int taskID)
    {
        var taskData = PhoenixGame.SoloTaskManager.FindDataByID(taskID);

        // Zero means the task has no achievement attached.
        if (taskData.AchievementId == 0)
        {
            return;
        }

        var achievement = PhoenixGame.AchievementDataManager.FindDataByID(taskData.AchievementId);

        // When the platform is not connected, the unlock is dropped, not queued; only the sign-in
        // replay sends it again.
        if (PlatformConnector.Connected)
        {
            PlatformAchievements.UnlockAchievement(achievement);
        }
    }
}
