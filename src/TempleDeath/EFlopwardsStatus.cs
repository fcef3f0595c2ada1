namespace TempleDeath
{
    /// <summary>
    /// Internal class keeping each of the 8 flopwards
    /// </summary>
    public enum EFlopwardsStatus : int
    {
        Hit100 = 0,
        Hit500,
        Hit1000,
        Hit2000,
        Ghost10,
        GhostPool,
        SoClose,
        RageQuit10,
        Count,
    };
}
