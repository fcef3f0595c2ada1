/*
 * Shows the debug menu over a full-size background image and watches the controlling player's
 * input for a hidden gamepad combo. Each time the combo completes it toggles the network debug
 * overlay flag on ScreenManager; the first completion also turns on exception storing and adds an
 * icon entry that opens ExceptionInfosScreen. The same entry is added at load when storing is
 * already on, so across LoadContent and HandleInput it is added once per screen. Two float
 * animations are started at load and advanced by Update each frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Base;
using PlatformanceBase;
using TempleDeath;

#region DebugMenuScreen

/// <summary>
/// The debug menu screen.
/// </summary>
sealed class DebugMenuScreen : MenuScreen
{
    Texture2D menuImage;
    Texture2D menuMask;
    Texture2D menuOverlay;

    AnimationFloat iconAnimation;
    AnimationFloat errorBarAnimation;

    InputCombo highLevelInfosActivation;

    /// <summary>
    /// Constructor.
    /// </summary>
    public DebugMenuScreen(IMenuEntriesLayouter layouter)
        : base(layouter)
    {
        // Eleven pad states, each with one button down and the sticks and triggers at rest: DPad
        // up, left, down, right, then X, Y, X, then the DPad in reverse order.
        GamePadState[] ACTIVATION_COMBINATION = { new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.DPadUp),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.DPadLeft),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.DPadDown),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.DPadRight),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.X),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.Y),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.X),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.DPadRight),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.DPadDown),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.DPadLeft),
                                                    new GamePadState(Vector2.Zero, Vector2.Zero, 0.0f, 0.0f, Buttons.DPadUp),
                                                 };

        // Built once per screen, so progress through the combo is kept across frames in this
        // object.
        highLevelInfosActivation = new InputCombo(ACTIVATION_COMBINATION);
    }

    public override void LoadContent()
    {
        base.LoadContent();

        menuImage = Content.Load<Texture2D>(StringResources.DecodeString(-481204457));
        menuOverlay = Content.Load<Texture2D>(StringResources.DecodeString(-481204225));
        menuMask = Content.Load<Texture2D>(StringResources.DecodeString(-481204282));

        // Both animations play once with quadratic ease-out, and Update advances them by the
        // frame's elapsed milliseconds.
        errorBarAnimation = new AnimationFloat(-600.0f, 0.0f, 1500);
        errorBarAnimation.PlayingMode = Animation.PlayMode.Once;
        errorBarAnimation.InterpolationType = Animation.Interpolation.QUADRATIC_OUT;
        errorBarAnimation.Play();

        iconAnimation = new AnimationFloat(-600.0f, 0.0f, 1000);
        iconAnimation.PlayingMode = Animation.PlayMode.Once;
        iconAnimation.InterpolationType = Animation.Interpolation.QUADRATIC_OUT;
        iconAnimation.Play();

        // Runs after base.LoadContent so the entry lands after the base menu entries, and only
        // when storing was already on before this screen opened.
        addExceptionInfosEntry();
    }

    /// <summary>
    /// Adds the exception icon only while ExceptionHandler stores exception infos; with storing off
    /// nothing is added.
    /// </summary>
    void addExceptionInfosEntry()
    {
        if (ExceptionHandler.StoreExceptionInfos == true)
        {
            MenuEntryIcon iconException = new MenuEntryIcon(
                                            Content.Load<Texture2D>(StringResources.DecodeString(-481204305)),
                                            Content.Load<Texture2D>(StringResources.DecodeString(-481212640)));
            // The entry has no other action; selecting it goes through onExceptionInfos.
            iconException.Selected += onExceptionInfos;

            MenuEntries.Add(iconException);
        }
    }

    void onExceptionInfos(object sender, PlayerIndexEventArgs e)
    {
        // Opens the exception screen on top of this one for the player who selected the entry.
        ScreenManager.AddScreen(new ExceptionInfosScreen(0.3f), e.PlayerIndex);
    }

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

        // Milliseconds is only the millisecond part of ElapsedGameTime, which is the whole frame
        // time for frames under one second.
        errorBarAnimation.update(gameTime.ElapsedGameTime.Milliseconds);
        iconAnimation.update(gameTime.ElapsedGameTime.Milliseconds);
    }

    public override void HandleInput(InputState input)
    {
        base.HandleInput(input);

        // Checked after the base menu input on every call, for the controlling player's pad only.
        if (highLevelInfosActivation.HandleInput(input, (int)ControllingPlayer))
        {
            // Each completed combo flips the flag, so a second completion turns the overlay off
            // again.
            ScreenManager.ms_drawNetworkDebugInfos = !ScreenManager.ms_drawNetworkDebugInfos;

            #region hack to get to the exception screen
            // Only the first completion gets here, since storing then stays on; this keeps the
            // icon from being added twice.
            if (ExceptionHandler.StoreExceptionInfos == false)
            {   //we want to start storing exceptions so we can show it on the exception screen
                ExceptionHandler.StoreExceptionInfos = true;

                addExceptionInfosEntry();
            }
            #endregion
        }
    }

    /// <summary>
    /// Draws the debug menu screen.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch spriteBatch = base.ScreenManager.SpriteBatch;

        // The transition alpha is used as a gray level, so the background fades in and out with
        // the screen.
        byte fade = base.TransitionAlpha;

        Color bkgColorForEverything =
           new Color(fade, fade, fade);

        //draw the background
        spriteBatch.Begin();
        // Drawn at its own size from the top left, in a batch of its own before base.Draw puts the
        // menu entries over it.
        spriteBatch.Draw(menuImage, new Rectangle(0, 0, menuImage.Width, menuImage.Height), bkgColorForEverything);
        spriteBatch.End();
        
        base.Draw(gameTime);
    }
}

#endregion
