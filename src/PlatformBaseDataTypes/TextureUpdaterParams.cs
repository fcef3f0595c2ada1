/*
 * Declares a circular rotation-direction enum and parameters for a texture updater that holds a
 * list of texture names.
 */
using BaseDataTypes;

namespace PlatformBaseDataTypes
{
    public enum ECircularPlatformType
    {
        Clockwise,
        CounterClockWise,
        /// <summary>
        /// Direct and AnticlockWise are aliases for Clockwise (0) and CounterClockWise (1).
        /// </summary>
        Direct = Clockwise,
        AnticlockWise = CounterClockWise
    }

    public class SwitchTextureUpdaterParams : ITextureUpdaterParams
    {
        public string [] TexNameFirstList;

        public SwitchTextureUpdaterParams() : base() 
        {}

        public SwitchTextureUpdaterParams(string [] a_texNameFirstList) : this()
        {
            TexNameFirstList = a_texNameFirstList;
        }
    }
}
