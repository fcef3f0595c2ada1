namespace TempleDeath
{
    /// <summary>
    /// Musics of BaseAudio.Instance, by index.
    /// </summary>
    public enum EAudioTitleGame
    {
        MainMenu,
    }
}
