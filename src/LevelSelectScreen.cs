/*
 * Two menu screens built on the shared MenuScreen base. LevelMenuScreen offers one pulsing icon:
 * selecting it starts gameplay for the stored gamer level through a loading screen, and cancelling
 * goes back to the main menu and its background. ScoresMenuScreen offers two icons, for local and
 * online high scores, and each pushes a difficulty menu configured for that score source. Each
 * screen's entries are created in LoadContent after the base class has loaded its content, and are
 * wired to their handlers there.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Base;
using PlatformanceBase;
using TempleDeath;

/// <summary>
/// The level menu screen.
/// </summary>
sealed class LevelMenuScreen : MenuScreen
{
    /// <summary>
    /// Hero passed in by whoever opens this screen; only stored here.
    /// </summary>
    Hero m_hero;
    /// <summary>
    /// Level that onStartLevel hands to the new GameplayScreen.
    /// </summary>
    EGamerLevel m_gamerLevel;
    int hour;
    int minute;

    /// <summary>
    /// Constructor.
    /// </summary>
    public LevelMenuScreen(IMenuEntriesLayouter layouter, EGamerLevel gamerLevel, Hero hero)
        : base(layouter)
    {
        m_hero = hero;
        m_gamerLevel = gamerLevel;
        // The hour and minute are read once, when the screen is constructed, and are not refreshed
        // while it stays open.
        Time.Get(out hour, out minute);
    }

    /// <summary>
    /// Load graphics content for the menu.
    /// </summary>
    public override void LoadContent()
    {
        // The base call comes first because the entries below load through Content, which the base
        // class provides.
        base.LoadContent();

        // The two textures are the entry's icon images; the second one also appears in
        // ScoresMenuScreen's entries.
        MenuEntryIcon startLevelEntry = new MenuEntryIcon(
                        Content.Load<Texture2D>(StringResources.DecodeString(-481206581)),
                        Content.Load<Texture2D>(StringResources.DecodeString(-481212640)));

        startLevelEntry.Selected += onStartLevel;
        // The level screen has only one entry, so it pulses to draw attention.
        startLevelEntry.IsPulsing = true;
        
        MenuEntries.Add(startLevelEntry);
    }

    /// <summary>
    /// Event handler for when the start level menu entry is selected.
    /// </summary>
    void onStartLevel(object sender, PlayerIndexEventArgs e)
    {
        // The selecting player's index is passed on here, whereas OnCancel passes null.
        LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, string.Empty, StringResources.DecodeString(-481213283),
                           new GameplayScreen(m_gamerLevel));
    }

    protected override void OnCancel(PlayerIndex playerIndex)
    {
        IMenuEntriesLayouter layouter;
        // The main menu's grid positions depend on trial mode, so the layouter is rebuilt on every
        // cancel.
        if (GameStateManagementGame.IsTrialMode() == true)
            layouter = new GridMenuLayouter(6, 150, 150, TempleDeathLayoutPositions.With6IconsPos);
        else
            layouter = new GridMenuLayouter(6, 150, 150, TempleDeathLayoutPositions.With5IconsPos);

        //go back to main menu
        LoadingScreen.Load(ScreenManager, false, null, string.Empty, StringResources.DecodeString(-481213283),
                           new GameScreen[] { new TempleDeathBackgroundScreen(), new MainMenuScreen(layouter) });
    }

    /// <summary>
    /// Draws the level menu screen.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        // No drawing of its own is added; only the base menu is drawn.
        base.Draw(gameTime);
    }
}

#region ScoresMenuScreen

/// <summary>
/// The scores menu screen.
/// </summary>
sealed class ScoresMenuScreen : MenuScreen
{
    #region Initialization

    /// <summary>
    /// Constructor.
    /// </summary>
    public ScoresMenuScreen(IMenuEntriesLayouter layouter)
        : base(layouter)
    {
    }

    public override void LoadContent()
    {
        base.LoadContent();

        #region MenuEntries
            // The entry's label is drawn at IconTextPos, and only while the entry is selected, at
            // half font size.
            MenuEntryIconWithText entryLocalHighScore = new MenuEntryIconWithText(
                                    Content.Load<Texture2D>(StringResources.DecodeString(-481206639)),
                                    Content.Load<Texture2D>(StringResources.DecodeString(-481212640)),
                                    StringResources.DecodeString(-481207946), //name text
                                    Content.Load<SpriteFont>(StringResources.DecodeString(-481213283)),
                                    TempleDeathLayoutPositions.IconTextPos);
            entryLocalHighScore.TextOnlyIfSelected = true;
            entryLocalHighScore.FontScale = 0.5f;
            entryLocalHighScore.SelectedColor = Color.White;
            
            MenuEntryIconWithText onlineHighScore = new MenuEntryIconWithText(
                                    Content.Load<Texture2D>(StringResources.DecodeString(-481207954)),
                                    Content.Load<Texture2D>(StringResources.DecodeString(-481212640)),
                                    StringResources.DecodeString(-481208010), //name text
                                    Content.Load<SpriteFont>(StringResources.DecodeString(-481213283)),
                                    TempleDeathLayoutPositions.IconTextPos);
            onlineHighScore.TextOnlyIfSelected = true;
            onlineHighScore.FontScale = 0.5f;
            onlineHighScore.SelectedColor = Color.White;

            // Each entry gets its own handler, and the handlers differ only in which score source
            // they pass on.
            entryLocalHighScore.Selected += onHighScoresLocal;
            onlineHighScore.Selected += onHighScoresOnline;
            
            MenuEntries.Add(entryLocalHighScore);
            MenuEntries.Add(onlineHighScore);

            #endregion
    }

    #endregion

    #region Handle Input

    /// <summary>
    /// Event handler for when the local scores menu entry is selected.
    /// </summary>
    void onHighScoresLocal(object sender, PlayerIndexEventArgs e)
    {
        IMenuEntriesLayouter layouter = new GridMenuLayouter(6, 150, 150, TempleDeathLayoutPositions.With3IconsPos);

        // The difficulty screen is added on top of this one rather than replacing it, so this
        // screen remains underneath.
        ScreenManager.AddScreen(new DifficultyMenuScreen(EDifficultyMenuScreen.LocalScores, layouter), e.PlayerIndex);
    }

    /// <summary>
    /// Event handler for when the online scores menu entry is selected.
    /// </summary>
    void onHighScoresOnline(object sender, PlayerIndexEventArgs e)
    {
        IMenuEntriesLayouter layouter = new GridMenuLayouter(6, 150, 150, TempleDeathLayoutPositions.With3IconsPos);

        // Same as the local handler except for the OnlineScores mode.
        ScreenManager.AddScreen(new DifficultyMenuScreen(EDifficultyMenuScreen.OnlineScores, layouter), e.PlayerIndex);
    }

    #endregion
}

#endregion
