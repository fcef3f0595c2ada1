namespace Base
{
    /// <summary>
    /// Menu sounds of BaseAudio.Instance, by index.
    /// </summary>
    public enum MenuSoundType
    {
        MOVE,
        SELECT,
        CANCEL,
    }
}
