using Base;

/// <summary>
/// The reward screen's back entry.
/// </summary>
sealed partial class RewardScreen : MenuScreen
{
    void OnBack(object sender, PlayerIndexEventArgs e)
    {
        ExitScreen();
    }
}
