namespace TempleDeath
{
    /// <summary>
    /// Internal class keeping each of the 8 flopwards
    /// </summary>
    public enum EbFlopwards : int
    {
        EbHit100 = 0,
        EbHit500,
        EbHit1000,
        EbHit2000,
        EbGhost10,
        EbGhostPool,
        EbSoClose,
        EbRageQuit10,
        Count,
    };
}
