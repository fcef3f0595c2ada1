/*
 * Base for pooled objects that record their pool and slot; Lock stores both indices, and Unlock
 * resets them to mc_notUsed (-1).
 */
namespace Base
{
    public class Pooled
    {
        private PooledStruct m_ps;
        public Pooled()
        {
            m_ps = new PooledStruct(PooledStruct.mc_notUsed, PooledStruct.mc_notUsed);
        }
        public virtual void Lock(int a_poolIndex, int a_objectIndex)
        {
            m_ps.PoolIndex = a_poolIndex;
            m_ps.ObjectIndex = a_objectIndex;
        }
        public virtual void Unlock()
        {
            m_ps.PoolIndex = PooledStruct.mc_notUsed;
            m_ps.ObjectIndex = PooledStruct.mc_notUsed;
        }
        /// <summary>
        /// Being a struct, it is returned by value; assign a whole PooledStruct to change it.
        /// </summary>
        public PooledStruct PooledStruct { get { return m_ps; } set { m_ps = value; } }
    }
}
