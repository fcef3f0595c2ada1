/*
 * Map from an int key (a drawing layer) to several values. Items are kept sorted by ascending key,
 * so a foreach visits the layers from the back to the front, each item holding the values of one
 * key in the order they were added. A key without values is removed.
 */
using System.Collections.Generic;

namespace Base.Collections
{
    public class MultiMap<T>
    {
        /// <summary>
        /// Action applied to each value by TreatValues.
        /// </summary>
        public delegate void Trait(T a_value);

        private static readonly MultiMapItemKeyComparer ms_keyComparer = new MultiMapItemKeyComparer();

        /// <summary>
        /// One item per key, sorted by ascending key.
        /// </summary>
        private List<MultiMapItem<T>> m_itemList = new List<MultiMapItem<T>>();

        public void Add(int a_key, T a_value)
        {
            MultiMapItem<T> iItem = Find(a_key);
            if (iItem == null)
            {
                iItem = new MultiMapItem<T>(a_key);
                m_itemList.Add(iItem);
                // Keys are unique, so sorting only places the new item among the others.
                m_itemList.Sort(ms_keyComparer);
            }
            iItem.ValueList.Add(a_value);
        }

        public void Remove(int a_key, T a_value)
        {
            MultiMapItem<T> iItem = Find(a_key);
            if (iItem == null)
            {
                return;
            }

            iItem.ValueList.Remove(a_value);
            if (iItem.ValueList.Count == 0)
            {
                m_itemList.Remove(iItem);
            }
        }

        /// <summary>
        /// Adds every value of a_other under its key.
        /// </summary>
        public void Merge(MultiMap<T> a_other)
        {
            foreach (MultiMapItem<T> iItem in a_other.m_itemList)
            {
                foreach (T iValue in iItem.ValueList)
                {
                    Add(iItem.Key, iValue);
                }
            }
        }

        /// <summary>
        /// Removes every value of a_other from under its key.
        /// </summary>
        public void Remove(MultiMap<T> a_other)
        {
            foreach (MultiMapItem<T> iItem in a_other.m_itemList)
            {
                foreach (T iValue in iItem.ValueList)
                {
                    Remove(iItem.Key, iValue);
                }
            }
        }

        public void Clear()
        {
            m_itemList.Clear();
        }

        /// <summary>
        /// Applies a_trait to every value, by ascending key.
        /// </summary>
        public void TreatValues(Trait a_trait)
        {
            foreach (MultiMapItem<T> iItem in m_itemList)
            {
                foreach (T iValue in iItem.ValueList)
                {
                    a_trait(iValue);
                }
            }
        }

        /// <summary>
        /// Enumerates the items by ascending key.
        /// </summary>
        public List<MultiMapItem<T>>.Enumerator GetEnumerator()
        {
            return m_itemList.GetEnumerator();
        }

        private MultiMapItem<T> Find(int a_key)
        {
            foreach (MultiMapItem<T> iItem in m_itemList)
            {
                if (iItem.Key == a_key)
                {
                    return iItem;
                }
            }
            return null;
        }
    }
}
