/*
 * Hands out pre-created Pooled objects from several independent pools, each pool being an array of
 * slots with a lock flag. GetLockObject scans the chosen pool round-robin, starting just after the
 * slot handed out last. It locks the first free slot and tells the object its pool and slot
 * indexes. UnlockObject frees the slot by those indexes. The constructor only sizes the outer
 * arrays, so each pool's slot array, its size and its objects must be filled in before the first
 * request.
 */
namespace Base
{
    public class MemoryPool
    {
        protected MemoryPoolStruct[][] m_objectArray;
        protected int[] m_objectPoolSizeArray;
        protected int[] m_objectPoolIndexArray;

        public MemoryPool(int a_poolCount)
        {
            m_objectArray = new MemoryPoolStruct[a_poolCount][];
            m_objectPoolSizeArray = new int[a_poolCount];
            m_objectPoolIndexArray = new int[a_poolCount];
        }

        public virtual object GetLockObject(int a_poolIndex)
        {
            MemoryPoolStruct memoryPooledObject = null;
            Pooled returnedPooled = null;
            int currentPooledIndex;
            do
            {
                // Pre-incrementing and then wrapping to 0 at the pool size makes the scan
                // circular. The loop ends only on an unlocked slot, so at least one slot in the
                // pool must be free.
                if (++m_objectPoolIndexArray[a_poolIndex] == m_objectPoolSizeArray[a_poolIndex])
                {
                    m_objectPoolIndexArray[a_poolIndex] = 0;
                }

                currentPooledIndex = m_objectPoolIndexArray[a_poolIndex];
                memoryPooledObject = m_objectArray[a_poolIndex][currentPooledIndex];
            }
            while (memoryPooledObject.IsLocked == true);

            memoryPooledObject.IsLocked = true;
            returnedPooled = memoryPooledObject.CurrentPooled;

            returnedPooled.Lock(a_poolIndex, currentPooledIndex);
            return returnedPooled;
        }

        public void UnlockObject(Pooled a_pooled)
        {
            m_objectArray[a_pooled.PooledStruct.PoolIndex][a_pooled.PooledStruct.ObjectIndex].IsLocked = false;

            a_pooled.Unlock();
        }

        public Pooled GetObject(PooledStruct a_pooledStruct)
        {
            // An index of -1 marks a struct that does not refer to a slot, and null is returned
            // for it.
            if (a_pooledStruct.PoolIndex == PooledStruct.mc_notUsed || a_pooledStruct.ObjectIndex == PooledStruct.mc_notUsed)
            {
                return null;
            }
            return m_objectArray[a_pooledStruct.PoolIndex][a_pooledStruct.ObjectIndex].CurrentPooled;
        }
    }
}
