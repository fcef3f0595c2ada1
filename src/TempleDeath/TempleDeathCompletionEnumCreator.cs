/*
 * Factory that makes a new completion value starting at Tomb, the same state GetDefault returns.
 */
using PlatformanceBase;
using Base;

namespace TempleDeath
{
    public class TempleDeathCompletionEnumCreator : IPlatformanceEnumCreator    
    {
        public TempleDeathCompletionEnumCreator()
        {
        }

        public virtual PlatformanceCompletionEnum Create()
        {
            return new TempleDeathCompletionEnum(ECompletion.Tomb);
        }
    }
}
