/*
 * Picks a list element using a Random seeded by the caller, so the same seed and list give the
 * same string; an empty list throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Base
{
    public static class RandomHelpers
    {
        public static string PickFromStringList(List<string> a_stringlist, int a_seed)
        {
            Random randomNumberGenerator = new Random(a_seed);
            int rand = randomNumberGenerator.Next(0, a_stringlist.Count);
            return a_stringlist[rand];
        }
    }
}
