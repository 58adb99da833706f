/*
 * Maps an achievement to the identifier of the current runtime platform: Android yields its
 * GoogleId, and every other platform yields null.
 */
namespace DalviVan.MultiplatformSDK
{
    using UnityEngine;

    internal static class IAchievementDataExtension
    {
        internal static string GetPlatformId(this IAchievementData achiv)
        {
            RuntimePlatform platform = Application.platform;
            switch (platform)
            {
                case RuntimePlatform.Android:
                    return achiv.GoogleId;
                default:
                    return null;
            }
        }
    }
}
