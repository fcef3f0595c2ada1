/*
 * Declares a factory contract whose parameterless Create returns a PlatformanceCompletionEnum.
 */
namespace PlatformanceBase
{
    public interface IPlatformanceEnumCreator
    {
        PlatformanceCompletionEnum Create();
    }
}
