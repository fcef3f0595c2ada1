namespace Base
{
    /// <summary>
    /// The asset name of a delay sound and its delay in milliseconds.
    /// </summary>
    public class DelaySoundName
    {
        public DelaySoundName(int a_delayMs, string a_soundName)
        {
            DelayMs = a_delayMs;
            SoundName = a_soundName;
        }

        public int DelayMs { get; private set; }

        public string SoundName { get; private set; }
    }
}
