/*
 * Carries the index at which an item was added, for handlers that select it.
 */
using System;

namespace Controls
{
    public class ItemAddedEventArgs : EventArgs
    {
        public int IndexInControl;

        public ItemAddedEventArgs(int a_indexInControl)
        {
            IndexInControl = a_indexInControl;
        }
    }
}
