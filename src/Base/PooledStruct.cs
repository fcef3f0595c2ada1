/*
 * A pair of pool index and object index, where -1 in both marks an object that is not in a pool;
 * ms_pooledStructNotUsed holds that pair ready-made.
 */
using System;

namespace Base
{
    public struct PooledStruct
    {
        public const int mc_notUsed = -1;//basically null

        public int PoolIndex;
        public int ObjectIndex;

        public PooledStruct(int a_poolIndex, int a_objectIndex)
        {
            PoolIndex = a_poolIndex;
            ObjectIndex = a_objectIndex;
        }
        public static PooledStruct ms_pooledStructNotUsed = new PooledStruct(mc_notUsed, mc_notUsed);

        /// <summary>
        /// Comparison Operator Overload. Equal when both indices match.
        /// </summary>
        public static bool operator ==(PooledStruct a_ps1, PooledStruct a_ps2)
        {
            // Equal only when both indices match, so (0,3) and (1,3) differ.
            if ((a_ps1.PoolIndex == a_ps2.PoolIndex) && (a_ps1.ObjectIndex == a_ps2.ObjectIndex))
            {
                return true;
            }
            return false;
        }
        public static bool operator !=(PooledStruct a_ps1, PooledStruct a_ps2)
        {
            return !(a_ps1 == a_ps2);
        }
    }
}
