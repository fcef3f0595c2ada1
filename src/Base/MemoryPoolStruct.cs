/*
 * A single pool slot. It holds the Pooled object stored there and a lock flag that MemoryPool sets
 * when it hands the object out and clears in UnlockObject, so GetLockObject skips slots that are
 * taken.
 */
namespace Base
{
    public class MemoryPoolStruct
    {
        Pooled m_currentPooled;
        bool m_isLocked;

        public MemoryPoolStruct()
        {
            m_currentPooled = null;
            m_isLocked = false;
        }

        public Pooled CurrentPooled
        {
            get
            {
                return m_currentPooled;
            }
            set
            {
                m_currentPooled = value;
            }
        }

        public bool IsLocked
        {
            get
            {
                return m_isLocked;
            }
            set
            {
                m_isLocked = value;
            }
        }
    }
}
