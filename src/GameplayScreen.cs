/*
 * Runs one game of the level at a chosen difficulty and hands off to other screens when it ends.
 * LoadContent builds the hero and level through LoadLevel; each active Update steps the level, the
 * hero and their collisions, then reads the hero's GameStatus to go to an ending screen, the trial
 * ending or the level menu. HandleInput turns keys, DPad and stick into hero movement and gives A
 * presses to touched objects. Pausing stops the shared Time clock and PauseMenuScreen restarts it
 * on resume. Serialize and Deserialize store and restore the game in one fixed field order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;
using PlatformBase;
using PlatformanceBase;
using TempleDeath;

/// <summary>
/// Plays the level at one difficulty: the hero runs, jumps and touches what the level holds until
/// the ghost ends the game, the trial ends it at the marketplace checkpoint, or the princess is
/// reached.
/// </summary>
public class GameplayScreen : GameScreen
{
    /// <summary>
    /// The difficulty, passed to the level, rewards, high scores and save data.
    /// </summary>
    EGamerLevel m_gamerLevel;
    Level m_level;
    TempleDeathHero m_hero;
    DisplayWindow m_displayWindow;
    List<CheatManager> m_activeCheats = new List<CheatManager>();
    /// <summary>
    /// Frame time kept by Update for HandleEntry, which gets no GameTime of its own.
    /// </summary>
    float m_elapsedSeconds;
    /// <summary>
    /// Starts true so the first A press is taken.
    /// </summary>
    bool m_aHasBeenReleased = true;

    /// <summary>
    /// With no difficulty given the game starts on Easy.
    /// </summary>
    public GameplayScreen()
        : this(EGamerLevel.Easy)
    {
    }

    public GameplayScreen(EGamerLevel a_gamerLevel)
    {
        m_gamerLevel = a_gamerLevel;
        TransitionOnTime = TimeSpan.FromSeconds(1.5);
        TransitionOffTime = TimeSpan.FromSeconds(0.5);
    }

    public IEnumerable<CheatManager> GetActiveCheats()
    {
        return m_activeCheats;
    }

    public Level CurrentLevel
    {
        get { return m_level; }
    }

    public override bool IsSerializable
    {
        get { return true; }
    }

    public override void LoadContent()
    {
        base.LoadContent();
        m_displayWindow = new DisplayWindow();
        // Builds the level for the difficulty given to the constructor.
        LoadLevel();
    }

    /// <summary>
    /// Builds the hero and the level, puts the hero on the first checkpoint and the princess
    /// behind the princess door, and starts the clock.
    /// </summary>
    void LoadLevel()
    {
        m_hero = new TempleDeathHero(Content, "TempleDeath/Hero/idle", "TempleDeath/Hero/collision");
        m_hero.PositionUpdater = new GravityClimbPositionUpdater(Vector2.Zero, Vector2.Zero, 9, CollisionStruct.DefaultGravity, 0.9f, 2, 4);
        m_hero.TextureUpdater = new GravityClimbTextureUpdater(m_hero, Content, "TempleDeath/Hero/idle", "TempleDeath/Hero/run1", "TempleDeath/Hero/run2",
                                                               "TempleDeath/Hero/jump", "TempleDeath/Hero/dive", "TempleDeath/Hero/climb1", "TempleDeath/Hero/climb2");

        // The collision updater is set after the level exists, since it is built from both the
        // level and the hero.
        m_level = new Level(Content, ScreenManager, "TempleDeath/Level/picture", "TempleDeath/Level/collision", m_hero, m_gamerLevel);
        m_level.CollisionUpdater = new RefinedCollisionUpdater(m_level, m_hero, true);
        // The hero is snapped to the active checkpoint only once the level it was given to is
        // built.
        m_hero.SnapToActiveCheckpointNoHit();

        Princess princess = new Princess(Content, "TempleDeath/Princess/picture", "TempleDeath/Princess/collision", m_level.GlobalClusterSet, m_hero);
        princess.LocalPosition = new Vector2(836, 235);
        m_level.NearDynamicObjects.Add(princess);

        // Restarts the played time at zero; Deserialize replaces it afterwards with Time.Set.
        Time.Reset();
    }

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        // While covered or without focus nothing moves, so the game is frozen under popups.
        if (IsActive == false)
            return;

        m_elapsedSeconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
        m_level.Update(gameTime);
        m_hero.Update(gameTime);
        // The level, then the hero, then collisions, so collisions are checked on this frame's
        // positions.
        m_level.HandleCollision(m_hero);

        // A lost game records the ghosting and the score, then goes back to the main menu with the
        // ending screen on top.
        if (m_hero.GameStatus == EGameStatus.Over)
        {
            TempleDeathSingleton.FlopwardsManager.HeroGhosted(m_level);
            AddHighscore();
            LoadMainMenu(ScreenManager, new EndingScreen(m_gamerLevel, m_hero));
        }
        else if (m_hero.GameStatus == EGameStatus.GameIsPurchaseTrial)
        {
            // The trial end records no score and no reward.
            LoadMainMenu(ScreenManager, new EndingDemoScreen(m_gamerLevel, m_hero));
        }
        else if (m_hero.GameStatus == EGameStatus.CompletedLevel)
        {
            // A won level is rewarded by hit count, scored, and the level menu is added on top of
            // this screen rather than replacing it.
            TempleDeathSingleton.RewardsManager.Win(m_gamerLevel, m_hero.NbHits);
            AddHighscore();
            ScreenManager.AddScreen(new LevelMenuScreen(new GridMenuLayouter(6, 150, 150, TempleDeathLayoutPositions.NextPos), m_gamerLevel, m_hero), ControllingPlayer);
        }
    }

    /// <summary>
    /// Records the game in the local scores of its difficulty: fewer hits and less time are
    /// better, so both are stored negated.
    /// </summary>
    void AddHighscore()
    {
        // Higher scores rank better, so 3 hits stored as -3 ranks above 5 hits stored as -5.
        Highscores2.Highscore highscore = new Highscores2.Highscore(ControllingPlayer.Value, -m_hero.NbHits);
        highscore.Gametype = m_gamerLevel.ToString();
        // Ticks over TicksPerSecond gives whole seconds, so 125 seconds of play is stored as -125.
        highscore.Duration = -(int)(Time.GetTotalPlayedTime() / TimeSpan.TicksPerSecond);
        highscore.Completion = m_hero.Completion.GetValue();
        Highscores2.Storage.Instance.AddLocalHighscore(highscore);
    }

    /// <summary>
    /// Goes back to the main menu, with a_screenOnTop (when not null) over it.
    /// </summary>
    public static void LoadMainMenu(ScreenManager a_screenManager, GameScreen a_screenOnTop)
    {
        // Both layouts use the same grid arguments; only the position table changes with trial
        // mode.
        IMenuEntriesLayouter layouter;
        if (GameStateManagementGame.IsTrialMode() == true)
            layouter = new GridMenuLayouter(6, 150, 150, TempleDeathLayoutPositions.With6IconsPos);
        else
            layouter = new GridMenuLayouter(6, 150, 150, TempleDeathLayoutPositions.With5IconsPos);

        // The background and main menu are loaded, with a_screenOnTop passed last so it sits over
        // them.
        LoadingScreen.Load(a_screenManager, false, null, string.Empty, StringResources.DecodeString(-481213283),
                           new TempleDeathBackgroundScreen(), new MainMenuScreen(layouter), a_screenOnTop);
    }

    public override void HandleInput(InputState input)
    {
        // Time is paused before the pause menu opens, and returning here gives the hero no input
        // on this frame.
        if (input.IsPauseGame(ControllingPlayer))
        {
            Time.Pause();
            ScreenManager.AddScreen(new PauseMenuScreen(), ControllingPlayer);
            return;
        }

        // Reads the controlling player's devices; ControllingPlayer must be set.
        int playerIndex = (int)ControllingPlayer.Value;
        KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
        GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

        // The stick gives the analog value, and any digital direction overrides it with full tilt;
        // Right wins over Left and Down over Up when both are held.
        Vector2 movement = gamePadState.ThumbSticks.Left;
        if (keyboardState.IsKeyDown(Keys.Left) || gamePadState.IsButtonDown(Buttons.DPadLeft))
            movement.X = -1;
        if (keyboardState.IsKeyDown(Keys.Right) || gamePadState.IsButtonDown(Buttons.DPadRight))
            movement.X = 1;
        if (keyboardState.IsKeyDown(Keys.Up) || gamePadState.IsButtonDown(Buttons.DPadUp))
            movement.Y = 1;
        if (keyboardState.IsKeyDown(Keys.Down) || gamePadState.IsButtonDown(Buttons.DPadDown))
            movement.Y = -1;
        m_hero.HandleEntry(movement.X, movement.Y, m_elapsedSeconds);

        // A acts on what the hero touches; most handlers take a press once, until A is released
        bool aDown = keyboardState.IsKeyDown(Keys.Space) || gamePadState.IsButtonDown(Buttons.A);
        // Any frame without A clears the latch, so the next press counts again.
        if (aDown == false)
            m_aHasBeenReleased = true;
        bool aResolved = false;
        // Every touched object with an input handler gets the press. A handler that returns false
        // from OnlyResolveAButtonIfHasBeenReleased gets it on every frame A is held; one that
        // returns true gets it only when A was released since the last handled press.
        foreach (CollisionStruct collisionStruct in m_hero.CollisionStructList)
        {
            IInputHandler inputHandler = collisionStruct.Object as IInputHandler;
            if (inputHandler != null && aDown && (m_aHasBeenReleased || inputHandler.OnlyResolveAButtonIfHasBeenReleased() == false))
            {
                inputHandler.HandleAPressed(m_hero, collisionStruct);
                aResolved |= inputHandler.OnlyResolveAButtonIfHasBeenReleased();
            }
        }
        // The latch is set after the loop, so every handler touched on the same frame still gets
        // the press.
        if (aResolved)
            m_aHasBeenReleased = false;
    }

    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;

        spriteBatch.Begin();
        m_level.Draw(spriteBatch, m_displayWindow);
        m_hero.Draw(spriteBatch, m_displayWindow);
        m_level.DrawNearest(spriteBatch, m_displayWindow);
        spriteBatch.End();

        // During a transition the screen is darkened by the inverse of its alpha: 255 shows it
        // fully, 0 shows black.
        if (TransitionPosition > 0)
            ScreenManager.FadeBackBufferToBlack(255 - TransitionAlpha);
    }

    /// <summary>
    /// Writes the difficulty, where the hero stands, its hits, the active and current checkpoints,
    /// its completion and the played time.
    /// </summary>
    public override void Serialize(Stream stream)
    {
        // The writer is flushed at the end and not disposed, since disposing a BinaryWriter closes
        // the stream it wraps.
        BinaryWriter writer = new BinaryWriter(stream);
        // This field order must match the reads in Deserialize.
        writer.Write((int)m_gamerLevel);
        writer.Write(m_hero.WorldPosition.X);
        writer.Write(m_hero.WorldPosition.Y);
        writer.Write(m_hero.NbHits);
        // Checkpoints are stored as indices into the hero's checkpoint list and looked up again on
        // load.
        writer.Write(m_hero.CurrentCheckPointManager.ActiveCheckPoint.Index);
        writer.Write(m_hero.CurrentCheckPointManager.CurrentCheckPointIndex);
        writer.Write(m_hero.Completion.GetValue());
        // Pause then Resume folds the running span into the total, as Time.Get does.
        Time.Pause();
        // The total in ticks, written as a 64-bit value and read back with ReadInt64.
        writer.Write(Time.GetTotalPlayedTime());
        Time.Resume();
        writer.Flush();
    }

    /// <summary>
    /// Rebuilds the level of the saved difficulty (LoadContent has already built the default
    /// one) and puts the hero back.
    /// </summary>
    public override void Deserialize(Stream stream)
    {
        BinaryReader reader = new BinaryReader(stream);
        // The difficulty is read first because LoadLevel rebuilds the level and hero with it,
        // replacing those built by LoadContent.
        m_gamerLevel = (EGamerLevel)reader.ReadInt32();
        LoadLevel();
        m_hero.LocalPosition = new Vector2(reader.ReadInt32(), reader.ReadInt32());
        m_hero.NbHits = reader.ReadInt32();
        CheckPointManager checkPointManager = m_hero.CurrentCheckPointManager;
        // The active checkpoint is set before the current one, in the order they were written.
        checkPointManager.SetAsActive(checkPointManager.CheckPointList[reader.ReadInt32()], m_hero);
        checkPointManager.SetCurrentCheckpoint(checkPointManager.CheckPointList[reader.ReadInt32()], m_hero);
        m_hero.Completion = new TempleDeathCompletionEnum((ECompletion)reader.ReadInt32());
        // Restores the saved total and starts a new running span.
        Time.Set(reader.ReadInt64());
    }
}

/// <summary>
/// The pause popup: resume, or quit to the main menu.
/// </summary>
class PauseMenuScreen : MenuScreen
{
    public PauseMenuScreen()
        : base(new GridMenuLayouter(2, 150, 150, TempleDeathLayoutPositions.PauseMenuPos))
    {
        // As a popup it leaves the gameplay screen drawn underneath.
        IsPopup = true;
    }

    public override void LoadContent()
    {
        base.LoadContent();

        MenuEntryIcon resumeEntry = new MenuEntryIcon(Content.Load<Texture2D>("Menu/Icons/resume"), Content.Load<Texture2D>("Menu/selection_Highlight"));
        // Resume goes through OnCancel, so the menu's cancel input and this entry both restart the
        // clock.
        resumeEntry.Selected += OnCancel;
        MenuEntries.Add(resumeEntry);

        MenuEntryIcon quitEntry = new MenuEntryIcon(Content.Load<Texture2D>("Menu/Icons/quit"), Content.Load<Texture2D>("Menu/selection_Highlight"));
        quitEntry.Selected += OnQuit;
        MenuEntries.Add(quitEntry);
    }

    protected override void OnCancel(PlayerIndex playerIndex)
    {
        // Pairs with Time.Pause in GameplayScreen.HandleInput, which ran before this screen was
        // added.
        Time.Resume();
        base.OnCancel(playerIndex);
    }

    void OnQuit(object sender, PlayerIndexEventArgs e)
    {
        // The quit is recorded before the main menu loads; the clock stays paused.
        TempleDeathSingleton.FlopwardsManager.PauseQuitGameplay();
        GameplayScreen.LoadMainMenu(ScreenManager, null);
    }

    public override void Draw(GameTime gameTime)
    {
        // Darkens by two thirds of the transition alpha, so a fully shown popup dims the game by
        // 170 of 255.
        ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
        base.Draw(gameTime);
    }
}
