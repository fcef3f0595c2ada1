/*
 * Orders multimap items by ascending Key; items with equal keys compare as 0.
 */
using System.Collections.Generic;
using Base.Collections;

internal sealed class MultiMapItemKeyComparer : Comparer<MultiMapItemBase>
{
    public MultiMapItemKeyComparer()
    {
    }

    public override int Compare(MultiMapItemBase a_first, MultiMapItemBase a_second)
    {
        if (a_first.Key > a_second.Key)
            return 1;

        if (a_second.Key > a_first.Key)
            return -1;

        return 0;
    }
}
