using System.Collections.Generic;

namespace Base.Collections
{
    /// <summary>
    /// One key of a MultiMap with the values stored under it, in insertion order.
    /// </summary>
    public class MultiMapItem<T> : MultiMapItemBase
    {
        private List<T> m_valueList = new List<T>();

        public MultiMapItem(int a_key)
            : base(a_key)
        {
        }

        public List<T> ValueList
        {
            get { return m_valueList; }
        }
    }
}
