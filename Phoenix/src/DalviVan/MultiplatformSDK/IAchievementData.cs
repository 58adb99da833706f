/*
 * Exposes an achievement's Google identifier as a read-only string.
 */
namespace DalviVan.MultiplatformSDK
{
    public interface IAchievementData
    {
        string GoogleId { get; }
    }
}
