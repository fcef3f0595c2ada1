/*
 * Lists two follow targets as enum values: CheckPoint and Collider.
 */
namespace PlatformanceBase
{
    public enum EFollow
    {
        CheckPoint,
        Collider
    }
}
