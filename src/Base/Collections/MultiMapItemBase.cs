namespace Base.Collections
{
    /// <summary>
    /// Key part of a MultiMap item, which MultiMapItemKeyComparer sorts on.
    /// </summary>
    public abstract class MultiMapItemBase
    {
        private int m_key;

        protected MultiMapItemBase(int a_key)
        {
            m_key = a_key;
        }

        public int Key
        {
            get { return m_key; }
        }
    }
}
