namespace Base
{
    public static class Enums
    {
        /// <summary>
        /// Menu sounds of BaseAudio.Instance, as indices for PlaySoundEffect.
        /// </summary>
        public static class MenuSoundEffects
        {
            public const int Move = (int)MenuSoundType.MOVE;
            public const int Confirm = (int)MenuSoundType.SELECT;
            public const int Start = 3;
        }
    }
}
