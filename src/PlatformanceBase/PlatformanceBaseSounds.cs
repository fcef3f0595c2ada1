/*
 * Enumerates three sound identifiers: AwakeGhost, ActivateCheckPoint and Die.
 */
namespace PlatformanceBase
{
    public enum PlatformanceBaseSounds
    {
        AwakeGhost,
        ActivateCheckPoint,
        Die
    }
}
