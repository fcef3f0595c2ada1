namespace TempleDeath
{
    /// <summary>
    /// Completion states in temple death
    /// </summary>
    public enum ECompletion : int {
		Tomb,
		Demo,
		SnakeRoom,
		LowTemple,
		Tower,
		Mines,
		PoolWheel,
		PoolDoor,
		Platforms,
		Boulder,
		Circus,
		Actress,
		TheEnd,
	};

    /// <summary>
    /// Sound state in ending screen
    /// </summary>
    public enum VolumeStates : int { Off, On }

    /// <summary>
    /// Internal status for difficulty menu screen
    /// </summary>
    public enum EDifficultyMenuScreen : int
    {
        Game = 0,
        LocalScores,
        OnlineScores,
    };

    /// <summary>
    /// Simple Done or Exit screen to know if the user wants to by the full version, wants to stay in the demo version or doesn't know
    /// </summary>
    public enum EndingDemoScreenStates { Buy, DoNotBuy, Neutral, BuyVersion = Buy }

    /// <summary>
    /// Internal class keeping each of the 9 rewards
    /// </summary>
    public enum ERewardStatus : int
    {
        PostCard = 0,
        Photo,
        Poster,
        WhiteBra,
        BlackBra,
        PinkBra,
        MovieStar,
        SuperStar,
        EternalStar,
        Count,
    };

    /// <summary>
    /// Temple Death difficulty level
    /// </summary>
    public enum EGamerLevel
    {
        Easy,
        Medium,
        HardCore,
    };
}
