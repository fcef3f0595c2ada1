/*
 * Declares EFps, an enum whose only member is E_FPS60.
 */
namespace Base
{
    public enum EFps
    {
        E_FPS60,
    }
}
